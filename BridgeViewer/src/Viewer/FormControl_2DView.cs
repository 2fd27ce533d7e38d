/*
 * Drives the 2D overview window. It captures a top-down snapshot of the main 3D view into a
 * temporary JPEG, shows it as the window background, and keeps the corners of that capture's view
 * volume in sx_vMin and sx_vMax. UpdateCurrentImage then maps the current eye position, the view
 * direction and, when box clipping is active, the clip box from world x/z onto picture pixels and
 * draws them over the snapshot. UpdateBaseImage must succeed before any overlay is drawn, because
 * both the background and the corners come from it.
 */
using System;
using System.Drawing;

using Bridge_Library;
using VenusViewer;

namespace Viewer
{
    //====================================================================================
    // 2Dビューウィンドウ制御
    //====================================================================================
    class FormControl_2DView
    {
        private static Form_2DView sx_clForm = null;

        /// <summary>
        /// World-space corners of the view volume captured with the base image; every pixel mapping
        /// in UpdateCurrentImage_Pos scales against these values.
        /// </summary>
        private static VVL_DPOINT3 sx_vMin = new VVL_DPOINT3();
        private static VVL_DPOINT3 sx_vMax = new VVL_DPOINT3();

        // フォーム登録
        public static void SetForm( Form_2DView clForm )
        {
            sx_clForm = clForm;
        }

        // フォーム取得
        public static Form_2DView GetForm()
        {
            return sx_clForm;
        }

        // Show /////////////////////////////////
        public static void Show()
        {
            if (sx_clForm == null) return;

            if( sx_clForm.Visible == false )
            {
                // Shown with the main frame as owner the first time, and only focused when already
                // visible.
                sx_clForm.Show( FormControl_MainFrame.GetForm() );  // Ownerを設定
            }
            else
            {
                sx_clForm.Focus();
            }
        }

        // 初期化
        public static void Init()
        {
        }

        // Hide /////////////////////////////////
        public static void Hide()
        {
            if (sx_clForm == null) return;

            if (sx_clForm.Visible == true)
            {
                sx_clForm.Hide();
            }
        }

        public static void ModStyling(Color tColor1, Color tColor2)
        {
            if (sx_clForm == null) return;

            sx_clForm.panel1.BackColor = tColor1;
            sx_clForm.pictureBox1.BackColor = tColor2;
        }

        public static void Form_Init()
        {
            VVL_DPOINT3 vpPos = new VVL_DPOINT3();
            VVL_DPOINT3 vpTrg = new VVL_DPOINT3();
            VVL_DVECT3 vvUpVec = new VVL_DVECT3();

            // 一旦今のビューを避けておいて
            // 2Dビュー（上からビュー）にして画像キャプチャらなきゃ不自然になっちゃうからネ！
            VVL_ViewManage.GetViewpoint((uint)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vpPos, vpTrg, vvUpVec);

            UpdateBaseImage();

            // サムネイルを取った後、戻しておく
            VVL_ViewManage.SetViewpoint((uint)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vpPos, vpTrg);

            // Redrawing after the restore makes the main view show the user's viewpoint again.
            FormControl_MainView.Mod_View_ViewProject( true );
            Apli_View.Redraw();
        }

        //------------------------------------
        // ベース イメージ更新
        //------------------------------------
        public unsafe static void UpdateBaseImage()
        {
            if (sx_clForm == null) return;

            int iWidthWork;
            int iHeightWork;
            string sSourceFile;

            VVL_AnsiString vsFileName = new VVL_AnsiString();
            VVL_DPOINT3 vpPos1 = new VVL_DPOINT3();
            VVL_DPOINT3s vViewBox = new VVL_DPOINT3s();
            VVL_ViVtx3 vViVtx3 = new VVL_ViVtx3();

            // Image.FromFile keeps its file locked until the image is disposed, so the old
            // background is released before the temp folder is cleared and the file is rewritten.
            if( sx_clForm.pictureBox1.BackgroundImage != null )
            {
                sx_clForm.pictureBox1.BackgroundImage.Dispose();
                sx_clForm.pictureBox1.BackgroundImage = null;
                GC.Collect();
            }
            // 2Dビューは永続化しない方針になったので、テンポラリで呼んでる
            Apli_Plan.ClearPlanPath(Apli_Plan.PATH_TYPE.Cur2DView);
            sSourceFile = System.IO.Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.Cur2DView), ("BaseImage.jpg"));
            vsFileName.sString = sSourceFile;

