/*
 * Box-clipping controller. It holds a clip box as a centre, a size and three axis vectors in
 * static fields, lets the user size the box with three scroll bars, and turns it into six clipping
 * planes on the main view list. SetSize and Scroll convert between absolute sizes and scroll-bar
 * values using the longest extent of the drawn data. Clip rebuilds the planes through Clear and
 * Calc, and GetBox and IsClipping expose the result to the 2D overview. The sx_bSetting flag keeps
 * Scroll from reacting while SetSize writes the bars itself.
 */
using System.Drawing;

using Bridge_Library;
using VenusViewer;

namespace Viewer
{
	//====================================================================================
	// ボックスクリップ制御
	//====================================================================================
    class FormControl_BoxClip
    {
        private static Form_BoxClip sx_clForm = null;
        /// <summary>
        /// Box centre and full edge lengths; each face lies half an edge length from the centre.
        /// </summary>
        private static VVL_DPOINT3 sx_vBoxCenter = new VVL_DPOINT3();
        private static VVL_DPOINT3 sx_vBoxSize = new VVL_DPOINT3();
        /// <summary>
        /// Box axes; Init sets them to world x, y and z, and Calc offsets the centre along them.
        /// </summary>
        private static VVL_DVECT3 sx_vAxisX = new VVL_DVECT3();
        private static VVL_DVECT3 sx_vAxisY = new VVL_DVECT3();
        private static VVL_DVECT3 sx_vAxisZ = new VVL_DVECT3();

        /// <summary>
        /// Set while SetSize writes the scroll bars, so Scroll ignores those changes.
        /// </summary>
        private static bool sx_bSetting = false;
        /// <summary>
        /// True after Scroll has applied clipping; Clear resets it to false.
        /// </summary>
        private static bool sx_bClipping = false;

        // 中心位置設定
        public static void SetCenter(ref VVL_DPOINT3 vCenter)
        {
            sx_vBoxCenter.x = vCenter.x;
            sx_vBoxCenter.y = vCenter.y;
            sx_vBoxCenter.z = vCenter.z;
        }

        // 中心位置取得
        public static void GetCenter(ref VVL_DPOINT3 vCenter)
        {
            vCenter.x = sx_vBoxCenter.x;
            vCenter.y = sx_vBoxCenter.y;
            vCenter.z = sx_vBoxCenter.z;
        }

        // ボックス領域取得
        public static void GetBox(ref VVL_DBOX3 vBox)
        {
            // Axis-aligned bounds from centre and size: centre x 10 with size x 4 gives 8 to 12.
            // The axis vectors are not used here.
            vBox.dMinX = sx_vBoxCenter.x - (sx_vBoxSize.x * 0.5);
            vBox.dMaxX = sx_vBoxCenter.x + (sx_vBoxSize.x * 0.5);
            vBox.dMinY = sx_vBoxCenter.y - (sx_vBoxSize.y * 0.5);
            vBox.dMaxY = sx_vBoxCenter.y + (sx_vBoxSize.y * 0.5);
            vBox.dMinZ = sx_vBoxCenter.z - (sx_vBoxSize.z * 0.5);
            vBox.dMaxZ = sx_vBoxCenter.z + (sx_vBoxSize.z * 0.5);
        }

        // クリッピング中か
        public static bool IsClipping()
        {
            return sx_bClipping;
        }

        //====================================================================================
        // フォーム登録
        //====================================================================================
        public static void SetForm(Form_BoxClip clForm)
        {
            sx_clForm = clForm;
        }

        //====================================================================================
        // 初期化
        //====================================================================================
        public static void Init()
        {
            // The axes are left as they were when no form is registered.
            if (sx_clForm == null) return;

            sx_vAxisX.u = 1;
            sx_vAxisX.v = 0;
            sx_vAxisX.n = 0;
            sx_vAxisY.u = 0;
            sx_vAxisY.v = 1;
            sx_vAxisY.n = 0;
            sx_vAxisZ.u = 0;
            sx_vAxisZ.v = 0;
            sx_vAxisZ.n = 1;
        }

