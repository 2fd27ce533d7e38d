/*
 * Computes the scaled view volume and the rendered pixel size for a sheet of paper from its size,
 * offsets, resolution and scale.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_Printer : IDisposable
	{
		private VVL_Printer()
		{
			Init_a();
		}

		private void ReleaseManaged()
		{
		}

		private void Init()
		{
			Init_a();
		}

		private void Terminate()
		{
		}

		public unsafe static int GetViewVolSizeFromInfo(int nPaper, int nPaperH, int nPaperW, int nOffsetH, int nOffsetW, int nDpi, double dScale, double* pHeight, double* pWidth, int* pRendH, int* pRendW)
		{
			int result;
			if (pWidth == null)
			{
				result = -1;
			}
			else if (pHeight == null)
			{
				result = -1;
			}
			else if (pRendH == null)
			{
				result = -1;
			}
			else if (pRendW == null)
			{
				result = -1;
			}
			else
			{
				// scalePlus minus scaleMinus equals the absolute value of dScale, so a scale
				// within 1E-07 of zero is rejected. Negative scales pass this check and yield
				// negative view sizes.
				double scalePlus = (dScale > 0.0) ? dScale : 0.0;
				double scaleMinus = (dScale < 0.0) ? dScale : 0.0;
				if (scalePlus - scaleMinus < 1E-07)
				{
					result = -1;
				}
				else
				{
					*pWidth = 0;
					*pHeight = 0;
					// Only -1, which keeps the given paper size, and 9, which forces 210 by 297,
					// are accepted. Because the view sizes were already zeroed, a rejected paper
					// leaves them at 0 and leaves the render sizes untouched.
					if (nPaper != -1 && nPaper != 9)
					{
						result = -1;
					}
					else
					{
						if (nPaper == 9)
						{
							nPaperW = 210;
							nPaperH = 297;
						}
						// Example: paper 9, offsets 10 and 10, 300 dpi, scale 2 gives a view of
						// 100 by 143.5. The render width is 300*200/25.4+0.5, truncated to 2362,
						// and the render height is 300*287/25.4+0.5, truncated to 3390.
						double width = (double)(nPaperW - nOffsetW);
						*pWidth = width / dScale;
						double height = (double)(nPaperH - nOffsetH);
						*pHeight = height / dScale;
						double dpi = (double)nDpi;
						*pRendH = (int)(dpi * height / 25.4 + 0.5);
						*pRendW = (int)(dpi * width / 25.4 + 0.5);
						result = 0;
					}
				}
			}
			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseManaged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
