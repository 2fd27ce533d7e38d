/*
 * Reads and writes the key state table through Module1's keyboard state calls.
 */
using System.Runtime.InteropServices;
using System;

namespace VenusViewer
{
	public partial class VVL_Keyboard : IDisposable
	{
		private VVL_Keyboard()
		{
			this.Init_a();
		}
		private void Destroy()
		{
		}
		private void Init()
		{
			this.Init_a();
		}
		private void Term_a()
		{
		}
		public unsafe static int GetKeyState(byte* pKeyState)
		{
			// ~0 is -1, so a native result of 1 becomes 0 and any other result becomes -1.
			int result = 0;
			if (Module1.GetKeyboardState(pKeyState) != 1)
			{
				result = ~result;
			}
			return result;
		}
		public unsafe static int SetKeyState(byte* pKeyState)
		{
			int result = 0;
			if (Module1.SetKeyboardState(pKeyState) != 1)
			{
				result = ~result;
			}
			return result;
		}
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