        // Show /////////////////////////////////
        public static void Show()
        {
            if (sx_clForm == null) return;

            // Places the window's right edge at the cursor, vertically centred on it.
            sx_clForm.Left = System.Windows.Forms.Cursor.Position.X - sx_clForm.Width;
            sx_clForm.Top = System.Windows.Forms.Cursor.Position.Y - sx_clForm.Height / 2;
            FormControl_MainFrame.TabOff();
            if (sx_clForm.Visible == false)
            {
                sx_clForm.Show(FormControl_MainFrame.GetForm());	// Ownerを設定
            }
            else
            {
                sx_clForm.Focus();
            }
        }

        // Hide /////////////////////////////////
        public static void Hide()
        {
            if (sx_clForm == null) return;

            if (sx_clForm.Visible == true)
            {
                // Pending events are processed before the sizes are saved and the window is
                // hidden.
                System.Windows.Forms.Application.DoEvents();
                SaveBoxClipInfo();
                sx_clForm.Hide();
            }
            // The main frame is shown on every call, even when this window was already hidden.
            FormControl_MainFrame.Show();
        }

        public static void ModStyling(Color tColor1, Color tColor2)
        {
            if (sx_clForm == null) return;

            sx_clForm.BackColor = tColor2;
        }

        // 作成
        public static void Initialize()
        {
        }

        // 破棄
        public static void FormDestroy()
        {
        }

        // 表示
        public static void FormShow()
        {
        }

        //====================================================================================
        // フォーム画面　初期化
        //====================================================================================
        public static void Form_Init()
        {
            if (sx_clForm == null) return;
            Clear();
        }

        // クリア
        public static void Clear()
        {
            // クリッピング面情報初期化
            VVL_ViewManage.ClippingOff((uint)VVL_LISTDATA.VVC_VIEWLIST_7VIEW);

            sx_bClipping = false;
            FormControl_MainView.TimerStart();
        }

        //-----------------------------------------------------
        // サイズ設定
        //-----------------------------------------------------
        public static void SetSize(double dX, double dY, double dZ)
        {
            if (sx_clForm == null) return;

            double dVal;
            double dRate;

            double dMaxSize;
            VVL_DBOX3 vBoxAll = new VVL_DBOX3();

            // クリップさせるボックスサイズを取る
            sx_vBoxSize.x = dX;
            sx_vBoxSize.y = dY;
            sx_vBoxSize.z = dZ;

            // 描画データサイズ　取得
            dMaxSize = 1000;
            Apli_Data.GetData(null, null, null, vBoxAll);
            // dVal ends up as the longest of the data's x, y and z extents.
            dVal = vBoxAll.dMaxX - vBoxAll.dMinX;
            if (dVal < vBoxAll.dMaxY - vBoxAll.dMinY)
            {
                dVal = vBoxAll.dMaxY - vBoxAll.dMinY;
            }
            if (dVal < vBoxAll.dMaxZ - vBoxAll.dMinZ)
            {
                dVal = vBoxAll.dMaxZ - vBoxAll.dMinZ;
            }

            // 表示バー制御 =============
            sx_bSetting = true;
            // Each size becomes a fraction of the longest extent, clamped to 0..1: size 50 on
            // extent 200 gives 0.25 and bar value 250, and any size beyond the extent gives 1000.
            dRate = dX / dVal;
            if (dRate < 0.0) { dRate = 0.0; }
            if (dRate > 1.0) { dRate = 1.0; }
            sx_clForm.hScrollBar_x1.Value = (int)(dRate * dMaxSize);

            dRate = dY / dVal;
            if (dRate < 0.0) { dRate = 0.0; }
            if (dRate > 1.0) { dRate = 1.0; }
            sx_clForm.hScrollBar_y1.Value = (int)(dRate * dMaxSize);

            dRate = dZ / dVal;
            if (dRate < 0.0) { dRate = 0.0; }
            if (dRate > 1.0) { dRate = 1.0; }
            sx_clForm.hScrollBar_z1.Value = (int)(dRate * dMaxSize);
            // The flag is cleared before calling Scroll, which would otherwise return at once;
            // this single explicit call applies the new sizes.
            sx_bSetting = false;

            // ボックスに各面を設定
            Scroll();
        }

