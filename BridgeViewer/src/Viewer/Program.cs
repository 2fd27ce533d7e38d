/*
 * Starts the application as a single instance and runs the viewer's staged start-up and shut-down
 * around the main message loop. Apli_Manager's InitRun1 to InitRun6 run in order, and a failure
 * reported by InitRun1, InitRun4 or InitRun6 skips the stages after it. All forms are created
 * between InitRun2 and InitRun3, so InitRun3 can receive the main view's size and window handle.
 * Term1 follows only a completed message loop, while Term2 runs on every path past the instance
 * check.
 */
using System;
using System.Windows.Forms;
using VenusViewer;

namespace Viewer
{
    static class Program
    {
        /// <summary>
        /// Set to 1 only once InitRun4 has succeeded, and passed to Term2, so Term2 sees 0 on every
        /// earlier exit.
        /// </summary>
        static int sx_iVenusTerm = 0;

        [STAThread]
        static void Main()
        {
            VVL_RC iErr;

            sx_iVenusTerm = 0;
            
            //ビジュアルスタイルを有効にする
            Application.EnableVisualStyles();

            //テキスト描画の既定値を使用する
            Application.SetCompatibleTextRenderingDefault(false);

            //二重起動防止
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "AXEL3D");
            // WaitOne with a 0 timeout returns at once. True gives this process ownership of the
            // named mutex; false means another process holds it, so this one shows an error and
            // exits before any initialization or Term2.
            if (!mutex.WaitOne(0, false))
            {
                System.Windows.Forms.MessageBox.Show("重複起動のためアプリケーションを終了します。", "エラー",
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            //**************************************************************
            //初期化関数(コールバック登録前)
            //**************************************************************
            iErr = Apli_Manager.InitRun1();
            // InitRun1 has two failure results, VVL_RC.ERROR and -1, each with its own message.
            // Both skip the forms and go straight to Term2 with sx_iVenusTerm still 0.
            if (iErr == VVL_RC.ERROR)
            {
                System.Windows.Forms.MessageBox.Show("認証されていないためアプリケーションを終了します。", "エラー",
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else if ((int)iErr == -1)
            {
                System.Windows.Forms.MessageBox.Show("不正な起動のためアプリケーションを終了します。", "エラー",
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
                //**************************************************************
                //初期化関数(コールバック登録後)
                //**************************************************************
                Apli_Manager.InitRun2();

                // All forms are created before the later stages. Constructors such as Form_Guid's
                // register their form with its control class, and reading pMainView.Handle below
                // creates the main view's window handle. The forms are disposed in reverse order
                // after Run returns.
                using (Form_Hit pHit = new Form_Hit())
                using (Form_MainView pMainView = new Form_MainView())
                using (Form_Layer pLayer = new Form_Layer())
                using (Form_BookMark pBookMark = new Form_BookMark())
                using (Form_View pView = new Form_View())
                using (Form_2DView p2DView = new Form_2DView())
                using (Form_BatchFile pBatchFile = new Form_BatchFile())
                using (Form_BoxClip pBoxClip = new Form_BoxClip())
                using (Form_Model pModel = new Form_Model())
                using (Form_Memo pMemo = new Form_Memo())
                using (Form_Inspect pInspect = new Form_Inspect())
                using (Form_InspectImageList pInspectImageList = new Form_InspectImageList())
                using (Form_InspectInfo pInspectInfo = new Form_InspectInfo())
                using (Form_Menu pMenu = new Form_Menu())
                using (Form_MainFrame pFrm = new Form_MainFrame())
                using (Form_Splash pSplash = new Form_Splash())
                using (Form_Version pVersion = new Form_Version())
                using (Form_EditText pEditText = new Form_EditText())
                using (Form_Wait pWait = new Form_Wait())
                using (Form_Guid pGuid = new Form_Guid())
                using (Form_Debug pDebug = new Form_Debug())
                using (Form_SecurityKey pSecurityKey = new Form_SecurityKey())
                using (Form_OutputLightViewer pOutputLightViewer = new Form_OutputLightViewer())
                {
                    //**************************************************************
                    //初期化関数(ビュー初期化前)
                    //**************************************************************
                    Apli_Manager.InitRun3( pMainView.ClientSize.Width, pMainView.ClientSize.Height, pMainView.Handle );

                    //**************************************************************
                    //初期化関数(ビュー初期化)
                    //**************************************************************
                    iErr = Apli_Manager.InitRun4();
                    // A -1 from InitRun4 shows an error and skips the later stages and Term1. The
                    // forms are still disposed, and Term2 gets 0.
                    if ((int)iErr == -1)
                    {
                        System.Windows.Forms.MessageBox.Show
                        (
                            "アプリケーションの初期化に失敗しました。\nアプリケーションを終了します。",
                            "エラー",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error
                        );
                    }
                    else
                    {
                        // Set before InitRun5, so Term2 receives 1 even if InitRun6 then fails.
                        sx_iVenusTerm = 1;

                        //**************************************************************
                        //初期化関数(ビュー初期化後)
                        //**************************************************************
                        Apli_Manager.InitRun5();

                        //**************************************************************
                        //初期化関数(アプリケーションが初期表示される前)
                        //**************************************************************
                        iErr = Apli_Manager.InitRun6();
                        // Only a non-ERROR InitRun6 result runs the message loop with the main
                        // frame as main form. Run returns when that form closes, and Term1 then
                        // runs while the forms still exist, before they are disposed.
                        if (iErr != VVL_RC.ERROR)
                        {
                            //**************************************************************
                            //アプリケーションを実行します。
                            //**************************************************************
                            Application.Run(pFrm);

                            //**************************************************************
                            //コールバック解除関数(ビュー破棄と合わせて実施)
                            //**************************************************************
                            Apli_Manager.Term1();
                        }
                    }
                }
            }

            //**************************************************************
            //終了関数
            //**************************************************************
            Apli_Manager.Term2(sx_iVenusTerm);

            // Released on the same thread that acquired it and only after Term2, so a new instance
            // can start once shutdown has finished. This line is reached only when the mutex was
            // acquired.
            mutex.ReleaseMutex();
        }
    }
}
