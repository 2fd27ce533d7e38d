/*
 * Highlight instances run Init_a both in the constructor and in Init. Delete and Term_a have empty
 * bodies, so Dispose(true) reaches Delete but performs no cleanup here.
 */
using System;
using System.Runtime.InteropServices;

namespace VenusViewer
{
    public partial class VVL_Highlight : System.IDisposable
    {
        // /*************************************
        //  * ハイライトクラス
        //  ************************************/

        // コンストラクタ
        private VVL_Highlight()
        {
            // The constructor is private, so instances can only be created from inside the class.
            Init_a();
        }
        //======= 破棄
        private void Delete()
        {
        }

        // ハイライトクラスの初期化を行う。
        private void Init()
        {
            Init_a();
        }

        //Module2.VI_Term_a()で生成したハイライトクラスの破棄処理等を行う。
        private void Term_a()
        {
        }


        //======= 破棄
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool Disposing)
        {
            if (Disposing == true)
            {
                // Delete is reached only on the Disposing true path.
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
