/*
 * Reports details of the graphics environment through native calls. Each instance holds a setup
 * built by Init_a and released by Term_a, through Delete when disposed. Get brackets the display
 * query and the system query between GraphicEnv_Init and GraphicEnv_Term, and it succeeds only
 * when both queries return 0.
 */
using System;
using System.Runtime.InteropServices;

namespace VenusViewer
{
    public partial class VVL_GraphicEnv : System.IDisposable
    {
        /// <summary>
        /// These are pointers to the DirectX diagnostic provider and its root container, held per
        /// instance.
        /// </summary>
        private unsafe IDxDiagProvider* sx_pDxDiagProvider;
        private unsafe IDxDiagContainer* sx_pDxDiagRoot;

        // コンストラクタ
        public VVL_GraphicEnv()
        {
            Init_a();
        }

        //======= 破棄
        private void Delete()
        {
            // Unlike the geometry class, deleting here runs Term_a.
            Term_a();
        }

        // データ構造体変数初期化処理
        public void Init()
        {
            // Term_a runs before Init_a, so calling Init on a live instance releases the earlier
            // setup before a new one is built.
            Term_a();
            Init_a();
        }

        // グラフィックス環境情報の取得
        public unsafe int Get(AnsiString* pDescription, AnsiString* pChipType, AnsiString* pVRAM, AnsiString* pDisplayMode, uint* pDDIVersion, int* pDDAcceleration, int* pD3DAcceleration, int* pAGPAcceleration, AnsiString* pDirectXVersion, uint* pDirectXVersionMajor, uint* pDirectXVersionMinor, AnsiString* pDirectXVersionLetter)
        {
            GraphicEnv_Init();
            int n1 = GetInfo_Disp(pDescription, pChipType, pVRAM, pDisplayMode, pDDIVersion, pDDAcceleration, pD3DAcceleration, pAGPAcceleration);
            // GetInfo_System runs even when GetInfo_Disp has failed, so its outputs are filled
            // regardless.
            int n2 = GetInfo_System(pDirectXVersion, pDirectXVersionMajor, pDirectXVersionMinor, pDirectXVersionLetter);
            GraphicEnv_Term();

            int nRst;
            // Success needs both queries to return 0; any other pair, for example 0 and 1, yields
            // -1.
            if (n1 == 0 && n2 == 0)
            {
                nRst = 0;
            }
            else
            {
                nRst = -1;
            }
            return nRst;
        }

        // ディスプレイ情報を取得する
        public static unsafe int GetDisplayInfo(int* pColorBits, VVL_TStringList vDisplay)
        {
            if (vDisplay == null)
            {
                return -1;
            }
            return GetDisplayInfo(pColorBits, vDisplay.pStringList);
        }

        // 現在のデバイスが対応出来る最大テクスチャサイズを取得する
        public unsafe static int GetMaxTextureSize(int* pMaxWidth, int* pMaxHeight)
        {
            return Module1.VG_D3D_GetGraphicsEnv_MaxTextureSize(pMaxWidth, pMaxHeight);
        }

        //======= 破棄
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool Disposing)
        {
            if (Disposing == true)
            {
                Delete();
            }
        }
        
        public void Dispose()
        {
            // Do not change this code.  
            // Put cleanup code in above Dispose(bool Disposing) method.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
