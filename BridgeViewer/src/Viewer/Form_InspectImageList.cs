/*
 * Passes the inspection image list form's events to the static FormControl_InspectImageList. The
 * constructor builds the controls, registers the form with SetForm, then calls Init, so Init finds
 * the form already set. Closing is turned into hiding, so the instance is kept for reuse.
 * Selections, double-clicks and the context menu each hand their item or request to the
 * controller, and the menu stays closed when Popup_Opening returns true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Viewer
{
	public partial class Form_InspectImageList : Form
	{
		public Form_InspectImageList()
		{
			InitializeComponent();
			FormControl_InspectImageList.SetForm(this);

			FormControl_InspectImageList.Init();
		}

		private void Form_InspectImageList_FormClosing(object sender, FormClosingEventArgs e)
		{
			FormControl_InspectImageList.Hide();
			// Cancelling the close keeps the form and its controls alive after Hide.
			e.Cancel = true;
		}

		private void AllListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			//リスト選択中じゃなければ処理なし
			if (e.IsSelected == false)
				return;
			//任意の点検写真画像ファイルパスをアプリに通知する
			FormControl_InspectImageList.SelectItem(e.Item);
		}

		private void IndividualListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Both list views have MultiSelect off, so at most one item is selected and the loop
			// stops after it.
			foreach (ListViewItem item in ((ListView)sender).SelectedItems)
			{
				//リスト項目の地点へ移動する為のコントロール指示
				FormControl_InspectImageList.MouseDoubleClick(item);
				break;
			}	//1つしかクリックできないはずだけど、一応廻しておく
		}

		private void AllListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			foreach (ListViewItem item in ((ListView)sender).SelectedItems)
			{
				//リスト項目の地点へ移動する為のコントロール指示
				FormControl_InspectImageList.MouseDoubleClick(item);
				break;
			}
		}

		//ポップアップ操作が選択されたら　その場所に何かあるか調べる
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			//もし設置物が無かったらキャンセル
			e.Cancel = FormControl_InspectImageList.Popup_Opening();
		}

		private void MenuItem_ShowImage_Click(object sender, EventArgs e)
		{
			// The item to show is not passed here; the controller works it out for itself.
			FormControl_InspectImageList.Popup_ShowImage();
		}

	}
}