        //-----------------------------------------------------
        // スクロールが動いた
        //-----------------------------------------------------
        public static void Scroll()
        {
            if (sx_clForm == null) return;

            // Skipped while SetSize is writing the bars.
            if (sx_bSetting) { return; }

            double dVal;
            double dRate;

            double dMaxSize;
            VVL_DBOX3 vBoxAll = new VVL_DBOX3();
            // 一番長い辺に対する割合
            dMaxSize = 0.001;

            // 描画データサイズ　取得
            Apli_Data.GetData(null, null, null, vBoxAll);
            dVal = vBoxAll.dMaxX - vBoxAll.dMinX;
            if (dVal < vBoxAll.dMaxY - vBoxAll.dMinY)
            {
                dVal = vBoxAll.dMaxY - vBoxAll.dMinY;
            }
            if (dVal < vBoxAll.dMaxZ - vBoxAll.dMinZ)
            {
                dVal = vBoxAll.dMaxZ - vBoxAll.dMinZ;
            }

            dRate = sx_clForm.hScrollBar_x1.Value * dMaxSize;
            sx_vBoxSize.x = dVal * dRate;

            dRate = sx_clForm.hScrollBar_y1.Value * dMaxSize;
            sx_vBoxSize.y = dVal * dRate;

            dRate = sx_clForm.hScrollBar_z1.Value * dMaxSize;
            sx_vBoxSize.z = dVal * dRate;

            // Sizes are updated before Clip so the planes use the new values. The clipping flag is
            // set afterwards because Clip's call to Clear sets it to false.
            Clip();

            // 再表示
            Apli_View.Redraw();
            FormControl_MainView.TimerStart();

            // クリッピングが有効になったことを登録
            sx_bClipping = true;
        }

        //====================================================================================
        // クリップ面を作る
        //====================================================================================
        public static VVL_RC Clip()
        {
            // Builds two planes per axis from the face points Calc returns, using plane indices 0
            // to 5.
            int i;
            uint uiIndex;
            uint uiIndex2;

            int iClip = 0;

            VVL_DVECT3 vVec = new VVL_DVECT3();
            VVL_DPOINT3 vPoint1 = new VVL_DPOINT3();
            VVL_DPOINT3 vPoint2 = new VVL_DPOINT3();
            VVL_ViVtx3 vAxisPos6 = null;

            // クリッピング面情報初期化
            Clear();

            // 必要な部分のボックスを計算する
            Calc(out vAxisPos6);

            // Guards against getting no vertex list, or a list without exactly six points; in both
            // cases clipping stays cleared.
            if (vAxisPos6 == null)
            {
                return VVL_RC.VVD_RC_ERR_KERNERL;
            }

            // 各辺からクリップ面を作る
            if (vAxisPos6.nCountVs != 6)
            {
                return VVL_RC.VVD_RC_ERR_KERNERL;
            }

            for (i = 0; i < 3; i++)
            {
                // Points 2i and 2i+1 are the opposite faces on axis i.
                uiIndex = (uint)(i * 2);
                uiIndex2 = (uint)(i * 2 + 1);

                vAxisPos6.Get(uiIndex, vPoint1);
                vAxisPos6.Get(uiIndex2, vPoint2);

                // 表側の面
                vVec.u = vPoint2.x - vPoint1.x;
                vVec.v = vPoint2.y - vPoint1.y;
                vVec.n = vPoint2.z - vPoint1.z;
                VVL_ViewManage.SetClipping(
                    (uint)VVL_LISTDATA.VVC_VIEWLIST_7VIEW,
                    iClip,
                    vVec,
                    vPoint1);
                iClip += 1;

                // 裏側の面
                vVec.u = vPoint1.x - vPoint2.x;
                vVec.v = vPoint1.y - vPoint2.y;
                vVec.n = vPoint1.z - vPoint2.z;
                VVL_ViewManage.SetClipping(
                    (uint)VVL_LISTDATA.VVC_VIEWLIST_7VIEW,
                    iClip,
                    vVec,
                    vPoint2);
                iClip += 1;
            }

            return VVL_RC.VVD_RC_NORMAL;
        }

