/*
 * Lifetime shell for stereo images: the constructor and Init both run Init_a, while Dispose(true)
 * calls an empty Release and then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace VenusViewer
{
	public partial class VVL_StereoImage : IDisposable
	{
		private VVL_StereoImage()
		{
			Init_a();
		}

		private void Release()
		{
		}

		private void Init()
		{
			Init_a();
		}

		private void Term_a()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
