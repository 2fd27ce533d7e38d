/*
 * Drives the inspection list window. Static methods keep the one registered Form_Inspect, build
 * its grid from Apli_InspectManager data, and pass selection and flag-display changes between the
 * grid and the drawing. SetForm must run first; the other methods do nothing (GetCheckBoxColIndex
 * returns -1) while no form is registered. ResetInfo rebuilds the grid and SelectItem(Int32) moves
 * the grid cursor from outside. SelectItem() reports the grid cursor back to Apli_InspectManager,
 * and the checkbox methods send each row's flag to Apli_Inspect.ShowTextControl and redraw.
 * sx_bSelectItemProc is shared state that stops grid moves made by this class from being reported
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Viewer;
using Bridge_Library;
using System.Linq;




namespace Viewer
{
    //==========================================================================================
    // クラス名     ：Form_Inspectコントロールクラス
    // クラス概要   ：Form_Inspect用イベント処理クラス
    // 作成日時     ：--/--/--
    // 更新日時     ：--/--/--
    //==========================================================================================
    class FormControl_Inspect
    {
        // フォーム
        static Form_Inspect sx_clForm = null;





        //==========================================================================================
        // メソッド名   ：初期設定
        // 引数         ：(I)clForm   フォームコンストラクタ、ピクチャボックスのもとになる
        // 戻り値       ：なし
        // 処理概要     ：初期設定を行う 
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void SetForm(Form_Inspect clForm)
        {
            // フォーム設定
            sx_clForm = clForm;

        }
        /// <summary>
        /// Returns the form given to SetForm, or null if SetForm has not been called.
        /// </summary>
        public static Form_Inspect GetForm()
        {
            return sx_clForm;
        }
        /// <summary>
        /// Only checks for a registered form; no setup is done here.
        /// </summary>
        public static void Init()
        {
            if (sx_clForm == null)
            {
                return;
            }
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

            //画面の中央に設定する
            sx_clForm.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - sx_clForm.Width / 2;
            // Centres the form on the primary screen's working area; e.g. a 1920-wide area and an
            // 800-wide form give Left = 960 - 400 = 560.
            sx_clForm.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - sx_clForm.Height / 2;


            //ほかのを閉じる
            FormControl_MainFrame.TabOff();

            // フォームを表示
            if (!sx_clForm.Visible)
            {
                // The form is shown owned by the main frame form, so it stays in front of it;
                // TabOff above runs on every call, whether or not the form was already visible.
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                // An already visible form is only brought to focus, not shown again.
                sx_clForm.Focus();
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
                // Pending window messages are processed before the form is hidden.
                Application.DoEvents();
                sx_clForm.Hide();
            }

            // The main frame is shown on every call once a form is registered, even when this form
            // was already hidden.
            FormControl_MainFrame.Show();
        }

        //==========================================================================================
        // メソッド名   ：配色変更
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：配色変更
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void ModStyling(Color tColor1, Color tColor2)
        {
            if (sx_clForm == null)
            {
                return;
            }

            // Only the first colour is applied, and only to panel2.
            sx_clForm.panel2.BackColor = tColor1;
        }

        //==========================================================================================
        // メソッド名   ：フォーム更新
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：フォームを最新に更新
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        static bool sx_bSelectItemProc = false;
        /// <summary>
        /// Full refresh; the grid is rebuilt from the current Apli_InspectManager data.
        /// </summary>
        public static void Form_Init()
        {
            ResetInfo();
        }


        public static void ResetInfo()
        {
            if (sx_clForm == null)
            {
                return;
            }

            // Property column order comes from InspectPropertyAlignmentList; each name may end in
            // "#Right", "#Center" or "#Left", which is stripped after binding.
            List<string> tPropertyList = Apli_InspectManager.InspectPropertyAlignmentList.ToList();
            //文字位置調整
            string tImageProperty = Apli_InspectManager.InspectImageProperty;

            // Property columns are added first, so their column index equals their position in
            // tPropertyList and in each item's DispData.
            DataTable hairetu = new DataTable();
            foreach (string value in tPropertyList)
            {
                hairetu.Columns.Add(value, Type.GetType("System.String"));
            }
            //[条件1]
            hairetu.Columns.Add("旗上げ表示", Type.GetType("System.Boolean"));
            //[参照列]
            hairetu.Columns.Add("EntyID", Type.GetType("System.Int32"));
            // EntyID links a row back to its inspect item, and PicList holds the item's picture
            // paths; both are hidden after binding.
            hairetu.Columns.Add("PicList", Type.GetType("System.String"));

            // One row per inspect item; the flag column always starts unchecked, so a rebuild
            // clears all flags shown in the grid.
            foreach (Apli_InspectManager.InspectData clInfo in Apli_InspectManager.AllInspectData)
            {
                DataRow linha = hairetu.Rows.Add();
                linha["EntyID"] = clInfo.EntyId;
                //[条件1]
                linha["旗上げ表示"] = false;
                for (int i = 0; i < tPropertyList.Count; ++i)
                {
                    // Copies by position, so each DispData must hold at least as many entries as
                    // there are property columns.
                    linha[i] = clInfo.DispData[i];
                }


                if (clInfo.PictPath != null && clInfo.PictPath.Length > 0)
                {
                    // Paths are joined with ';', e.g. { "a.jpg", "b.jpg" } becomes "a.jpg;b.jpg";
                    // a null or empty array gives an empty string.
                    linha["PicList"] = string.Join(";", clInfo.PictPath);
                }
                else
                {
                    linha["PicList"] = string.Empty;
                }
            }
            // The flag is raised while the grid is rebound so that SelectItem() ignores the
            // selection changes this causes.
            sx_bSelectItemProc = true;
            // Old columns are cleared so the new DataSource generates a fresh column set from the
            // table.
            sx_clForm.InspectDataGridView.Columns.Clear();
            sx_clForm.InspectDataGridView.DataSource = hairetu;
            sx_clForm.InspectDataGridView.ClearSelection();
            sx_bSelectItemProc = false;

            // Reads an alignment suffix off each header, sets that cell alignment, and makes the
            // column read-only.
            foreach (DataGridViewColumn clcolumn in sx_clForm.InspectDataGridView.Columns)
            {
                if (clcolumn.HeaderText.EndsWith("#Right"))
                {
                    // TrimEnd with a character array strips every trailing character found in the
                    // set, not the word as a unit; then the '#' is removed. E.g. "Count#Right"
                    // becomes "Count#" and then "Count".
                    clcolumn.HeaderText = clcolumn.HeaderText.TrimEnd("Right".ToCharArray()).TrimEnd('#');
                    clcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (clcolumn.HeaderText.EndsWith("#Center"))
                {
                    clcolumn.HeaderText = clcolumn.HeaderText.TrimEnd("Center".ToCharArray()).TrimEnd('#');
                    clcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else if (clcolumn.HeaderText.EndsWith("#Left"))
                {
                    clcolumn.HeaderText = clcolumn.HeaderText.TrimEnd("Left".ToCharArray()).TrimEnd('#');
                    clcolumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }

                // Every column is made read-only here; the flag column is made editable again
                // after the loop.
                clcolumn.ReadOnly = true;
            }

            //[条件1]
            sx_clForm.InspectDataGridView.Columns["旗上げ表示"].ReadOnly = false;
            //[参照列]
            sx_clForm.InspectDataGridView.Columns["EntyID"].Visible = false;
            // Hidden columns still keep their cell values, which SelectItem and the checkbox
            // methods read.
            sx_clForm.InspectDataGridView.Columns["PicList"].Visible = false;



        }


        //==========================================================================================
        // メソッド名   ：選択オブジェクト変更時処理
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：選択オブジェクトを更新する
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================

        public static void SelectItem(Int32 iEntyId)
        {
            if (sx_clForm == null)
            {
                return;
            }
            foreach (DataGridViewRow clRow in sx_clForm.InspectDataGridView.Rows)
            {
                // The cast needs the EntyID cell to hold an Int32, which ResetInfo sets for every
                // row.
                if ((Int32)clRow.Cells["EntyID"].Value == iEntyId)
                {
                    sx_bSelectItemProc = true;
                    // The first matching row becomes current at its first cell; the flag keeps
                    // SelectItem() from sending this change back to Apli_InspectManager.
                    sx_clForm.InspectDataGridView.CurrentCell = clRow.Cells[0];
                    sx_bSelectItemProc = false;
                    return;
                }
            }
            // An id that no row has leaves the grid with nothing selected.
            sx_clForm.InspectDataGridView.ClearSelection();
        }

        //==========================================================================================
        // メソッド名   ：選択オブジェクト変更時処理
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：選択オブジェクトを更新する
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void SelectItem()
        {
            if (sx_clForm == null)
            {
                return;
            }
            // Returns while ResetInfo or SelectItem(Int32) is moving the grid, so only cursor
            // moves made outside this class are reported.
            if (sx_bSelectItemProc)
            {
                return;
            }

            if (sx_clForm.InspectDataGridView.CurrentRow != null)
            {
                // Sends the current row's id to Apli_InspectManager, which takes care of selecting
                // that item.
                Int32 iEntyId = (Int32)sx_clForm.InspectDataGridView.CurrentRow.Cells["EntyID"].Value;
                Apli_InspectManager.SelectContorl(iEntyId);
            }
        }

        //==========================================================================================
        // メソッド名   ：全データ選択処理
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：全部選択
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================

        public static void Popup_ShowAll()
        {
            // Sets all flag cells first, then pushes every row's state to the drawing.
            ShowControlCheckBoxCol(true);
            UpdateCheckBoxCol();
        }

        public static void Popup_NoShowAll()
        {
            ShowControlCheckBoxCol(false);
            UpdateCheckBoxCol();
        }


        /// <summary>
        /// Returns the flag column's index, or -1 when no form is registered or the column cannot
        /// be found (the exception is swallowed).
        /// </summary>
        public static Int32 GetCheckBoxColIndex()
        {
            if (sx_clForm == null)
            {
                return -1;
            }
            try
            {
                return sx_clForm.InspectDataGridView.Columns["旗上げ表示"].Index;
            }
            catch { }
            return -1;
        }

        public static void ModCheckBoxCol()
        {
            if (sx_clForm == null)
            {
                return;
            }

            if (sx_clForm.InspectDataGridView.CurrentRow != null)
            {
                Int32 iEntyId = (Int32)sx_clForm.InspectDataGridView.CurrentRow.Cells["EntyID"].Value;
                // The cell must hold a bool; rows created by ResetInfo start as false.
                bool bChecked = (bool)sx_clForm.InspectDataGridView.CurrentRow.Cells["旗上げ表示"].Value;
                if (bChecked)
                {
                    // Display mode 1 is sent for a checked row and 0 for an unchecked one.
                    Apli_Inspect.ShowTextControl(iEntyId, 1);
                }
                else
                {
                    Apli_Inspect.ShowTextControl(iEntyId, 0);
                }
                // Redraws the view once after the single change.
                Apli_View.Redraw();
            }
        }
        public static void UpdateCheckBoxCol()
        {
            if (sx_clForm == null)
            {
                return;
            }

            // Applies every row's flag to the drawing, then redraws once after the loop.
            foreach (DataGridViewRow clRow in sx_clForm.InspectDataGridView.Rows)
            {
                Int32 iEntyId = (Int32)clRow.Cells["EntyID"].Value;
                bool bChecked = (bool)clRow.Cells["旗上げ表示"].Value;
                if (bChecked)
                {
                    Apli_Inspect.ShowTextControl(iEntyId, 1);
                }
                else
                {
                    Apli_Inspect.ShowTextControl(iEntyId, 0);
                }
            }
            Apli_View.Redraw();
            // RefreshEdit makes a cell that is being edited show the value written to it.
            sx_clForm.InspectDataGridView.RefreshEdit();
        }


        private static void ShowControlCheckBoxCol(bool bShow)
        {
            if (sx_clForm == null)
            {
                return;
            }

            foreach (DataGridViewRow clRow in sx_clForm.InspectDataGridView.Rows)
            {
                // Writes the flag into each row's cell only; UpdateCheckBoxCol sends the values to
                // the drawing.
                clRow.Cells["旗上げ表示"].Value = bShow;
            }
            Apli_View.Redraw();
        }

    }//==========================================================================================
     // クラス最終行
     //==========================================================================================
}
