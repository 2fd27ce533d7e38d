/*
 * Handles the key entry form: SetForm registers the single form, and Show and Hide toggle its
 * visibility, doing nothing while no form is registered. The button handler runs the viewer export
 * through FormControl_Debug.
 */
using System;
using System.Windows.Forms;
using Viewer;



namespace Viewer
{
    //==========================================================================================
    // クラス名     ：Form_SecurityKeyコントロールクラス
    // クラス概要   ：Form_SecurityKey用イベント処理クラス
    // 作成日時     ：--/--/--
    // 更新日時     ：--/--/--
    //==========================================================================================
    class FormControl_SecurityKey
    {
        // フォーム
        static Form_SecurityKey sx_clForm = null;


        //==========================================================================================
        // メソッド名   ：初期設定
        // 引数         ：(I)clForm   フォームコンストラクタ、ピクチャボックスのもとになる
        // 戻り値       ：なし
        // 処理概要     ：初期設定を行う 
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void SetForm(Form_SecurityKey clForm)
        {
            // フォーム設定
            sx_clForm = clForm;
        }
        /// <summary>
        /// Returns the registered form, or null before SetForm.
        /// </summary>
        public static Form_SecurityKey GetForm()
        {
            return sx_clForm;
        }
        //==========================================================================================
        // メソッド名   ：フォーム表示
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：フォーム表示
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void Show()
        {
            if (sx_clForm == null)
            {
                return;
            }

            // フォームを表示
            if (!sx_clForm.Visible)
            {
                // Shown owned by the main frame form; an already visible form is only given focus.
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                sx_clForm.Focus();
            }
        }
        /// <summary>
        /// Only checks for a registered form; no setup is done.
        /// </summary>
        public static void Init()
        {
            if (sx_clForm == null)
            {
                return;
            }

        }

        //==========================================================================================
        // メソッド名   ：フォーム非表示
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：フォーム表示
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void Hide()
        {
            if (sx_clForm == null)
            {
                return;
            }

            // フォームの非表示
            if (sx_clForm.Visible)
            {
                // Hides only a visible form; unlike the inspect list form, the main frame is not
                // shown afterwards.
                sx_clForm.Hide();
            }
        }



        public static void button1_Click()
        {
            String tString = sx_clForm.textBox1.Text;
            // Calls FormControl_Debug.ExportViewerLight when the button is pressed.
            FormControl_Debug.ExportViewerLight();
        }

    }//==========================================================================================
     // クラス最終行
     //==========================================================================================
}