            //------------------------
            // サムネイル取得
            //------------------------
            Apli_MainView.GetFormSize(&iWidthWork, &iHeightWork);	// サイズ退避
            // The capture is taken at a fixed size; the user's size is saved and restored right
            // after so the main view does not stay resized.
            Apli_MainView.SetFormSize(1656, 1024);					// フルスクリーンサイズ設定
            FormControl_MainView.Mod_View_ViewProject(false);
            FormControl_MainView.Mod_View_SetViewPoint(VVL_VIEWMODE.VVD_VIEWMODE_BOTTOM, 0);
            FormControl_MainView.Mod_View_SetViewPoint(VVL_VIEWMODE.VVD_VIEWMODE_BOTTOM, 0);
            // The view-volume vertices are read while the bottom viewpoint is active, so sx_vMin
            // and sx_vMax describe the area the snapshot shows.
            VVL_ViewManage.GetViewVolumeVtx((uint)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vViewBox);
            Apli_MainView.OutputThumbnailImage((int)VVL_IMAGE_TYPE.Jpeg, vsFileName);
            Apli_MainView.SetFormSize(iWidthWork, iHeightWork);		// サイズ戻し
            //------------------------
            FormControl_MainView.Mod_View_ViewProject(true);
            FormControl_MainView.Mod_View_SetViewPoint(VVL_VIEWMODE.VVD_VIEWMODE_TOP);

            // If the capture produced no file, the error image is shown instead. If that is
            // missing too, the method leaves the background empty and the stored corners
            // unchanged.
            if (System.IO.File.Exists(sSourceFile) == false)
            {
                sSourceFile = Apli_Plan.GetPlanFile(Apli_Plan.FILE_TYPE.ErrorImage);
                if (System.IO.File.Exists(sSourceFile) == false) { return; }
            }

            sx_clForm.pictureBox1.BackgroundImage = Image.FromFile(sSourceFile);