        //====================================================================================
        // 必要な部分のボックスを計算する
        //====================================================================================
        public static void Calc(out VVL_ViVtx3 vAxisPos6)
        {
            // Face-centre points are added in the order +x, -x, +y, -y, +z, -z; each is the centre
            // plus half the edge length along that axis vector.
            double dVal;

            VVL_DPOINT3 vPos = new VVL_DPOINT3();
            vAxisPos6 = new VVL_ViVtx3();

            // ボックスの座標位置を計算
            dVal = sx_vBoxSize.x / 2;
            vPos.x = (sx_vAxisX.u * dVal) + sx_vBoxCenter.x;
            vPos.y = (sx_vAxisX.v * dVal) + sx_vBoxCenter.y;
            vPos.z = (sx_vAxisX.n * dVal) + sx_vBoxCenter.z;
            vAxisPos6.Add(vPos);

            dVal = sx_vBoxSize.x / (-2);
            vPos.x = (sx_vAxisX.u * dVal) + sx_vBoxCenter.x;
            vPos.y = (sx_vAxisX.v * dVal) + sx_vBoxCenter.y;
            vPos.z = (sx_vAxisX.n * dVal) + sx_vBoxCenter.z;
            vAxisPos6.Add(vPos);

            dVal = sx_vBoxSize.y / 2;
            vPos.x = (sx_vAxisY.u * dVal) + sx_vBoxCenter.x;
            vPos.y = (sx_vAxisY.v * dVal) + sx_vBoxCenter.y;
            vPos.z = (sx_vAxisY.n * dVal) + sx_vBoxCenter.z;
            vAxisPos6.Add(vPos);

            dVal = sx_vBoxSize.y / (-2);
            vPos.x = (sx_vAxisY.u * dVal) + sx_vBoxCenter.x;
            vPos.y = (sx_vAxisY.v * dVal) + sx_vBoxCenter.y;
            vPos.z = (sx_vAxisY.n * dVal) + sx_vBoxCenter.z;
            vAxisPos6.Add(vPos);

            dVal = sx_vBoxSize.z / 2;
            vPos.x = (sx_vAxisZ.u * dVal) + sx_vBoxCenter.x;
            vPos.y = (sx_vAxisZ.v * dVal) + sx_vBoxCenter.y;
            vPos.z = (sx_vAxisZ.n * dVal) + sx_vBoxCenter.z;
            vAxisPos6.Add(vPos);

            dVal = sx_vBoxSize.z / (-2);
            vPos.x = (sx_vAxisZ.u * dVal) + sx_vBoxCenter.x;
            vPos.y = (sx_vAxisZ.v * dVal) + sx_vBoxCenter.y;
            vPos.z = (sx_vAxisZ.n * dVal) + sx_vBoxCenter.z;
            vAxisPos6.Add(vPos);
        }

        /// <summary>
        /// ボックスクリップ情報保存
        /// </summary>
        public static void SaveBoxClipInfo()
        {
            VenusViewer.VVL_DVECT3 vPos = new VenusViewer.VVL_DVECT3();
            // -1 means no log item is selected, and nothing is saved.
            int iID = FormControl_Log.GetSelectedItemId();

            if (iID == -1)
            {
                return;
            }
            // Stores the current box size against the selected log item.
            Bridge_Library.Apli_LogData.SetBoxClipInfo(iID, vPos, sx_vBoxSize);
        }
    }
}
