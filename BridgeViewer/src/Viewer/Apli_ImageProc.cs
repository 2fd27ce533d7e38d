/*
 * Applies visual effects to bitmaps and performs file-level image chores for the viewer. Effect
 * methods lock a bitmap with LockBits and derive bytes per pixel as stride divided by width. They
 * then either hand the raw buffer to native VVL_Image routines or walk its BGR(A) bytes with
 * unsafe pointers, unlocking before they return. Texture and filter images used by blending and
 * shade removal are located under the executable folder through GetImageProcPath. Resize, index
 * correction and composition write their results to disk through ImageSave, which chooses the
 * format from the path extension. Most methods swallow exceptions, returning nothing, default
 * outputs or VVL_NG.
 */
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using VenusViewer;

namespace Viewer
{
    /// <summary>
    /// All members are static; the only shared state is sx_bTemplateThumbnailProc, so callers need
    /// no instance and calls may come in any order apart from that flag.
    /// </summary>
    internal class Apli_ImageProc
    {
        /// <summary>
        /// While true, ImageCorrect_ClearPart and ImageCorrect_ClearPartSub return at once and
        /// leave files and bitmaps untouched. Being static, a value set by one caller stays in
        /// force for every later call in the process until SetTemplateThumbnailProc changes it.
        /// </summary>
        private static bool sx_bTemplateThumbnailProc;

        /// <summary>
        /// Effect selectors. Proc has cases for Burning, Edge, Grayscale, Washout, Sepia, Water,
        /// Hand and the four Bright/Highlight members, and explicitly does nothing for Reset and
        /// None. Any other member reaches no case and leaves the bitmap unchanged. GetImageProcPath
        /// maps Water, Hand and OutShade to texture files.
        /// </summary>
        public enum PROCTYPE
        {
            Burning,
            Edge,
            Grayscale,
            Sepia,
            FadeInOut,
            ShadeOff,
            Water,
            Hand,
            Reverse,
            Transparent,
            LineOnly,
            SetColor,
            BrightUp,
            BrightDown,
            HighlightUp,
            HighlightDown,
            OutShade,
            Washout,
            Reset,
            None,
        }

        /// <summary>
        /// Selects the ProcWordArt rendering path. Light and DropShadow blur the text coverage with
        /// a Gaussian kernel, and Reflect mirrors the text below itself. None computes coverage but
        /// writes nothing to the target.
        /// </summary>
        public enum WORDART_TYPE
        {
            Light,
            Reflect,
            DropShadow,
            None,
        }

        /// <summary>
        /// No other code in this class writes the flag, so this method is the only switch for it.
        /// </summary>
        public static void SetTemplateThumbnailProc(bool bSet)
        {
            sx_bTemplateThumbnailProc = bSet;
        }