            // 表示領域を取る ------
            if (vViewBox.nCount == 8)
            {
                vViewBox.Get((uint)VVL_V3BOX_INDEX.BOX3_MIN, vpPos1);
                sx_vMin.x = vpPos1.x;
                sx_vMin.y = vpPos1.y;
                sx_vMin.z = vpPos1.z;
                vViewBox.Get((uint)VVL_V3BOX_INDEX.BOX3_MAX, vpPos1);
                sx_vMax.x = vpPos1.x;
                sx_vMax.y = vpPos1.y;
                sx_vMax.z = vpPos1.z;
            }
            return;
        }

        public static void UpdateCurrentImage()
        {
            if (sx_clForm == null) return;
            if (sx_clForm.pictureBox1.BackgroundImage == null) { return; }
            // Marks drawn through CreateGraphics are not kept, so repainting first wipes the
            // previous overlay before new marks are drawn.
            sx_clForm.pictureBox1.Refresh();

            int ix1, ix2, iy1, iy2, iWid, iHgt;

            VVL_DBOX3 vBoxAll = new VVL_DBOX3();
            VVL_DBOX3 vBoxClip = new VVL_DBOX3();

            {	// 描画データサイズ　取得
                Apli_Data.GetData(null, null, null, vBoxAll);
            }

            VVL_DPOINT3 vpPos1 = new VVL_DPOINT3();
            VVL_DPOINT3 vpPos2 = new VVL_DPOINT3();
            VVL_DVECT3 vVec = new VVL_DVECT3();

            {
                Bridge_Library.Apli_MainView.GetViewpoint((int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vpPos1, vpPos2, null);

                // 視線の単位ベクトルを取る
                vVec.u = vpPos2.x - vpPos1.x;
                vVec.v = vpPos2.y - vpPos1.y;
                vVec.n = vpPos2.z - vpPos1.z;
                VVL_Math.NormUnitVec3(vVec, vVec);

                // 見ているのを記録させるため、ワントン先の点を作る
                vpPos2.x = vpPos1.x + (vVec.u * 2);
                vpPos2.y = vpPos1.y + (vVec.v * 2);
                vpPos2.z = vpPos1.z + (vVec.n * 2);
            }

            iWid = sx_clForm.pictureBox1.Width;
            iHgt = sx_clForm.pictureBox1.Height;

            UpdateCurrentImage_Pos(false, ref vpPos1, ref vBoxAll, iWid, iHgt, out ix1, out iy1);
            // The direction point uses the inset clamp, so its end stays at least 8 pixels from
            // the picture edge.
            UpdateCurrentImage_Pos(true, ref vpPos2, ref vBoxAll, iWid, iHgt, out ix2, out iy2);

            using (Graphics g = sx_clForm.pictureBox1.CreateGraphics())
            {
                using (Pen redPen = new Pen(Color.Red))
                {
                    using (Pen greenPen = new Pen(Color.GreenYellow))
                    {
                        // An 8 by 8 square centred on the eye position.
                        g.DrawRectangle(redPen, ix1 - 4, iy1 - 4, 8, 8);
                        g.DrawLine(redPen, ix1, iy1, ix2, iy2);

                        // クリップ機能が起動中であれば、四方にボックスを表示する
                        if (FormControl_BoxClip.IsClipping())
                        {
                            FormControl_BoxClip.GetBox(ref vBoxClip);

                            // Only x and z of the clip box are used; the green rectangle is the
                            // box outline seen from above.
                            vpPos1.x = vBoxClip.dMinX;
                            vpPos1.z = vBoxClip.dMinZ;
                            vpPos2.x = vBoxClip.dMaxX;
                            vpPos2.z = vBoxClip.dMaxZ;

                            UpdateCurrentImage_Pos(false, ref vpPos1, ref vBoxAll, iWid, iHgt, out ix1, out iy1);
                            UpdateCurrentImage_Pos(false, ref vpPos2, ref vBoxAll, iWid, iHgt, out ix2, out iy2);

                            g.DrawLine(greenPen, ix1, iy1, ix2, iy1);
                            g.DrawLine(greenPen, ix2, iy1, ix2, iy2);
                            g.DrawLine(greenPen, ix1, iy2, ix2, iy2);
                            g.DrawLine(greenPen, ix1, iy1, ix1, iy2);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Maps a world point to picture pixels by linear interpolation of x and z between the
        /// stored view-volume corners, then clamps the result into the picture.
        /// </summary>
        private static void UpdateCurrentImage_Pos(bool bIn, ref VVL_DPOINT3 vPos, ref VVL_DBOX3 vBox, int iWid, int iHgt, out int iX, out int iY)
        {
            int iOffset;

            if (bIn == false)
            {
                iOffset = 0;
            }
            else
            {
                iOffset = 8;
            }

            // x grows with world x: with width 300 and corner x values of -50 and 50, x 0 gives
            // 300*50/100 = 150.
            iX = (int)(iWid * (vPos.x - sx_vMin.x) / (sx_vMax.x - sx_vMin.x));
            // z is measured from max toward min: with height 200, min z 0 and max z 100, z 25
            // gives 200*(-75)/(-100) = 150, so iY = 50. z at min gives 0, and z at max gives 200,
            // which clamps to 197.
            iY = iHgt - (int)(iHgt * (vPos.z - (sx_vMax.z)) / ((sx_vMin.z) - (sx_vMax.z)));

            // The clamp range runs from offset to size-3-offset: width 300 gives 0 to 297, or 8 to
            // 289 with the inset.
            if (iX < iOffset) { iX = iOffset; }
            if (iY < iOffset) { iY = iOffset; }
            if (iX > (iWid - 3) - iOffset) { iX = (iWid - 3) - iOffset; }
            if (iY > (iHgt - 3) - iOffset) { iY = (iHgt - 3) - iOffset; }
        }
    }
}
