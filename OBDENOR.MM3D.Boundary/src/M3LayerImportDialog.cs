/*
 * Shows every layer set of the imported layer data as a checked item and builds merged layer data
 * from the items left checked. Each setter rebuilds the list, so the two may be called in either
 * order, and each label reflects the current data set at that time. GetNewLayerData starts from a
 * Clone of the current data and adds or updates groups, sets and layers by name and value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OBDENOR.MM3D.Entity;

namespace OBDENOR.MM3D.Boundary
{
	/// <summary>
	/// レイヤーのインポートダイアログ<br />
	/// インポートしたレイヤー設定のうち、チェックしたものを現在のレイヤー情報に取り込みます。
	/// </summary>
	public class M3LayerImportDialog : Form
	{
		#region インスタンス変数

		private Label labelImport;
		private CheckedListBox listImportSets;
		private Button buttonOK;
		private Button buttonCancel;

		/// <summary>現在のレイヤー情報</summary>
		private M3LayerData layerData;

		/// <summary>インポートしたレイヤー情報</summary>
		private M3LayerData importLayerData;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// レイヤーのインポートダイアログを生成します。
		/// </summary>
		public M3LayerImportDialog()
		{
			InitializeComponent();
			this.layerData = new M3LayerData();
			this.importLayerData = new M3LayerData();
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 現在のレイヤー情報を設定します。
		/// </summary>
		/// <param name="data">現在のレイヤー情報</param>
		public void SetLayerData(M3LayerData data)
		{
			// Null becomes empty data, so list building and Clone never see null.
			this.layerData = (data == null) ? new M3LayerData() : data;
			// Rebuilding here keeps the 統合/追加 labels in line with the latest current data.
			this.SetImportSetItems();
		}

		/// <summary>
		/// インポートしたレイヤー情報を設定します。
		/// </summary>
		/// <param name="data">インポートしたレイヤー情報</param>
		public void SetImportLayerData(M3LayerData data)
		{
			this.importLayerData = (data == null) ? new M3LayerData() : data;
			this.SetImportSetItems();
		}

		/// <summary>
		/// 現在のレイヤー情報にチェックしたレイヤー設定を取り込んだ、新しいレイヤー情報を取得します。<br />
		/// 同じ種類・同じ名前の設定があれば、同じ値のレイヤーは名前と色を上書きし、無い値のレイヤーを追加します。
		/// 無ければ設定ごと追加します。
		/// </summary>
		/// <returns>新しいレイヤー情報</returns>
		public M3LayerData GetNewLayerData()
		{
			// Example: current set A:S has layer values 1 and 2, and checked A:S from the import
			// has 2 and 3. Value 2 gets the imported name and color, a clone of 3 is appended, and
			// 1 is kept.
			M3LayerData newData = (M3LayerData)this.layerData.Clone();
			foreach (ImportSetItem item in this.listImportSets.CheckedItems)
			{
				M3LayerGroup group = null;
				foreach (M3LayerGroup existGroup in newData.LayerGroups)
				{
					if (existGroup.GroupName.Equals(item.Group.GroupName))
					{
						group = existGroup;
						break;
					}
				}
				// A new group has no sets, so the set lookup below finds nothing and the whole set
				// is added.
				if (group == null)
				{
					group = new M3LayerGroup(item.Group.GroupName);
					newData.LayerGroups.Add(group);
				}

				M3LayerSet set = null;
				foreach (M3LayerSet existSet in group.LayerSets)
				{
					if (existSet.LayerSetName.Equals(item.Set.LayerSetName))
					{
						set = existSet;
						break;
					}
				}
				if (set == null)
				{
					group.LayerSets.Add((M3LayerSet)item.Set.Clone());
					// The set was added whole, so the per-layer merge is skipped.
					continue;
				}

				foreach (M3Layer importLayer in item.Set.Layers)
				{
					// Layers are matched by LayerValue only, and only the first match is updated.
					M3Layer layer = set.Layers.Find(delegate(M3Layer l) { return l.LayerValue.Equals(importLayer.LayerValue); });
					if (layer == null)
					{
						set.Layers.Add((M3Layer)importLayer.Clone());
					}
					else
					{
						// Only the name and color are overwritten. Other properties of the
						// existing layer stay as they were.
						layer.LayerName = importLayer.LayerName;
						layer.ColorNumber = importLayer.ColorNumber;
					}
				}
			}
			return newData;
		}

		/// <summary>
		/// インポートしたレイヤー設定を一覧に表示します（すべてチェック済み）。
		/// </summary>
		private void SetImportSetItems()
		{
			this.listImportSets.BeginUpdate();
			// Clearing drops earlier check states, and every item is added back checked.
			this.listImportSets.Items.Clear();
			foreach (M3LayerGroup group in this.importLayerData.LayerGroups)
			{
				foreach (M3LayerSet set in group.LayerSets)
				{
					bool isExist = false;
					foreach (M3LayerGroup existGroup in this.layerData.LayerGroups)
					{
						// A match needs both the group name and the set name.
						if (existGroup.GroupName.Equals(group.GroupName)
							&& existGroup.LayerSets.Exists(delegate(M3LayerSet s) { return s.LayerSetName.Equals(set.LayerSetName); }))
						{
							isExist = true;
						}
					}
					this.listImportSets.Items.Add(new ImportSetItem(group, set, isExist), true);
				}
			}
			this.listImportSets.EndUpdate();
			// With no imported sets, OK stays disabled, so only Cancel can close the dialog.
			this.buttonOK.Enabled = (this.listImportSets.Items.Count > 0);
		}

		#endregion

		#region 一覧の項目

		/// <summary>
		/// インポートするレイヤー設定の一覧の項目
		/// </summary>
		private class ImportSetItem
		{
			public readonly M3LayerGroup Group;
			public readonly M3LayerSet Set;
			private readonly bool isExist;

			public ImportSetItem(M3LayerGroup group, M3LayerSet set, bool isExist)
			{
				this.Group = group;
				this.Set = set;
				this.isExist = isExist;
			}

			public override string ToString()
			{
				return this.Group.GroupName + " ： " + this.Set.LayerSetName + (this.isExist ? "　（統合）" : "　（追加）");
			}
		}

		#endregion

		#region コンポーネント

		/// <summary>
		/// 画面を構築します。
		/// </summary>
		private void InitializeComponent()
		{
			this.labelImport = new Label();
			this.listImportSets = new CheckedListBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();

			this.labelImport.AutoSize = true;
			this.labelImport.Location = new Point(12, 12);
			this.labelImport.Text = "取り込むレイヤー設定(&L):";

			this.listImportSets.CheckOnClick = true;
			this.listImportSets.IntegralHeight = false;
			this.listImportSets.Location = new Point(12, 30);
			this.listImportSets.Size = new Size(360, 180);

			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(216, 222);
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.Text = "OK";

			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(297, 222);
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.Text = "キャンセル";

			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(384, 257);
			this.Controls.Add(this.labelImport);
			this.Controls.Add(this.listImportSets);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "レイヤーのインポート";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