        /// <summary>
        /// テンプレートをNativeのImageProc関数で編集します
        /// </summary>
        /// <param name="eType">特殊効果のタイプ</param>
        /// <param name="clBitmap">変換元データ</param>
        /// <returns>なし</returns>
        public static unsafe void Proc(
            PROCTYPE eType, Bitmap clBitmap, bool bPng
        )
        {
            // Both start at 3. The first is overwritten from the locked stride. The second
            // describes the Water/Hand texture, which is always locked as Format24bppRgb and
            // therefore has 3 bytes per pixel.
            int iBytePerPixel = 3;
            int iBytePerPixel2 = 3;

            // Kept outside the try so the finally block can tell whether LockBits succeeded and
            // unlock only in that case.
            BitmapData clData = null;

            
            if (clBitmap == null)
            {
                return;
            }

            try
            {
                // Lock the pixel buffer for editing.
                clData = clBitmap.LockBits(
                    Rectangle.FromLTRB(0, 0, clBitmap.Width, clBitmap.Height),
                    ImageLockMode.ReadWrite, clBitmap.PixelFormat
                );
                // Integer division of row stride by width; e.g. a 32bpp bitmap 200 pixels wide has
                // stride 800, giving 4. Formats with less than one byte per pixel give 0; e.g. a
                // 1bpp bitmap 100 pixels wide has stride 16, and 16 / 100 = 0.
                iBytePerPixel = clData.Stride / clData.Width;
                // A zero result is rejected by throwing. The empty catch absorbs it and the
                // finally unlocks, so no native routine is called and the image is left as it was.
                if (iBytePerPixel == 0)
                {
                    throw new System.Exception();
                }
                
                // Every native call receives the same geometry (width, height, bytes per pixel,
                // stride, and Scan0 as an sbyte pointer) and edits the locked buffer in place. The
                // trailing integers are fixed per effect and passed through as they are.
                switch (eType)
                {
                    case PROCTYPE.Burning:
                        VVL_Image.Proc_Burning(
                            clBitmap.Width, clBitmap.Height, iBytePerPixel, clData.Stride, (sbyte*)clData.Scan0,
                            3
                        );
                        break;
                    case PROCTYPE.Edge:
                        VVL_Image.Proc_Edge(
                            clBitmap.Width, clBitmap.Height, iBytePerPixel, clData.Stride, (sbyte*)clData.Scan0,
                            30, 0
                        );
                        break;
                    case PROCTYPE.Grayscale:
                        VVL_Image.Proc_Grayscale(
                            clBitmap.Width, clBitmap.Height, iBytePerPixel, clData.Stride, (sbyte*)clData.Scan0
                        );
                        break;
                    case PROCTYPE.Washout:
                        VVL_Image.Proc_Washout(
                            clBitmap.Width, clBitmap.Height, iBytePerPixel, clData.Stride, (sbyte*)clData.Scan0
                        );
                        break;
                    case PROCTYPE.Sepia:
                        VVL_Image.Proc_Sepia(
                            clBitmap.Width, clBitmap.Height, iBytePerPixel, clData.Stride, (sbyte*)clData.Scan0
                        );
                        break;
                    // Water and Hand share one path and differ only in the texture file chosen by
                    // GetImageProcPath. If that file is absent, the case ends with the bitmap
                    // unchanged and no error.
                    case PROCTYPE.Water:
                    case PROCTYPE.Hand:
                        {
                            string sSrcPath = GetImageProcPath(eType);
                            if(File.Exists(sSrcPath) == true)
                            {
                                BitmapData clData2Sub;
                                // The texture may have any size. Both its dimensions and those of
                                // clBitmap are passed to Proc_Blend, together with the fixed
                                // values 50 and 1, and the using block disposes the texture bitmap
                                // when the blend ends.
                                using (Bitmap clBitmap2 = new Bitmap(sSrcPath))
                                {
                                    // Locking with Format24bppRgb asks GDI+ for a 3-byte BGR view
                                    // whatever the file's stored format. That is why
                                    // iBytePerPixel2 is set to 3 rather than derived from the
                                    // stride.
                                    clData2Sub = clBitmap2.LockBits(
                                        Rectangle.FromLTRB(0, 0, clBitmap2.Width, clBitmap2.Height),
                                        ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb
                                    );
                                    iBytePerPixel2 = 3;

                                    if (iBytePerPixel2 == 0)
                                    {
                                        throw new System.Exception();
                                    }
                                    VVL_Image.Proc_Blend(
                                        clBitmap.Width, clBitmap.Height, iBytePerPixel, clData.Stride, (sbyte*)clData.Scan0,
                                        clBitmap2.Width, clBitmap2.Height, iBytePerPixel2, clData2Sub.Stride, (sbyte*)clData2Sub.Scan0,
                                        50, 1
                                    );
                                    // Unlocks before the using block disposes the texture, so the
                                    // lock and then the bitmap are released in that order.
                                    clBitmap2.UnlockBits(clData2Sub);
                                    clData2Sub = null;
                                }
                            }
                            break;
                        }
                    // BrightUp and BrightDown call the same native routine and differ only in the
                    // sign of the 15 they pass; the Highlight pair in the following cases follows
                    // the same pattern.
                    case PROCTYPE.BrightUp:
                        VVL_Image.Proc_Bright(
                            clBitmap.Width, clBitmap.Height, iBytePerPixel, clData.Stride, (sbyte*)clData.Scan0,
                             15
                        );
                        break;
                    case PROCTYPE.BrightDown:
                        VVL_Image.Proc_Bright(
                            clBitmap.Width, clBitmap.Height, iBytePerPixel, clData.Stride, (sbyte*)clData.Scan0,
                            -15
                        );
                        break;
                    case PROCTYPE.HighlightUp:
                        VVL_Image.Proc_Highlight(
                            clBitmap.Width, clBitmap.Height, iBytePerPixel, clData.Stride, (sbyte*)clData.Scan0,
                            15
                        );
                        break;
                    case PROCTYPE.HighlightDown:
                        VVL_Image.Proc_Highlight(
                            clBitmap.Width, clBitmap.Height, iBytePerPixel, clData.Stride, (sbyte*)clData.Scan0,
                            -15
                        );
                        break;
                    // Reset and None still lock and unlock the bitmap but change no byte of it.
                    case PROCTYPE.Reset:
                        break;
                    case PROCTYPE.None:
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // Unlock the buffer.
                if (clData != null)
                {
                    // Runs on success and after any swallowed exception, so the caller never gets
                    // back a bitmap still locked by this method.
                    clBitmap.UnlockBits(clData);
                }
                clData = null;
            }
        }

        /// <summary>
        /// スタンプをアルファチャンネルを用意してブレンド
        /// </summary>
        /// <param name="sPath">変換元データへのパス</param>
        /// <param name="sMaskPath">切り抜きに使うアルファチャンネルへのパス</param>
        /// <param name="iR">赤値</param>
        /// <param name="iG">緑値</param>
        /// <param name="iB">青値</param>
        public static void OutputMaskImageByColor(
            string sPath, string sMaskPath, int iR, int iG, int iB
        )
        {
            // The native routine takes VVL_AnsiString wrappers rather than .NET strings, so both
            // paths are copied into them. The colour components and the fixed 10 are passed
            // straight through, with no range check here.
            VVL_AnsiString clPath = new VVL_AnsiString();
            VVL_AnsiString clMaskPath = new VVL_AnsiString();

            clPath.sString = sPath;
            clMaskPath.sString = sMaskPath;

            VVL_Image.OutputMaskImageByColor(clPath, clMaskPath, iR, iG, iB, 10);
        }

        /// <summary>
        /// スタンプを消します
        /// </summary>
        /// <param name="clBitmap">変換元データ</param>
        /// <param name="iR">赤値</param>
        /// <param name="iG">緑値</param>
        /// <param name="iB">青値</param>
        public static unsafe void ProcTransparent(
            string sMaskPath,
            Bitmap clBitmap, int iR, int iG, int iB
        )
        {
            // A null bitmap returns before anything is locked or loaded.
            if (clBitmap == null)
            {
                return;
            }

            try
            {
                // Locked in the bitmap's own format so that a 32-bit pixel keeps its alpha byte at
                // offset 3, the only byte this method changes.
                BitmapData clData = clBitmap.LockBits(
                    Rectangle.FromLTRB(0, 0, clBitmap.Width, clBitmap.Height),
                    ImageLockMode.ReadWrite, clBitmap.PixelFormat
                );
                // Same stride-over-width derivation as in Proc; only a result of 4 leads to any
                // change below.
                int iBytePerPixel2 = clData.Stride / clData.Width;
                if (iBytePerPixel2 == 0)
                {
                    throw new System.Exception();
                }
                // This early return happens after LockBits, so clBitmap is unlocked first when the
                // mask file does not exist.
                if (File.Exists(sMaskPath) == false)
                {
                    clBitmap.UnlockBits(clData);
                    return;
                }
                BitmapData clData2 = null;
                // The mask is decoded from the file and then locked as Format24bppRgb, so each
                // mask pixel is read as three bytes in B, G, R order regardless of how it is
                // stored.
                Bitmap clBitmap2 = new Bitmap(sMaskPath);
                try
                {
                    clData2 = clBitmap2.LockBits(
                        Rectangle.FromLTRB(0, 0, clBitmap2.Width, clBitmap2.Height),
                        ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb
                    );
                    // The mask is applied only when its size matches the target exactly. With any
                    // difference the loop is skipped and the target keeps all its pixels.
                    if (clBitmap.Width == clBitmap2.Width && clBitmap.Height == clBitmap2.Height)
                    {
                        int x, y, iStride2, iStride;
                        int X, Y;
                        byte* pPixel;
                        byte* pDist;

                        x = clBitmap.Width;
                        y = clBitmap.Height;
                        iStride2 = clData2.Stride;
                        iStride = clData.Stride;

                        pPixel = (byte*)clData2.Scan0;
                        pDist = (byte*)clData.Scan0;

                        // Each pixel is visited once. Only positions where the mask is pure white
                        // (all three channels 255) clear the target's alpha; every other mask
                        // colour, including near-white such as 254, leaves the target pixel alone.
                        for (Y = 0; Y < y; Y++)
                        {
                            for (X = 0; X < x; X++)
                            {
                                byte* pTmp;
                                int iTmpR, iTmpG, iTmpB;
                                byte* pTmp2;
                                
                                pTmp = pPixel;
                                // The mask offset always steps 3 bytes per pixel because of the
                                // 24bpp lock; e.g. with stride 300, pixel (10, 5) sits at 5 * 300
                                // + 10 * 3 = 1530.
                                pTmp += Y * iStride2 + X * 3;
                                iTmpR = *(pTmp + 2);
                                iTmpG = *(pTmp + 1);
                                iTmpB = *(pTmp + 0);

                                if ((iTmpR == 255) && (iTmpG == 255) && (iTmpB == 255))
                                {
                                    pTmp2 = pDist;
                                    // The target offset uses the derived step instead; with stride
                                    // 400 and 4 bytes per pixel, pixel (10, 5) starts at 2040 and
                                    // its alpha byte is 2043.
                                    pTmp2 += Y * iStride + X * iBytePerPixel2;
                                    // Only 4-byte pixels carry an alpha byte to clear; for 3-byte
                                    // targets, white mask pixels change nothing.
                                    if (iBytePerPixel2 == 4)
                                    {
                                        *(pTmp2 + 3) = 0;
                                    }
                                }
                            }
                        }
                    }

                    // On the normal path the mask is unlocked before the finally block disposes
                    // it. The finally disposes the mask bitmap even if locking or the loop throws.
                    clBitmap2.UnlockBits(clData2);
                    clData2 = null;
                }
                finally
                {
                    if (clBitmap2 != null)
                    {
                        clBitmap2.Dispose();
                    }
                }

                // The target is unlocked only after the mask has been released.
                clBitmap.UnlockBits(clData);
                clData = null;
            }
            catch
            {
            }
        }

        //影を抜く
        public static unsafe void ProcOutShade(Bitmap clBitmap,
            double dTrimMinX, double dTrimMaxX, double dTrimMinY, double dTrimMaxY)
        {
            // Nothing happens for a null bitmap or when the shade filter file is missing; in both
            // cases the bitmap is never locked.
            if (clBitmap == null)
            {
                return;
            }

            //影の有無判定
            string sSrcPath = GetImageProcPath(PROCTYPE.OutShade);
            if (File.Exists(sSrcPath) == false)
            {
                return;
            }

            //トリミング前の情報が必要
            //ImageTrimmingしたあとで呼び出すと、トリミングされた画像サイズで計算するから
            int iBytePerPixel;
            int X, Y;
            int iStride;

            //元画像Ｂを使用する為、リサイズ
            int iWidth;
            int iHeight;
            int iX;
            int iY;
            int iXLimit;
            int iYLimit;

            int iSrcWidth2;
            int iSrcHeight2;

            try
            {
                BitmapData clData = clBitmap.LockBits(
                    Rectangle.FromLTRB(0, 0, clBitmap.Width, clBitmap.Height),
                    ImageLockMode.ReadWrite, clBitmap.PixelFormat
                );
                // Bytes per pixel come from stride over width, as elsewhere; only 4-byte pixels
                // are altered further down.
                iBytePerPixel = clData.Stride / clData.Width;
                if (iBytePerPixel == 0)
                {
                    throw new System.Exception();
                }

                BitmapData clData2 = null;
                // Like the mask in ProcTransparent, the filter image is loaded from disk and read
                // through a 24bpp lock, so its pixels are always 3 bytes apart whatever its file
                // format.
                Bitmap clBitmap2 = new Bitmap(sSrcPath);

                try
                {
                    clData2 = clBitmap2.LockBits(
                        Rectangle.FromLTRB(0, 0, clBitmap2.Width, clBitmap2.Height),
                        ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb
                    );

                    //リサイズ
                    double dMak;
                    double dWak;
                    byte* pPixel;
                    byte* pDist;

                    // The trim fractions become the pixel rectangle over which the filter is
                    // stretched; e.g. width 1000 with dTrimMinX 0.1 and dTrimMaxX 0.6 gives iX 100
                    // and iWidth 500. The rectangle is measured on the untrimmed bitmap, which is
                    // why the note above asks for a call before trimming.
                    iWidth = (int)(clBitmap.Width * (dTrimMaxX - dTrimMinX));
                    iHeight = (int)(clBitmap.Height * (dTrimMaxY - dTrimMinY));
                    iX = (int)(clBitmap.Width * dTrimMinX);
                    iY = (int)(clBitmap.Height * dTrimMinY);

                    iXLimit = clBitmap.Width;
                    iYLimit = clBitmap.Height;

                    iSrcWidth2 = clBitmap2.Width;
                    iSrcHeight2 = clBitmap2.Height;

                    iStride = clData.Stride;

                    // The loops run one pixel past the rectangle on every side. The check below
                    // drops coordinates outside the bitmap before any pointer is formed, so a
                    // rectangle touching an edge is still processed.
                    for (Y = iY - 1; Y < iY + iHeight + 1; Y++)
                    {
                        for (X = iX - 1; X < iX + iWidth + 1; X++)
                        {
                            if ((Y >= 0) && (X >= 0) && (iXLimit > X) && (iYLimit > Y))
                            {
                                // The position inside the rectangle is taken as a fraction, scaled
                                // to filter coordinates and clamped to the filter's edges. For
                                // example, X 350 with iX 100 and iWidth 500 gives 0.5, which a
                                // 256-wide filter maps to column 128. The extra border pixels give
                                // fractions just outside 0 to 1 and land on the first or last
                                // filter column or row.
                                dMak = (double)(X - iX) / (double)(iWidth);
                                dWak = (double)(Y - iY) / (double)(iHeight);
                                int x2 = (int)(iSrcWidth2 * dMak);
                                int y2 = (int)(iSrcHeight2 * dWak);
                                if (x2 < 0)
                                {
                                    x2 = 0;
                                }
                                if (y2 < 0)
                                {
                                    y2 = 0;
                                }
                                if ((iSrcWidth2 - 1) <= x2)
                                {
                                    x2 = iSrcWidth2 - 1;
                                }
                                if ((iSrcHeight2 - 1) <= y2)
                                {
                                    y2 = iSrcHeight2 - 1;
                                }

                                //Ｂ画素取得
                                int dr;
                                pPixel = (byte*)clData2.Scan0;
                                pPixel += y2 * clData2.Stride + x2 * 3;

                                // Only the first byte of the filter pixel, blue in the 24bpp
                                // layout, is used as the shade value dr.
                                dr = *(pPixel + 0);

                                pDist = (byte*)clData.Scan0;
                                pDist += Y * iStride + X * iBytePerPixel;


                                // Alpha is lowered by 255 - dr and floored at 0. A filter value of
                                // 255 leaves alpha unchanged and 0 clears it; e.g. alpha 200 with
                                // dr 100 becomes 200 - 155 = 45. Bitmaps without 4-byte pixels are
                                // left untouched.
                                if (iBytePerPixel == 4)
                                {
                                    int iAlpha = *(pDist + 3);
                                    iAlpha -= 255 - dr;
                                    if (iAlpha < 0)
                                    {
                                        iAlpha = 0;
                                    }

                                    *(pDist + 3) = (byte)iAlpha;
                                }
                            }
                        }
                    }
                    // The filter is unlocked before the finally disposes it, and the target is
                    // then unlocked on the normal path.
                    clBitmap2.UnlockBits(clData2);
                    clData2 = null;
                }
                finally
                {
                    if (clBitmap2 != null)
                    {
                        clBitmap2.Dispose();
                    }
                }

                clBitmap.UnlockBits(clData);
                clData = null;
            }
            catch
            {
            }
        }


        /// <summary>
        /// 文字画像に光彩・反射・影の効果を付けます
        /// </summary>
        /// <param name="clBaseBitmap">変換元データ</param>
        /// <param name="clTargetBitmap">影を掛ける画像</param>
        /// <param name="iR">色　赤</param>
        /// <param name="iG">色　緑</param>
        /// <param name="iB">色　青</param>
        public static unsafe void ProcWordArt(
            WORDART_TYPE eType, Bitmap clBaseBitmap, Bitmap clTargetBitmap,
            int iR, int iG, int iB,
            int iSetBuf, double dSetSigma
        )
        {
            // Blur state and per-pixel scratch values. All buffers below are sized to the target
            // bitmap, not the base.
            int iBuf;
            double val;
            int bytes_per_pixel;
            int ii;
            int iii;
            int iv;
            double[] kernel;
            double nk;
            BitmapData data1 = null;
            BitmapData data2 = null;

            // Coverage threshold of one 8-bit alpha step. Values at or below 1/255 count as empty,
            // so an alpha of 1 is treated as transparent, just like 0.
            double dBord = (1.0 / 255.0);

            int iBaseStride;
            int iBaseBPP;
            int iBaseWidth, iBaseHeight;

            int iTargetStride;
            int iTargetBPP;
            int iTargetWidth, iTargetHeight;


            // Both bitmaps are required; if either is null, nothing is locked or written.
            if (clBaseBitmap == null)
            {
                return;
            }
            if (clTargetBitmap == null)
            {
                return;
            }
            int setbuf;
            double setsigma;
            // Light and DropShadow take the caller's blur radius and sigma, and DropShadow also
            // forces the colour to black. Reflect lightens the colour 60% toward white and turns
            // the blur off; e.g. iR 100 becomes 100 + (int)(155 * 0.6) = 193, though the Reflect
            // path later takes its colours per pixel from the base image. None also turns the blur
            // off.
            switch (eType)
            {
                case WORDART_TYPE.Light:
                    setbuf = iSetBuf;
                    setsigma = dSetSigma;
                    break;
                case WORDART_TYPE.DropShadow:
                    iR = 0;
                    iG = 0;
                    iB = 0;
                    setbuf = iSetBuf;
                    setsigma = dSetSigma;
                    break;
                case WORDART_TYPE.Reflect:
                    iR += (int)((255 - iR) * 0.6);
                    iG += (int)((255 - iG) * 0.6);
                    iB += (int)((255 - iB) * 0.6);
                    setbuf = 0;
                    setsigma = 0;
                    break;
                default:
                    setbuf = 0;
                    setsigma = 0;
                    break;
            }

            // The base is centred in the target, so each base pixel (x, y) lands at (x + iMoveX, y
            // + iMoveY); e.g. target width 300 and base width 200 give iMoveX 50. A larger base
            // gives a negative offset, and its overhanging pixels are dropped by the bounds
            // checks.
            int iMoveX = (clTargetBitmap.Width - clBaseBitmap.Width) / 2;
            int iMoveY = (clTargetBitmap.Height - clBaseBitmap.Height) / 2;


            //色は255以下まで
            if (iR > 255)
            {
                // Channels are capped at 255; no lower bound is applied here.
                iR = 255;
            }
            if (iG > 255)
            {
                iG = 255;
            }
            if (iB > 255)
            {
                iB = 255;
            }



            //反転
            int iLimitY = 0;
            double dAlpha = 0;

            double[] dbBuff;
            double[] dbBuff2;

            byte[] cBuff;
            byte[] cRBuff;
            byte[] cGBuff;
            byte[] cBBuff;

            // Row-major buffers over the target, indexed y * width + x. dbBuff holds coverage in
            // 0..1, dbBuff2 holds the result of the horizontal blur pass, and the three colour
            // byte buffers hold the base colours used by Reflect.
            dbBuff = new double[clTargetBitmap.Height * clTargetBitmap.Width];
            dbBuff2 = new double[clTargetBitmap.Height * clTargetBitmap.Width];

            cBuff = new byte[clTargetBitmap.Height * clTargetBitmap.Width];
            cRBuff = new byte[clTargetBitmap.Height * clTargetBitmap.Width];
            cGBuff = new byte[clTargetBitmap.Height * clTargetBitmap.Width];
            cBBuff = new byte[clTargetBitmap.Height * clTargetBitmap.Width];

            //真っ白で初期化
            iTargetWidth = clTargetBitmap.Width;
            iTargetHeight = clTargetBitmap.Height;
            for (iv = 0; iv < iTargetHeight; iv++)
            {
                for (ii = 0; ii < iTargetWidth; ii++)
                {
                    cBuff[iv * iTargetWidth + ii] = 255;
                }
            }

            //kernel Set

            kernel = new double[setbuf + 1];

            // Builds a one-sided Gaussian, kernel[i] = exp(-0.5 * i * i / setsigma), so setsigma
            // acts as a variance. Off-centre weights count twice in nk because each is applied on
            // both sides, so the full window sums to 1 after division. Example with setbuf 1 and
            // setsigma 1: raw weights 1 and 0.6065, nk 2.2131, normalised 0.4519 and 0.2741, and
            // 0.4519 + 2 * 0.2741 is about 1.
            nk = 0.0;
            for (iv = 0; iv < kernel.Length; iv++)
            {
                var kern_val = Math.Exp(-0.5 * iv * iv / setsigma);
                kernel[iv] = kern_val;

                if (iv > 0)
                {
                    kern_val *= 2.0;
                }

                nk += kern_val;
            }
            for (iv = 0; iv < kernel.Length; iv++)
            {
                kernel[iv] /= nk;
            }


            try
            {
                data1 = clBaseBitmap.LockBits(
                    Rectangle.FromLTRB(0, 0, clBaseBitmap.Width, clBaseBitmap.Height),
                    ImageLockMode.ReadWrite, clBaseBitmap.PixelFormat
                );
                // Bytes per pixel of the base come from stride over width. A zero result throws
                // into the catch, which unlocks and leaves the target untouched.
                iBaseBPP = data1.Stride / data1.Width;
                if (iBaseBPP == 0)
                {
                    throw new System.Exception();
                }
                iBaseWidth = clBaseBitmap.Width;
                iBaseHeight = clBaseBitmap.Height;
                iBaseStride = data1.Stride;

                //画像データ編集
                bytes_per_pixel = iBaseBPP;

                // Format32bppRgb pixels occupy 4 bytes, but the fourth byte is not alpha.
                // bytes_per_pixel therefore drops to 3 for reading alpha, while iBaseBPP keeps the
                // 4-byte address step.
                if (data1.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppRgb)
                {
                    bytes_per_pixel = 3;
                }
                byte* pPixel;

                // Copies each base pixel's alpha as a 0..1 coverage into dbBuff at its centred
                // target position. Formats without alpha count as fully opaque, so the whole base
                // rectangle gets coverage 1. Pixels with alpha 0 or 1 leave the buffer at 0.
                for (iv = 0; iv < iBaseHeight; iv++)
                {
                    for (ii = 0; ii < iBaseWidth; ii++)
                    {
                        pPixel = (byte*)data1.Scan0;
                        pPixel += iv * iBaseStride + ii * iBaseBPP;
                        iBuf = 255;
                        if (bytes_per_pixel == 4)
                        {
                            iBuf = *(pPixel + 3);
                        }

                        dAlpha = (double)iBuf / (double)255;

                        if (dAlpha > dBord)
                        {
                            int iMoveYn;
                            int iMoveXn;

                            iMoveYn = iv + iMoveY;
                            iMoveXn = ii + iMoveX;

                            if (0 <= iMoveYn && iMoveYn < iTargetHeight && 0 <= iMoveXn && iMoveXn < iTargetWidth)
                            {
                                dbBuff[iMoveYn * iTargetWidth + iMoveXn] = dAlpha;

                                if (iBuf > 1)
                                {
                                    // Rows are scanned top to bottom, so iLimitY ends as the
                                    // lowest target row holding a base pixel with alpha above 1;
                                    // Reflect mirrors around this row. It stays 0 when no pixel
                                    // qualifies.
                                    iLimitY = iMoveYn;
                                }
                            }
                        }
                    }
                }

                // Separable blur: a horizontal pass reads dbBuff into dbBuff2, then a vertical
                // pass writes back into dbBuff. Each output sums up to 2 * setbuf + 1 taps,
                // weighted by absolute distance. Taps outside the image or at or below the
                // threshold add nothing, so edges are treated as empty rather than extended.
                if (eType == WORDART_TYPE.Light || eType == WORDART_TYPE.DropShadow)
                {
                    iTargetWidth = clTargetBitmap.Width;
                    iTargetHeight = clTargetBitmap.Height;
                    for (iv = 0; iv < iTargetHeight; iv++)
                    {
                        for (ii = 0; ii < iTargetWidth; ii++)
                        {
                            val = 0;

                            for (iii = ii - setbuf; iii <= ii + setbuf; iii++)
                            {
                                if (iii < 0 || iTargetWidth <= iii)
                                {
                                    continue;
                                }

                                var pf = dbBuff[iv * iTargetWidth + iii];
                                if (pf <= dBord)
                                {
                                    continue;
                                }

                                // The kernel stores one side only, so the signed offset is folded
                                // to its absolute value; e.g. taps at -2 and +2 both use
                                // kernel[2].
                                int nn = iii - ii;
                                if (nn < 0)
                                {
                                    nn *= -1;
                                }

                                val += pf * kernel[nn];
                            }

                            dbBuff2[iv * iTargetWidth + ii] = val;
                        }
                    }
                    // y blur
                    for (iv = 0; iv < iTargetHeight; iv++)
                    {
                        for (ii = 0; ii < iTargetWidth; ii++)
                        {
                            val = 0;

                            // Same window as the horizontal pass, but run along the column over
                            // the horizontally blurred values.
                            for (iii = iv - setbuf; iii <= iv + setbuf; iii++)
                            {
                                if (iii < 0 || iTargetHeight <= iii)
                                {
                                    continue;
                                }
                                var pf = dbBuff2[iii * iTargetWidth + ii];
                                if (pf <= dBord)
                                {
                                    continue;
                                }
                                int nn = iii - iv;
                                if (nn < 0)
                                {
                                    nn *= -1;
                                }
                                val += pf * kernel[nn];
                            }
                            dbBuff[iv * iTargetWidth + ii] = val;
                        }
                    }
                    //アルファ値を下げる、全体を半透明に。
                    if (eType == WORDART_TYPE.DropShadow)
                    {
                        iTargetWidth = clTargetBitmap.Width;
                        iTargetHeight = clTargetBitmap.Height;
                        for (iv = 0; iv < iTargetHeight; iv++)
                        {
                            for (ii = 0; ii < iTargetWidth; ii++)
                            {
                                // Example: an interior pixel with blurred coverage 1.0 drops to
                                // 0.6, which the final write turns into alpha 153.
                                dbBuff[iv * iTargetWidth + ii] *= 0.6;
                            }
                        }
                    }
                }

                // Light turns the blurred coverage into a soft halo: values above the threshold
                // are multiplied by 7, capped at 1, then scaled by 0.25. Anything from 1/7 upward
                // saturates at 0.25 (alpha 63), while e.g. 0.05 becomes 0.35, then 0.0875, giving
                // alpha 22.
                if (eType == WORDART_TYPE.Light)
                {
                    iTargetWidth = clTargetBitmap.Width;
                    iTargetHeight = clTargetBitmap.Height;
                    for (iv = 0; iv < iTargetHeight; iv++)
                    {
                        for (ii = 0; ii < iTargetWidth; ii++)
                        {
                            var pf = dbBuff[iv * iTargetWidth + ii];
                            if (pf <= dBord)
                            {
                                continue;
                            }
                            pf *= 7.0;
                            if (pf > 1.0)
                            {
                                pf = 1.0;
                            }
                            dbBuff[iv * iTargetWidth + ii] = pf * 0.25;
                        }
                    }
                }


                // Reflect records the base colours (bytes 2, 1 and 0 as R, G and B) at the same
                // centred positions used for coverage, copying every in-range pixel regardless of
                // its alpha. Bytes per pixel and sizes are re-read from the still-locked base and
                // come out the same as before.
                if (eType == WORDART_TYPE.Reflect)
                {
                    iBaseBPP = data1.Stride / data1.Width;
                    if (iBaseBPP == 0)
                    {
                        throw new System.Exception();
                    }
                    iBaseWidth = clBaseBitmap.Width;
                    iBaseHeight = clBaseBitmap.Height;
                    iBaseStride = data1.Stride;

                    iTargetWidth = clTargetBitmap.Width;
                    iTargetHeight = clTargetBitmap.Height;

                    for (iv = 0; iv < iBaseHeight; iv++)
                    {
                        for (ii = 0; ii < iBaseWidth; ii++)
                        {
                            int iMoveYn;
                            int iMoveXn;

                            iMoveYn = iv + iMoveY;
                            iMoveXn = ii + iMoveX;
                            if (0 <= iMoveYn && iMoveYn < iTargetHeight && 0 <= iMoveXn && iMoveXn < iTargetWidth)
                            {
                                pPixel = (byte*)data1.Scan0;
                                pPixel += iv * iBaseStride + ii * iBaseBPP;

                                cRBuff[iMoveYn * iTargetWidth + iMoveXn] = *(pPixel + 2);
                                cGBuff[iMoveYn * iTargetWidth + iMoveXn] = *(pPixel + 1);
                                cBBuff[iMoveYn * iTargetWidth + iMoveXn] = *(pPixel + 0);
                            }
                        }
                    }
                }

                // The target is locked only after all coverage work is done. It must have exactly
                // 4 bytes per pixel; any other result throws into the catch, which unlocks both
                // bitmaps and returns with the target as it was.
                data2 = clTargetBitmap.LockBits(
                    Rectangle.FromLTRB(0, 0, clTargetBitmap.Width, clTargetBitmap.Height),
                    ImageLockMode.ReadWrite, clTargetBitmap.PixelFormat
                );
                iTargetBPP = data2.Stride / data2.Width;
                if (iTargetBPP == 0)
                {
                    throw new System.Exception();
                }

                if (iTargetBPP != 4)
                {
                    throw new System.Exception();
                }

                // Light overwrites every target pixel, fully transparent ones included, with the
                // fixed colour and an alpha of coverage * 255 clamped to 0..255.
                if (eType == WORDART_TYPE.Light)
                {
                    iTargetWidth = clTargetBitmap.Width;
                    iTargetHeight = clTargetBitmap.Height;
                    iTargetStride = data2.Stride;

                    for (iv = 0; iv < iTargetHeight; iv++)
                    {
                        for (ii = 0; ii < iTargetWidth; ii++)
                        {
                            byte* pDist;
                            pDist = (byte*)data2.Scan0;
                            pDist += iv * iTargetStride + ii * iTargetBPP;

                            iBuf = (int)(dbBuff[iv * iTargetWidth + ii] * 255);

                            if (iBuf < 0)
                            {
                                iBuf = 0;
                            }
                            if (iBuf > 255)
                            {
                                iBuf = 255;
                            }

                            *(pDist + 0) = (byte)iB;
                            *(pDist + 1) = (byte)iG;
                            *(pDist + 2) = (byte)iR;
                            *(pDist + 3) = (byte)iBuf;
                        }
                    }
                }
                else if (eType == WORDART_TYPE.Reflect)
                {
                    iTargetWidth = clTargetBitmap.Width;
                    iTargetHeight = clTargetBitmap.Height;
                    iTargetStride = data2.Stride;

                    // The mirror axis sits 5 rows below the lowest text row, leaving a gap between
                    // text and reflection. Rows above it are not written.
                    iLimitY += 5;    //反射のふち飾り
                    for (iv = iLimitY; iv < iTargetHeight; iv++)
                    {
                        for (ii = 0; ii < iTargetWidth; ii++)
                        {
                            int iMoveYn;
                            int iMoveXn;

                            // Row iv reads the row as far above the axis as iv is below it; e.g.
                            // with axis 105, row 110 reads row 100. Source rows that fall above
                            // the top are skipped by the check below.
                            iMoveYn = iLimitY - (iv - iLimitY);
                            iMoveXn = ii;

                            if (0 <= iMoveYn && 0 <= iMoveXn && iMoveYn < iTargetHeight && iMoveXn < iTargetWidth)
                            {
                                dAlpha = dbBuff[iMoveYn * iTargetWidth + iMoveXn];

                                byte* pDist;
                                pDist = (byte*)data2.Scan0;
                                pDist += iv * iTargetStride + ii * iTargetBPP;

                                iBuf = (int)(dAlpha * 255);
                                // Alpha fades linearly toward the bottom of the target, then is
                                // boosted by 1.5 and clamped; the first product and division are
                                // integer. Example with height 200, axis 105, row 110 and alpha
                                // 255: 255 * 90 = 22950, / 95 = 241, * 1.5 = 361.5, clamped to
                                // 255.
                                iBuf = (int)((iBuf * (iTargetHeight - iv)) / (iTargetHeight - iLimitY) * 1.5);

                                if (iBuf < 0)
                                {
                                    iBuf = 0;
                                }

                                if (iBuf > 255)
                                {
                                    iBuf = 255;
                                }

                                // The colour comes from the mirrored base pixel and is lightened
                                // 60% toward white; e.g. 100 becomes 193, as in the switch above.
                                iR = cRBuff[iMoveYn * iTargetWidth + iMoveXn];
                                iG = cGBuff[iMoveYn * iTargetWidth + iMoveXn];
                                iB = cBBuff[iMoveYn * iTargetWidth + iMoveXn];

                                iR += (int)((255 - iR) * 0.6);
                                iG += (int)((255 - iG) * 0.6);
                                iB += (int)((255 - iB) * 0.6);
                                //色は255以下まで
                                if (iR > 255)
                                {
                                    iR = 255;
                                }
                                if (iG > 255)
                                {
                                    iG = 255;
                                }
                                if (iB > 255)
                                {
                                    iB = 255;
                                }

                                //完全透明になると消えちゃう
                                if (iBuf == 0)
                                {
                                    // Mirrored pixels that would end with alpha 0 are written as
                                    // white with alpha 1 instead, so no written reflection pixel
                                    // is fully transparent.
                                    iBuf = 1;
                                    iB = iG = iR = 255;
                                }

                                *(pDist + 0) = (byte)iB;
                                *(pDist + 1) = (byte)iG;
                                *(pDist + 2) = (byte)iR;
                                *(pDist + 3) = (byte)iBuf;
                            }
                        }
                    }
                }
                else if (eType == WORDART_TYPE.DropShadow)
                {
                    iTargetWidth = clTargetBitmap.Width;
                    iTargetHeight = clTargetBitmap.Height;
                    iTargetStride = data2.Stride;

                    //下に2ピクしかずれないと、ビット落ちしている残像が残る、3ピクずつ下にずらす
                    iMoveX = -setbuf / 2;
                    iMoveY = -setbuf / 2;
                    iMoveX++;
                    iMoveY++;

                    if (iMoveX > -3)
                    {
                        iMoveX = -3;
                    }
                    if (iMoveY > -3)
                    {
                        iMoveY = -3;
                    }

                    // Writes black with alpha taken from the shifted coverage. Target pixels whose
                    // source lies before the first row or column are left untouched.
                    for (iv = 0; iv < iTargetHeight; iv++)
                    {
                        for (ii = 0; ii < iTargetWidth; ii++)
                        {
                            int iMoveYn;
                            int iMoveXn;

                            iMoveYn = iv + iMoveY;
                            iMoveXn = ii + iMoveX;

                            if (0 <= iMoveYn && 0 <= iMoveXn && iMoveYn < iTargetHeight && iMoveXn < iTargetWidth)
                            {
                                byte* pDist;
                                pDist = (byte*)data2.Scan0;
                                pDist += iv * iTargetStride + ii * iTargetBPP;

                                iBuf = (int)(dbBuff[iMoveYn * iTargetWidth + iMoveXn] * 255);

                                if (iBuf < 0)
                                {
                                    iBuf = 0;
                                }

                                if (iBuf > 255)
                                {
                                    iBuf = 255;
                                }

                                *(pDist + 0) = (byte)iB;
                                *(pDist + 1) = (byte)iG;
                                *(pDist + 2) = (byte)iR;
                                *(pDist + 3) = (byte)iBuf;
                            }
                        }
                    }
                }

                // A normal exit unlocks both bitmaps. The catch below repeats the same release, so
                // any failure after either lock still leaves both bitmaps unlocked.
                if (data1 != null)
                {
                    clBaseBitmap.UnlockBits(data1);
                }
                data1 = null;
                if (data2 != null)
                {
                    clTargetBitmap.UnlockBits(data2);
                }
                data2 = null;
            }
            catch
            {
                if (data1 != null)
                {
                    clBaseBitmap.UnlockBits(data1);
                }
                data1 = null;
                if (data2 != null)
                {
                    clTargetBitmap.UnlockBits(data2);
                }
                data2 = null;
            }
        }


        /// <summary>
        /// 指定された塗りつぶしカラーで、画像を出力
        /// </summary>
        /// <param name="sPath">出力パス</param>
        /// <param name="iWid">幅</param>
        /// <param name="iHgt">高さ</param>
        /// <param name="iR">赤値</param>
        /// <param name="iG">緑値</param>
        /// <param name="iB">青値</param>
        public static void OutputColorImage(string sPath, int iWid, int iHgt, int iR, int iG, int iB)
        {
            // Bitmap(width, height) creates a 32bppArgb image, and filling VisibleClipBounds
            // covers all of it with the opaque colour. ImageSave then picks the file format from
            // sPath's extension. Components outside 0..255 make Color.FromArgb throw, and nothing
            // here catches it.
            SolidBrush clBrush;
            Graphics clGraphics;

            using (Bitmap clBitmap = new Bitmap(iWid, iHgt))
            {
                using (clBrush = new SolidBrush(Color.FromArgb(iR, iG, iB)))
                {
                    using (clGraphics = Graphics.FromImage(clBitmap))
                    {
                        clGraphics.FillRectangle(clBrush, clGraphics.VisibleClipBounds);
                        ImageSave(sPath, clBitmap);
                    }
                }
            }
        }

        /// <summary>
        /// 矩形を塗りつぶします
        /// </summary>
        public static void OutputControlColorImage(ref Image clImage, int iX, int iY, int iWid, int iHgt, int iR, int iG, int iB)
        {
            // Paints directly onto the caller's image. The ref parameter is never reassigned, so
            // the caller keeps the same object. Graphics.FromImage throws for indexed-format
            // images, and no exception is caught here.
            SolidBrush clBrush;
            Graphics clGraphics;

            using (clBrush = new SolidBrush(Color.FromArgb(iR, iG, iB)))
            {
                using (clGraphics = Graphics.FromImage(clImage))
                {
                    clGraphics.FillRectangle(clBrush, iX, iY, iWid, iHgt);
                }
            }
        }

        /// <summary>
        /// Paths are built under the executable folder, which VVL_Application.GetExePath writes
        /// into clPath. Types without a texture get an empty string; File.Exists returns false for
        /// it, so Proc and ProcOutShade skip their work.
        /// </summary>
        public static string GetImageProcPath(PROCTYPE eType)
        {
            String sImageProcPath = "";

            VVL_AnsiString clPath = new VVL_AnsiString();
            VVL_Application.GetExePath(clPath, null);
            switch (eType)
            {
                case PROCTYPE.Water:
                    sImageProcPath = Path.Combine(clPath.sString, "SystemEnv", "Texture", "その他", "Blend_ShadeBrush3.jpg");
                    break;
                case PROCTYPE.Hand:
                    sImageProcPath = Path.Combine(clPath.sString, "SystemEnv", "Texture", "その他", "Blend_ShadeBrush3_4.jpg");
                    break;
                //影を抜く為のフィルター
                case PROCTYPE.OutShade:
                    sImageProcPath = Path.Combine(clPath.sString, "SystemEnv", "Texture", "その他", "FilterImage.bmp");
                    break;
                default://処理が増える場合も考えて
                    sImageProcPath = "";
                    break;
            }

            return sImageProcPath;
        }

        /// <summary>
        /// 指定した場所の画像から、指定したX,Yの座標の色を取得する
        /// （アルファチャンネル情報は取得出来ない。)
        /// </summary>
        public static unsafe void GetPixelDataFromImage(string sPath, int iX, int iY, out int iR, out int iG,
                                                        out int iB)
        {
            // The outputs start at 0, so a missing file, out-of-range coordinates or any failure
            // all yield black (0, 0, 0).
            iR = iG = iB = 0;
            try
            {
                if (File.Exists(sPath) == false)
                {
                    return;
                }

                Bitmap clBitmap = new Bitmap(sPath);
                try
                {
                    BitmapData clData = clBitmap.LockBits(
                        Rectangle.FromLTRB(0, 0, clBitmap.Width, clBitmap.Height),
                        ImageLockMode.ReadWrite, clBitmap.PixelFormat
                    );
                    // Formats below one byte per pixel give 0 and throw into the catch, leaving
                    // the zeros in place.
                    int iBytePerPixel = clData.Stride / clData.Width;
                    if (iBytePerPixel == 0)
                    {
                        throw new System.Exception();
                    }

                    // Coordinates outside the image skip the read, so the zeros set above are
                    // returned.
                    if (0 <= iX && iX < clBitmap.Width && 0 <= iY && iY < clBitmap.Height)
                    {
                        byte* pPixel = (byte*)clData.Scan0;
                        pPixel += iY * clData.Stride + iX * iBytePerPixel;

                        // Bytes are read in memory order B, G, R. For 4-byte pixels the fourth
                        // byte is skipped, so alpha is never reported.
                        iR = *(pPixel + 2);
                        iG = *(pPixel + 1);
                        iB = *(pPixel + 0);
                    }

                    // Unlocked on the normal path. The finally disposes the bitmap, which also
                    // releases the file held open by the Bitmap constructor.
                    clBitmap.UnlockBits(clData);
                    clData = null;
                }
                finally
                {
                    if (clBitmap != null)
                    {
                        clBitmap.Dispose();
                    }
                }
            }
            catch
            {
            }
        }


        public static void GetDpiFromImage(string sPath, out double dDpiX, out double dDpiY)
        {
            // Defaults of 96 are returned when the file is missing or cannot be read; otherwise
            // the values are the resolution stored with the image.
            dDpiX = 96.0;
            dDpiY = 96.0;

            try
            {
                if (File.Exists(sPath) == false)
                {
                    return;
                }

                using (Bitmap clBitmap = new Bitmap(sPath))
                {
                    dDpiX = clBitmap.HorizontalResolution;
                    dDpiY = clBitmap.VerticalResolution;
                }
            }
            catch
            {
            }
        }


        public static unsafe void GetSizeFromImage(string sPath, out int iWid, out int iHgt)
        {
            // The native size query writes through pointers to these stack locals, which is why
            // the method is unsafe. Width and height stay 0 when the file is missing or the call
            // throws.
            int x, y;
            VVL_AnsiString sPathAnsi = new VVL_AnsiString();

            iWid = 0;
            iHgt = 0;

            try
            {
                if (File.Exists(sPath) == false)
                {
                    return;
                }

                sPathAnsi.sString = sPath;
                VVL_Image.GetImageSize(sPathAnsi, &x, &y);

                iWid = x;
                iHgt = y;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 対処の気持ち悪さ
        /// </summary>
        /// <param name="sPath"></param>
        public static void ImageCorrect_Index(string sPath)
        {
            // Rewrites low-bit, indexed and 16-bit images as ordinary bitmaps of the same size,
            // overwriting the original file. Images in other formats are left as they are.
            if (File.Exists(sPath) == false) 
            {
                return;
            }
            try
            {
                PixelFormat ePixelFormat;
                int iWid;
                int iHgt;

                // Only the format and size are needed from the source. Disposing it here releases
                // the hold Image.FromFile keeps on the file, so the file can be overwritten below.
                using (Image clImageSrc = Image.FromFile(sPath))
                {
                    ePixelFormat = clImageSrc.PixelFormat;
                    iWid = clImageSrc.Width;
                    iHgt = clImageSrc.Height;
                }

                switch (ePixelFormat)
                {
                    case PixelFormat.Indexed:
                    case PixelFormat.Format16bppRgb555:
                    case PixelFormat.Format16bppRgb565:
                    case PixelFormat.Format1bppIndexed:
                    case PixelFormat.Format4bppIndexed:
                    case PixelFormat.Format8bppIndexed:
                    case PixelFormat.Format16bppArgb1555:
                    case PixelFormat.Format16bppGrayScale:

                        // With bInit false, CreateThumbnailImage also turns off aspect fitting, so
                        // the image is redrawn stretched to its exact size into a new 32bppArgb
                        // bitmap with the file's resolution. A null result is tolerated: using
                        // accepts null and ImageSave returns at once.
                        using (Image clImageNew = CreateThumbnailImage(sPath, iWid, iHgt, 0, 0, false, true))
                        {
                            //上書き保存したファイルを開いていてロック
                            ImageSave(sPath, clImageNew);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// 周囲の色を拡張する、ついでにpngに変換
        /// </summary>
        public static void ImageCorrect_ClearPart(string sPath)
        {
            // Makes fully or nearly transparent pixels of a PNG carry their neighbours' colours,
            // then writes the PNG back over the same path. Returns without change when the static
            // flag is set, the file is missing, or the path does not end in png or PNG (a
            // case-sensitive check of those two spellings only).
            int width;
            int height;
            Color clWhite = Color.White;

            if (sx_bTemplateThumbnailProc)
                return;

            if (File.Exists(sPath) == false)
                return;

            if (sPath.EndsWith("png") == false && sPath.EndsWith("PNG") == false)
                return;

            // The size comes from the native query rather than from the decoded image.
            GetSizeFromImage(sPath, out width, out height);

            using (Bitmap clBitMap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                using (Graphics gp = Graphics.FromImage(clBitMap))
                {
                    // The source is drawn at its own size onto a 32bppArgb canvas with its
                    // resolution copied. It is disposed before saving, so the file it was read
                    // from can be overwritten.
                    using (Bitmap clBitMap2 = new Bitmap(sPath))
                    {
                        clBitMap.SetResolution(clBitMap2.HorizontalResolution, clBitMap2.VerticalResolution);
                        gp.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        gp.DrawImage(clBitMap2, 0, 0, clBitMap2.Width, clBitMap2.Height);
                    }
                    // White is the fallback colour for transparent pixels with no usable
                    // neighbour.
                    ImageCorrect_ClearPartSub(clBitMap, clWhite, true);
                    clBitMap.Save(sPath, ImageFormat.Png);
                }
            }
        }


        /// <summary>
        /// ソース画像を透過率１以下だったら、周囲8画素の平均色で埋める
        /// 完全に0だから、pngしか対応できない
        /// </summary>
        public static unsafe void ImageCorrect_ClearPartSub(Bitmap clBitmap, Color clColor, bool bAverage)
        {
            // For each pixel with alpha 0 or 1, writes the average RGB of its up to 8 neighbours
            // with alpha above 1, or clColor when there are none or bAverage is false, and sets
            // its alpha to 1. Changes are made in place in scan order; filled pixels get alpha 1,
            // so they never feed later averages.
            int iBytePerPixel;

            int X, Y;
            int x, y;
            int r, g, b, a;
            int iStride;

            BitmapData clData = null;

            if (sx_bTemplateThumbnailProc)
            {
                return;
            }
            try
            {

                clData = clBitmap.LockBits(
                    Rectangle.FromLTRB(0, 0, clBitmap.Width, clBitmap.Height),
                    ImageLockMode.ReadWrite, clBitmap.PixelFormat
                );

                iBytePerPixel = clData.Stride / clData.Width;
                // Only 4-byte pixels are handled. Anything else throws into the empty catch, and
                // the finally unlocks the bitmap untouched.
                if (iBytePerPixel != 4)
                {
                    throw new System.Exception();
                }

                x = clBitmap.Width;
                y = clBitmap.Height;
                iStride = clData.Stride;

                byte* pPixel;

                pPixel = (byte*)clData.Scan0;

                for (Y = 0; Y < y; Y++)
                {
                    for (X = 0; X < x; X++)
                    {

                        byte* pTmp;

                        pTmp = pPixel;
                        pTmp += Y * iStride + X * iBytePerPixel;

                        a = *(pTmp + 3);

                        if (a <= 1)
                        {
                            byte* pTmp2;

                            int dx, dy;
                            r = g = b = a = 0;
                            int iCount = 0;

                            if (bAverage)
                            {
                                for (dy = -1; dy < 2; dy++)
                                {
                                    for (dx = -1; dx < 2; dx++)
                                    {
                                        // Skips the centre pixel itself and any neighbour that
                                        // would fall outside the image, so corner pixels consider
                                        // 3 neighbours and edge pixels 5.
                                        if (dx == 0 && dy == 0)
                                        {
                                            continue;
                                        }
                                        if (Y == 0 && dy == -1)
                                        {
                                            continue;
                                        }
                                        if (X == 0 && dx == -1)
                                        {
                                            continue;
                                        }
                                        if (Y == (y - 1) && dy == 1)
                                        {
                                            continue;
                                        }
                                        if (X == (x - 1) && dx == 1)
                                        {
                                            continue;
                                        }

                                        pTmp2 = pPixel;
                                        pTmp2 += (Y + dy) * iStride + (X + dx) * iBytePerPixel;

                                        int ia = *(pTmp2 + 3);
                                        if (ia <= 1)
                                        {
                                            continue;
                                        }

                                        r += *(pTmp2 + 2);
                                        g += *(pTmp2 + 1);
                                        b += *(pTmp2 + 0);
                                        iCount++;
                                    }
                                }
                            }

                            // Integer average; e.g. neighbours (200, 0, 0) and (100, 50, 0) give
                            // (150, 25, 0).
                            if (iCount > 0)
                            {
                                r /= iCount;
                                g /= iCount;
                                b /= iCount;
                            }
                            else
                            {
                                // Reached when no neighbour has alpha above 1 or when bAverage is
                                // false.
                                r = clColor.R;
                                g = clColor.G;
                                b = clColor.B;
                            }

                            *(pTmp + 0) = (byte)b;
                            *(pTmp + 1) = (byte)g;
                            *(pTmp + 2) = (byte)r;
                            *(pTmp + 3) = (byte)1;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (clData != null)
                {
                    clBitmap.UnlockBits(clData);
                }
                clData = null;
            }
        }

        /// <summary>
        /// GIF画像を変換して保存
        /// </summary>
        public static VVL_RC ImageCorrect_Gif(string sSrc,
                                              string sOutPath)
        {
            // Redraws the image onto a 32bppArgb canvas of the same size and resolution and saves
            // it as PNG to sOutPath, whatever that path's extension. Any failure, including a
            // missing source, gives VVL_NG.
            try
            {
                using (Bitmap clSrcBmp = new Bitmap(sSrc))
                {
                    using (Bitmap clDstBmp = new Bitmap(clSrcBmp.Width, clSrcBmp.Height, PixelFormat.Format32bppArgb))
                    {
                        using (Graphics clGraphics = System.Drawing.Graphics.FromImage(clDstBmp))
                        {
                            clDstBmp.SetResolution(clSrcBmp.HorizontalResolution, clSrcBmp.VerticalResolution);
                            clGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            clGraphics.DrawImage(clSrcBmp, 0, 0, clSrcBmp.Width, clSrcBmp.Height);
                            clDstBmp.Save(sOutPath, ImageFormat.Png);
                        }
                    }
                }
            }
            catch
            {
                return VVL_RC.VVL_NG;
            }
            return VVL_RC.VVL_OK;
        }

        /// <summary>
        /// 画像のトリミング
        /// </summary>
        /// <param name="sSrc">元パス</param>
        /// <param name="sOutPath">出力先パス</param>
        /// <param name="dTrimMinX">X左座標</param>
        /// <param name="dTrimMinY">Y左座標</param>
        /// <param name="dTrimMaxX">X右座標</param>
        /// <param name="dTrimMaxY">Y右座標</param>
        /// <returns></returns>
        public static VVL_RC ImageTrimming(
            string sSrc, string sOutPath,
            double dTrimMinX, double dTrimMinY, double dTrimMaxX, double dTrimMaxY
        )
        {
            Rectangle rect = new Rectangle();
            Rectangle rect2 = new Rectangle();

            try
            {
                using (Bitmap p = new Bitmap(sSrc))
                {
                    // Fractions become a pixel rectangle by truncation; e.g. width 1000 with 0.25
                    // and 0.75 gives X 250 and Width 750 - 250 = 500. A zero or negative width or
                    // height makes the Bitmap constructor throw, which returns VVL_NG.
                    rect.X = (int)(p.Width * dTrimMinX);
                    rect.Y = (int)(p.Height * dTrimMinY);
                    rect.Width = (int)(p.Width * dTrimMaxX) - rect.X;
                    rect.Height = (int)(p.Height * dTrimMaxY) - rect.Y;

                    rect2.X = 0;
                    rect2.Y = 0;
                    rect2.Width = rect.Width;
                    rect2.Height = rect.Height;

                    using (Bitmap bitTmp = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb))
                    {
                        using (Graphics gp = Graphics.FromImage(bitTmp))
                        {
                            bitTmp.SetResolution(p.HorizontalResolution, p.VerticalResolution);
                            gp.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            // The destination and source rectangles have the same size in pixel
                            // units, so the region is copied without scaling. The output is always
                            // PNG.
                            gp.DrawImage(p, rect2, rect, GraphicsUnit.Pixel);
                            bitTmp.Save(sOutPath, ImageFormat.Png);
                        }
                    }
                }
            }
            catch
            {
                return VVL_RC.VVL_NG;
            }
            return VVL_RC.VVL_OK;
        }


        /// <summary>
        ///  読み取り属性解除
        /// </summary>
        public static VVL_RC ImageReadOnlyClear(string sPath)
        {
            // A missing file or any failure returns VVL_NG. Only the ReadOnly bit is cleared;
            // every other attribute is kept.
            try
            {
                if (File.Exists(sPath) == false)
                {
                    return VVL_RC.VVL_NG;
                }

                FileAttributes eFileAttributes = File.GetAttributes(sPath);

                if ((eFileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    eFileAttributes &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(sPath, eFileAttributes);
                }
            }
            catch
            {
                return VVL_RC.VVL_NG;
            }
            return VVL_RC.VVL_OK;
        }


        /// <summary>
        /// 画像を画像の上に作成する
        /// </summary>
        /// <param name="sBackPath">後ろにくるファイル名</param>
        /// <param name="sFrontPath">前にくるファイル名</param>
        /// <param name="sNewPath">新規ファイル名</param>
        public static VVL_RC ImageWrite_OnImage(
            string sBackPath, string sFrontPath, string sNewPath
        )
        {
            // Both input files must exist. The front image is stretched to the back image's size,
            // drawn over a copy of it, and the result is written to sNewPath through ImageSave.
            if (File.Exists(sBackPath) == false)
            {
                return VVL_RC.VVL_NG;
            }

            if (File.Exists(sFrontPath) == false)
            {
                return VVL_RC.VVL_NG;
            }

            try
            {
                using (Bitmap clSrc1 = new Bitmap(sBackPath))
                {
                    using (Bitmap clSrc2 = new Bitmap(sFrontPath))
                    {
                        // Drawing goes onto a new bitmap built from the back image, so the source
                        // bitmaps are not altered.
                        using (Bitmap bitTemp = new Bitmap(clSrc1))
                        {
                            using (Graphics gp = Graphics.FromImage(bitTemp))
                            {
                                gp.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                gp.DrawImage(clSrc2, 0, 0, clSrc1.Width, clSrc1.Height);
                                // ImageSave handles its own exceptions, so VVL_OK here reports
                                // that drawing completed, not that the file was written.
                                ImageSave(sNewPath, bitTemp);
                            }
                        }
                    }
                }
            }
            catch
            {
                return VVL_RC.VVL_NG;
            }
            return VVL_RC.VVL_OK;
        }


        /// <summary>
        /// 画像を画像の上に作成する
        /// </summary>
        public static VVL_RC ImageWrite_OnImage(
            Image clBack, Image clFront,
            double dXRate, double dYRate, double dWidRate, double dHgtRate
        )
        {
            // Draws in place on clBack, with the rates taken as fractions of the back image's size
            // and each result truncated. For example, 800 x 600 with 0.5, 0.5, 0.25, 0.25 places
            // the front at (400, 300), sized 200 x 150.
            if (clBack == null)
            {
                return VVL_RC.VVL_NG;
            }

            if (clFront == null)
            {
                return VVL_RC.VVL_NG;
            }

            try
            {
                using (Graphics gp = Graphics.FromImage((Image)clBack))
                {
                    gp.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gp.DrawImage(
                                clFront, 
                                (int)(clBack.Width * dXRate), (int)(clBack.Height * dYRate), 
                                (int)(clBack.Width * dWidRate), (int)(clBack.Height * dHgtRate)
                            );
                }
             }
            catch
            {
                return VVL_RC.VVL_NG;
            }
            return VVL_RC.VVL_OK;
        }


        /// <summary>
        /// 高さ、幅から最大サイズの時の幅、高さを計算
        /// </summary>
        public static void ImageResize_MaxSize_Calc(
            int iWidth, int iHeight, int iMaxSize,
            double dDpiX, double dDpiY,
            out int iNewWid, out int iNewHgt,
            out double dNewDpiX, out double dNewDpiY
        )
        {
            // When either side exceeds iMaxSize, the longer side becomes iMaxSize and the other is
            // scaled in proportion and truncated. DPI is scaled by the same factor, so the printed
            // size stays the same: 4000 x 3000 at 300 DPI with max 1000 gives 1000 x 750 at 75
            // DPI. Square images take the width branch, and sizes within the limit come back
            // unchanged.
            iNewWid = iWidth;
            iNewHgt = iHeight;

            dNewDpiX = dDpiX;
            dNewDpiY = dDpiY;

            if ((iWidth > iMaxSize) || (iHeight > iMaxSize))
            {
                if (iWidth >= iHeight)
                {
                    iNewHgt = (int)(((double)iHeight * (double)iMaxSize) / (double)iWidth);
                    iNewWid = iMaxSize;

                    dNewDpiX = dDpiX * iMaxSize / iWidth;
                    dNewDpiY = dDpiY * iMaxSize / iWidth;
                }
                else
                {
                    iNewHgt = iMaxSize;
                    iNewWid = (int)(((double)iWidth * (double)iMaxSize) / (double)iHeight);

                    dNewDpiX = dDpiX * iMaxSize / iHeight;
                    dNewDpiY = dDpiY * iMaxSize / iHeight;
                }
            }
        }

        /// <summary>
        /// 画像の長辺を最大値に低減
        /// </summary>
        /// <param name="sPath">画像パス</param>
        /// <param name="iMaxSize">最大値</param>
        public static void ImageResize_MaxSize(string sPath, int iMaxSize)
        {
            // Shrinks an image file in place so its longer side is at most iMaxSize, keeping the
            // aspect ratio and physical size. Files already within the limit are not rewritten.
            int iWidth;
            int iHeight;
            ImageCodecInfo clEncoder = null;

            double dDpiX;
            double dDpiY;

            VVL_AnsiString sPathAnsi = new VVL_AnsiString();
            
            if (File.Exists(sPath) == false)
            {
                return;
            }

            try
            {
                sPathAnsi.sString = sPath;
                unsafe
                {
                    int iRet;
                    int x, y;

                    // The size is read by the native query without loading the image through GDI+.
                    iRet = VVL_Image.GetImageSize(sPathAnsi, &x, &y);
                    iWidth = x;
                    iHeight = y;
                }

                if ((iWidth > iMaxSize) || (iHeight > iMaxSize))
                {
                    GetDpiFromImage(sPath, out dDpiX, out dDpiY);
                    ImageResize_MaxSize_Calc(iWidth, iHeight, iMaxSize, dDpiX, dDpiY, out iWidth, out iHeight, out dDpiX, out dDpiY);
                    
                    // CreateThumbnailImage disposes the file-backed source before returning, so
                    // saving to the same path afterwards can replace the file. With bInit false,
                    // the image is stretched to the computed size without a white background.
                    using(Image clImage = CreateThumbnailImage(sPath, iWidth, iHeight, dDpiX, dDpiY, false, true))
                    {
                        if (clImage != null)
                        {
                            // Files ending in .jpg or .JPG are re-encoded here at quality 85,
                            // lower than the 100 ImageSave would use. Other extensions, including
                            // .jpeg, go through ImageSave.
                            if (sPath.EndsWith(".jpg") || sPath.EndsWith(".JPG"))
                            {
                                foreach (ImageCodecInfo clCodec in ImageCodecInfo.GetImageEncoders())
                                {
                                    if (clCodec.FormatID == ImageFormat.Jpeg.Guid)
                                    {
                                        clEncoder = clCodec;
                                        break;
                                    }
                                }
                                if (clEncoder != null)
                                {
                                    using (EncoderParameters param = new EncoderParameters(1))
                                    {
                                        using (EncoderParameter clParam = new EncoderParameter(Encoder.Quality, (long)85))
                                        {
                                            param.Param[0] = clParam;
                                            clImage.Save(sPath, clEncoder, param);
                                        }
                                    }
                                }
                                else
                                {
                                    ImageSave(sPath, clImage);
                                }
                            }
                            else
                            {
                                ImageSave(sPath, clImage);
                            }
                        }    
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 指定したMIMEタイプからImageCodecInfoクラスを返す
        /// </summary>
        /// <param name="mineType"></param>
        /// <returns></returns>
        private static ImageCodecInfo GetEncoderInfo(string mineType)
        {
            // Linear search over the installed encoders by exact MIME string; returns null when
            // none matches.
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();

            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mineType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Picks the output format from the path's extension, checked case-sensitively in lower and
        /// upper case only. .jpg gets the JPEG encoder at quality 100, .bmp saves as BMP, .jpeg
        /// saves as JPEG with default settings, and anything else uses Image.Save without a format.
        /// A null image is ignored, and all exceptions are swallowed.
        /// </summary>
        public static void ImageSave(string sPath, Image clImage)
        {
            ImageCodecInfo clEncoder = null;

            if (clImage == null)
            {
                return;
            }

            try
            {
                if (sPath.EndsWith(".jpg") || sPath.EndsWith(".JPG"))
                {   
                    Guid fmtID = ImageFormat.Jpeg.Guid;
                    foreach (ImageCodecInfo clCodec in ImageCodecInfo.GetImageEncoders())
                    {
                        if (clCodec.FormatID == fmtID)
                        {
                            clEncoder = clCodec;
                            break;
                        }
                    }
                }

                if (clEncoder != null)
                {
                    using (EncoderParameters param = new EncoderParameters(1))
                    {
                        using (EncoderParameter clParam = new EncoderParameter(Encoder.Quality, (long)100))
                        {
                            param.Param[0] = clParam;
                            clImage.Save(sPath, clEncoder, param);
                        }
                    }
                }
                else if (sPath.EndsWith(".bmp") || sPath.EndsWith(".BMP"))
                {
                    clImage.Save(sPath, ImageFormat.Bmp);
                }
                else if (sPath.EndsWith(".jpg") || sPath.EndsWith(".JPG") || sPath.EndsWith(".jpeg") || sPath.EndsWith(".JPEG"))
                {
                    clImage.Save(sPath, ImageFormat.Jpeg);
                }
                else
                {
                    clImage.Save(sPath);
                }
            }
            catch
            {
            }
        }

        public static Image CreateThumbnailImage(string imagePath, int width, int height, double dDpiX, double dDpiY, bool bInit, bool highQuality)
        {
            // Passes bInit as both bFixScale and bInit, so in this overload a white background and
            // aspect-preserving fit always go together.
            return CreateThumbnailImage(imagePath, width, height, dDpiX, dDpiY, bInit, bInit, highQuality);
        }
        
        public static Image CreateThumbnailImage(string imagePath, int width, int height, double dDpiX, double dDpiY, bool bFixScale, bool bInit, bool highQuality)
        {
            try
            {
                // Image.FromFile keeps the file open until disposal, and the using block releases
                // it once the drawn copy has been made. Any failure, including a missing file,
                // returns null.
                using (Image srcImage = Image.FromFile(imagePath))
                {
                    return CreateThumbnailImage(srcImage, width, height, dDpiX, dDpiY, bFixScale, bInit, highQuality);
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a new iWidth x iHeight bitmap that the caller owns and must dispose. Resolution
        /// comes from the arguments, or from the source when either is 0 or less. With bFixScale
        /// the source is fitted by the smaller scale factor and centred (400 x 200 into 100 x 100
        /// uses 0.25, drawn 100 x 50 at (0, 25)); otherwise it is stretched to fill. The bitmap is
        /// created before the try, so an invalid size throws to the caller.
        /// </summary>
        public static Image CreateThumbnailImage(Image srcImage, int iWidth, int iHeight, double dDpiX, double dDpiY, bool bFixScale, bool bInit, bool bHighQuality)
        {
            int iNewWidth;
            int iNewHeight;
            double dWidthScale;
            double dHeightScale;
            double dScale;
            Bitmap thumb = null;

            thumb = new Bitmap(iWidth, iHeight);
            try
            {
                if (dDpiX <= 0.0 || dDpiY <= 0.0)
                {
                    thumb.SetResolution(srcImage.HorizontalResolution, srcImage.VerticalResolution);
                }
                else
                {
                    thumb.SetResolution((float)dDpiX, (float)dDpiY);
                }

                using (Graphics gp = Graphics.FromImage(thumb))
                {
                    if (bHighQuality)
                    {
                        gp.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    }

                    if (bInit)
                    {
                        // The fill comes before drawing, so letterbox margins and transparent
                        // source areas become white.
                        gp.FillRectangle(new SolidBrush(Color.White), 0, 0, iWidth, iHeight);
                    }
                    if (bFixScale)
                    {
                        dWidthScale = (double)iWidth / srcImage.Width;
                        dHeightScale = (double)iHeight / srcImage.Height;
                        dScale = Math.Min(dWidthScale, dHeightScale);
                        iNewWidth = (int)(srcImage.Width * dScale);
                        iNewHeight = (int)(srcImage.Height * dScale);
                        gp.DrawImage(srcImage, (iWidth - iNewWidth) / 2, (iHeight - iNewHeight) / 2, iNewWidth, iNewHeight);
                    }
                    else
                    {
                        gp.DrawImage(srcImage, 0, 0, iWidth, iHeight);
                    }
                }
                GC.Collect();

                return thumb;
            }
            catch
            {
            }
            return null;
        }
    }
}
