/*
 * Lets the user choose which members are output, storing each choice only as the icon index of a
 * list item or tree node. SetInputDataToWindow turns the input members into list items, grouping
 * members that share a ConnectFullName. It then builds one TreeView per grouping option, whose
 * folders come from splitting names on the backslash, and all the trees overlap in the left panel.
 * Selecting a node lists its children on the right, and On/Off menus change the state. The change
 * spreads down to child nodes, across to linked list items and to the same member's nodes in the
 * other trees, and up through RefreshImage, which gives parents a mixed icon.
 * UpdateInputDataFromWindow writes back the full names of members whose item shows the On plate
 * icon.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using OBDENOR.MM3D.Entity;
using System.IO;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.Common.Entity.Extra;

namespace OBDENOR.MM3D.Boundary
{
	public partial class M3OutputAreaForm : M3ChildForm
	{
		#region 定数定義

		/// <summary> On部材アイコンインデックス </summary>
		private const int plateOnImageIndex = 7;

		/// <summary> Off部材アイコンインデックス </summary>
		private const int plateOffImageIndex = 6;

		/// <summary> Onフォルダアイコンインデックス </summary>
		private const int folderOnImageIndex = 5;

		/// <summary> OnOffフォルダアイコンインデックス </summary>
		private const int folderOnOffImageIndex = 4;

		/// <summary> Offフォルダアイコンインデックス </summary>
		private const int folderOffImageIndex = 3;

		/// <summary> Onルートアイコンインデックス </summary>
		private const int rootOnImageIndex = 2;

		/// <summary> Offルートアイコンインデックス </summary>
		private const int rootOffImageIndex = 1;

		/// <summary> OnOffルートアイコンインデックス </summary>
		private const int rootOnOffImageIndex = 0;

		/// <summary> 部材名（FullName）の階層区切り文字 </summary>
		private const char memberNameSeparator = '\\';
		#endregion

		#region フィールド
		/// <summary>
		/// Set to true while SetInputDataToWindow rebuilds the combo, trees and list, so the
		/// selection handlers return at once instead of reading half-built controls; it is set back
		/// to false just before the first tree is chosen.
		/// </summary>
		private bool isOtherStart = false;
		/// <summary>
		/// One item per member or per ConnectFullName group, shared by every tree; its ImageIndex
		/// is the output state that UpdateInputDataFromWindow reads.
		/// </summary>
		private MemberListViewItem[] plateListViewItems;
		/// <summary>
		/// Minimum width of each list column, measured from the header text in SetInputDataToWindow
		/// and applied after every content autosize so a column never becomes narrower than its
		/// header.
		/// </summary>
		private Dictionary<ColumnHeader, int> minWidthTable;
		#endregion

		/// <summary> ウインドウフォーム初期化 </summary>
		public M3OutputAreaForm()
		{
			InitializeComponent();
			isOtherStart = false;
		}

		/// <summary> ツリー表示タイプ変更時処理 </summary>
		private void OnComboTreeTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			// Rebuilding the combo items in SetInputDataToWindow raises this event before the
			// trees exist, so it must be ignored then.
			if (isOtherStart)
			{
				return;
			}
			// All the trees are docked Fill in the same panel, so bringing one to the front is
			// what makes it the visible one.
			TreeView tree = GetActiveTreeView();
			tree.BringToFront();
			if (tree.SelectedNode == null)
			{
				// Every tree has a root node from CreateTreeNodesOfTreeView; selecting it raises
				// AfterSelect, which fills the list.
				tree.SelectedNode = tree.Nodes[0];
			}
			else
			{
				// The tree already has a selection that does not change, so the handler is called
				// directly to rebuild the list and menus for the tree that is now shown.
				TreeViewEventArgs e1 = new TreeViewEventArgs(tree.SelectedNode, TreeViewAction.Unknown);
				OnTreeViewAnyAfterSelect(tree, e1);
			}
		}

		/// <summary> ツリー表示エリア選択変更時処理 </summary>
		private void OnTreeViewAnyAfterSelect(object sender, TreeViewEventArgs e)
		{
			if (isOtherStart)
			{
				return;
			}
			// Every node added to these trees is a PositionTreeNode, so the cast holds for any
			// selection.
			PositionTreeNode node = (PositionTreeNode)e.Node;
			listOutputSet.Items.Clear();
			// The list menu comes back only when OnListOutputSetSelectedIndexChanged sees a
			// selection, so an emptied list never offers On/Off.
			listOutputSet.ContextMenuStrip = null;
			if (node != null)
			{
				int count = node.Nodes.Count;
				// A leaf node (a plate, or a folder with no children) leaves the list empty.
				if (!count.Equals(0))
				{
					int minWidth;
					listOutputSet.BeginUpdate();
					foreach (PositionTreeNode childNode in node.Nodes)
					{
						// Each child node is a plate or folder node with its own list item; the
						// root never appears as a child, so its missing list item is never added
						// here.
						listOutputSet.Items.Add(childNode.PositionListViewItem as ListViewItem);
					}
					// Columns are fitted to content first and then widened back to the header
					// minimum; for example, content needing 30 pixels under a header whose minimum
					// is 74 ends at 74.
					listOutputSet.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
					foreach (ColumnHeader header in listOutputSet.Columns)
					{
						minWidth = minWidthTable[header];
						if (header.Width < minWidth)
						{
							header.Width = minWidth;
						}
					}
					listOutputSet.EndUpdate();
				}
			}
			// The event comes from one of the trees built in SetInputDataToWindow, so the sender
			// is that TreeView.
			TreeView tree = (TreeView)sender;
			if (node == null)
			{
				tree.ContextMenuStrip = null;
				return;
			}
			tree.ContextMenuStrip = menuTreeNode;
			{
				int count = node.Nodes.Count;
				// With no children, there is nothing to expand or collapse, so those items and
				// their separators are hidden and only On/Off remains.
				if (count.Equals(0))
				{
					menuTreeNodeBar1.Visible = false;
					menuTreeNodeExpand.Visible = false;
					menuTreeNodeExpandAll.Visible = false;
					menuTreeNodeBar2.Visible = false;
					menuTreeNodeCollapse.Visible = false;
				}
				else
				{
					menuTreeNodeBar1.Visible = true;
					menuTreeNodeExpand.Visible = true;
					menuTreeNodeExpandAll.Visible = true;
					menuTreeNodeBar2.Visible = true;
					menuTreeNodeCollapse.Visible = true;
				}
				{
					// The menu offers only the state the node is not in: an On node shows only
					// OFF, an Off node shows only ON, and a mixed folder or root shows both.
					int imageIndex = node.ImageIndex;
					if (imageIndex.Equals(node.GetOnImageIndex()))
					{
						menuTreeNodeOn.Visible = false;
						menuTreeNodeOff.Visible = true;
					}
					else if (node.ImageIndex.Equals(node.GetOffImageIndex()))
					{
						menuTreeNodeOn.Visible = true;
						menuTreeNodeOff.Visible = false;
					}
					else
					{
						menuTreeNodeOn.Visible = true;
						menuTreeNodeOff.Visible = true;
					}
				}
			}
		}

		/// <summary>
		/// いずれかのツリー表示エリアマウスアップ時処理
		/// <para> 右クリックしたノードを選択状態にするため </para>
		/// </summary>
		private void OnTreeViewAnyMouseUp(object sender, MouseEventArgs e)
		{
			// Selecting the node under a right-click raises AfterSelect, which updates the list
			// and this tree's menu items for that node.
			if (e.Button.Equals(MouseButtons.Right))
			{
				TreeView tree = (TreeView)sender;
				TreeViewHitTestInfo hitTestInfo = tree.HitTest(e.Location);
				if (hitTestInfo.Node != null)
				{
					tree.SelectedNode = hitTestInfo.Node;
				}
			}
		}

		/// <summary> リストビューマウスダブルクリック時処理 </summary>
		private void OnListOutputSetMouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a double-click on the name column of a folder item counts; plates and the
			// property columns are ignored.
			ListViewHitTestInfo hit = listOutputSet.HitTest(e.Location);
			if (hit.Item != null && hit.SubItem != null && hit.SubItem.Equals(hit.Item.SubItems[0]) &&
				hit.Item is FolderListViewItem)
			{
				FolderListViewItem folderItem = (FolderListViewItem)hit.Item;
				// A FolderListViewItem is created for exactly one FolderTreeNode, so index 0 is
				// that folder in the tree currently shown.
				PositionTreeNode node = folderItem.PositionTreeNodes[0];
				// Selecting the folder raises AfterSelect, so the list is refilled with the
				// folder's children, moving one level down.
				node.TreeView.SelectedNode = node;
			}
		}

		/// <summary> リストビューキー押下時処理 </summary>
		private void OnListOutputSetKeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter on a single selected folder item moves into that folder the same way as a
			// double-click.
			if (e.KeyChar.Equals('\r'))
			{
				if (listOutputSet.SelectedItems.Count.Equals(1))
				{
					ListViewItem selectItem = listOutputSet.SelectedItems[0];
					if (selectItem is FolderListViewItem)
					{
						FolderListViewItem folderItem = (FolderListViewItem)selectItem;
						PositionTreeNode node = folderItem.PositionTreeNodes[0];
						node.TreeView.SelectedNode = node;
					}
				}
			}
		}

		/// <summary> リストビュー選択変更時処理 </summary>
		private void OnListOutputSetSelectedIndexChanged(object sender, EventArgs e)
		{
			// During rebuild, the list can hold a plain placeholder item, which the cast in the
			// loop below could not handle, so the handler returns at once.
			if (isOtherStart)
			{
				return;
			}
			int listLength = listOutputSet.SelectedItems.Count;
			if (listLength.Equals(0))
			{
				listOutputSet.ContextMenuStrip = null;
				return;
			}
			listOutputSet.ContextMenuStrip = menuListViewItem;
			// Both flags are set when the selection contains On and Off items, or any mixed
			// folder; for example, one On plate plus one Off plate shows both ON and OFF.
			bool hasOnPos = false;
			bool hasOffPos = false;
			foreach (PositionListViewItem item in listOutputSet.SelectedItems)
			{
				int onImageIndex = item.GetOnImageIndex();
				int offImageIndex = item.GetOffImageIndex();
				int onOffImageIndex = item.GetOnOffImageIndex();
				int imageIndex = item.ImageIndex;
				if (imageIndex.Equals(onImageIndex))
				{
					hasOnPos = true;
				}
				else if (imageIndex.Equals(offImageIndex))
				{
					hasOffPos = true;
				}
				else if(item.ImageIndex.Equals(onOffImageIndex))
				{
					hasOnPos = true;
					hasOffPos = true;
				}
				// Once both states are found, no later item can change the menu, so the scan stops
				// early.
				if (hasOnPos)
				{
					if (hasOffPos)
					{
						break;
					}
				}
			}
			if (hasOnPos)
			{
				if (hasOffPos)
				{
					menuListViewItemOn.Visible = true;
					menuListViewItemOff.Visible = true;
				}
				else
				{
					menuListViewItemOn.Visible = false;
					menuListViewItemOff.Visible = true;
				}
			}
			else
			{
				menuListViewItemOn.Visible = true;
				menuListViewItemOff.Visible = false;
			}
		}

		/// <summary> ツリービューノードコンテキストメニュー表示ON変更時処理 </summary>
		private void OnMenuTreeNodeOnClick(object sender, EventArgs e)
		{
			// The node's change spreads down to its descendants and their list items, and up to
			// its ancestors; the node is then entirely On, so only OFF is offered.
			TreeView tree = GetActiveTreeView();
			PositionTreeNode node = (PositionTreeNode)tree.SelectedNode;
			if (node != null)
			{
				node.SetOutputType(OutputType.On);
				menuTreeNodeOn.Visible = false;
				menuTreeNodeOff.Visible = true;
			}
		}

		/// <summary> ツリービューノードコンテキストメニュー表示OFF変更時処理 </summary>
		private void OnMenuTreeNodeOffClick(object sender, EventArgs e)
		{
			// Same as the ON handler, but sets the node and everything under it to Off.
			TreeView tree = GetActiveTreeView();
			PositionTreeNode node = (PositionTreeNode)tree.SelectedNode;
			if (node != null)
			{
				node.SetOutputType(OutputType.Off);
				menuTreeNodeOn.Visible = true;
				menuTreeNodeOff.Visible = false;
			}
		}

		/// <summary> ツリービューノードコンテキストメニュー展開クリック時処理 </summary>
		private void OnMenuTreeNodeExpandClick(object sender, EventArgs e)
		{
			// Expands one level only; the AfterSelect handler hides this item when the node has no
			// children.
			TreeView tree = GetActiveTreeView();
			TreeNode node = tree.SelectedNode;
			if (node != null)
			{
				node.Expand();
			}
		}

		/// <summary> ツリービューノードコンテキストメニュー全てを展開クリック時処理 </summary>
		private void OnMenuTreeNodeExpandAllClick(object sender, EventArgs e)
		{
			// Expands every descendant of the selected node, not just its direct children.
			TreeView tree = GetActiveTreeView();
			TreeNode node = tree.SelectedNode;
			if (node != null)
			{
				node.ExpandAll();
			}
		}

		/// <summary> ツリービューノードコンテキストメニュー折り畳みクリック時処理 </summary>
		private void OnMenuTreeNodeCollapseClick(object sender, EventArgs e)
		{
			// Collapses the selected node; its descendants keep their own expanded state for the
			// next expand.
			TreeView tree = GetActiveTreeView();
			TreeNode node = tree.SelectedNode;
			if (node != null)
			{
				node.Collapse();
			}
		}

		/// <summary> リストビューアイテムコンテキストメニュー表示ON変更時処理 </summary>
		private void OnMenuListViewItemOnClick(object sender, EventArgs e)
		{
			// Each item updates its linked tree nodes; for a plate item, that means its node in
			// every tree, so all groupings stay in step.
			foreach (PositionListViewItem item in listOutputSet.SelectedItems)
			{
				item.SetOutputType(OutputType.On);
			}
			// After setting every selected item On, only OFF makes sense; with nothing selected,
			// the menu is left as it is.
			if (!listOutputSet.SelectedItems.Count.Equals(0))
			{
				menuListViewItemOn.Visible = false;
				menuListViewItemOff.Visible = true;
			}
		}

		/// <summary> リストビューアイテムコンテキストメニュー表示OFF変更時処理 </summary>
		private void OnMenuListViewItemOffClick(object sender, EventArgs e)
		{
			// Mirror of the ON handler: all selected items become Off, and only ON is offered
			// afterwards.
			foreach (PositionListViewItem item in listOutputSet.SelectedItems)
			{
				item.SetOutputType(OutputType.Off);
			}
			if (!listOutputSet.SelectedItems.Count.Equals(0))
			{
				menuListViewItemOn.Visible = true;
				menuListViewItemOff.Visible = false;
			}
		}


		/// <summary> ウインドウの状態を入力データに反映する </summary>
		public override void UpdateInputDataFromWindow(InputData inputDataBase)
		{
			// Other input data types are silently ignored, leaving them unchanged.
			if ((inputDataBase == null) || !(inputDataBase is M3InputData))
			{
				return;
			}
			M3InputData inputData = (M3InputData)inputDataBase;
			// Creates the output area container on first use so the name list below always has a
			// target.
			if (inputData.OutputAreaData == null)
			{
				inputData.OutputAreaData = new M3OutputAreaData();
			}
			M3OutputAreaData outputAreaData = inputData.OutputAreaData;
			// The list is rebuilt from scratch each time, so a member no longer On is dropped
			// rather than kept from an earlier save.
			outputAreaData.OutputMemberFullNames.Clear();
			foreach (MemberListViewItem plateItem in plateListViewItems)
			{
				// Plate items have only On and Off icons (their mixed index equals On), so this
				// test is the member's whole output state.
				if(plateItem.ImageIndex.Equals(plateOnImageIndex))
				{
					// A grouped item stands for every member sharing its ConnectFullName, so each
					// member's own FullName is written.
					foreach (MdMemberBase member in plateItem.Members)
					{
						outputAreaData.OutputMemberFullNames.Add(member.FullName);
					}
				}
			}
		}

		/// <summary> 入力データをウインドウの状態に反映する </summary>
		public override void SetInputDataToWindow(InputData inputDataBase, Form causeForm)
		{
			if ((inputDataBase == null) || !(inputDataBase is M3InputData))
			{
				return;
			}
			if (causeForm != null)
			{
				//本ダイアログはnull指定以外は開けない
				return;
			}
			M3InputData inputData = (M3InputData)inputDataBase;
			// The members are copied into an array once, and the same array feeds the property
			// names, the list items and the trees.
			MdMemberBase[] members = inputData.Members.ToArray();
			// From here until the guard is cleared, combo, tree and list events are suppressed.
			isOtherStart = true;
			// The same property names drive the tree grouping options, the list columns and each
			// item's sub-items, so all three stay in the same order.
			string[] allPropertyNames = GetMemberPropertyNames(members);
			// These items are built once and shared by every tree, which is how one member's state
			// is the same in every grouping.
			plateListViewItems = CreatePlateListViewItems(members, allPropertyNames);
			comboTreeType.Items.Clear();
			// The empty property name gives the standard tree, which groups only by the name path;
			// it is always index 0.
			comboTreeType.Items.Add(new TreeViewManager(string.Empty, imageMain));
			foreach (string propertyName in allPropertyNames)
			{
				// Properties listed in NotTreePropertyNames still get a list column but no tree of
				// their own.
				if (!inputData.NotTreePropertyNames.Contains(propertyName))
				{
					comboTreeType.Items.Add(new TreeViewManager(propertyName, imageMain));
				}
			}
			{
				// Trees from an earlier call are removed, walking backwards so each removal does
				// not shift the controls not yet visited.
				for (int index = panelMain.Panel1.Controls.Count - 1; index >= 0; index--)
				{
					System.Windows.Forms.Control childControl = panelMain.Panel1.Controls[index];
					if (childControl is TreeView)
					{
						panelMain.Panel1.Controls.Remove(childControl);
					}
				}
				foreach (TreeViewManager manager in comboTreeType.Items)
				{
					// Every tree is added to the same panel and docks Fill, so they overlap and
					// BringToFront picks the one shown.
					panelMain.Panel1.Controls.Add(manager.TreeView);
				}

				foreach (TreeViewManager manager in comboTreeType.Items)
				{
					// Handlers are attached to each new tree here because these trees are created
					// in code, not in the designer.
					this.CreateTreeNodesOfTreeView(inputData.JobInfo, plateListViewItems, manager);
					manager.TreeView.AfterSelect += this.OnTreeViewAnyAfterSelect;
					manager.TreeView.MouseUp += this.OnTreeViewAnyMouseUp;
				}

				listOutputSet.Items.Clear();
				listOutputSet.Columns.Clear();
				// The first column holds the item text, the last name segment; the property
				// columns follow in allPropertyNames order, matching the sub-items each item adds.
				listOutputSet.Columns.Add("　名　称　");
				foreach(string propertyName in allPropertyNames)
				{
					listOutputSet.Columns.Add(propertyName);
				}
				minWidthTable = new Dictionary<ColumnHeader, int>();
				listOutputSet.BeginUpdate();
				// An empty placeholder item is present while the headers are measured, and it is
				// cleared again before EndUpdate.
				listOutputSet.Items.Add(String.Empty);
				listOutputSet.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
				int minWidth;
				foreach (ColumnHeader header in listOutputSet.Columns)
				{
					// The minimum is the header-fit width plus a 4-pixel margin; for example, a
					// header fitted at 70 gets a minimum of 74.
					minWidth = header.Width + 4;
					minWidthTable.Add(header, minWidth);
				}
				listOutputSet.Items.Clear();
				listOutputSet.EndUpdate();
				// Sorts by the item text in the default order; AfterSelect adds items later, while
				// the list stays in that mode.
				listOutputSet.Sort();
				isOtherStart = false;
				// The guard is cleared first, because this change from -1 to 0 raises the combo
				// handler that shows the standard tree and selects its root.
				comboTreeType.SelectedIndex = 0;
			}
		}

		/// <summary> プレート部材リスト表示アイテムの配列を取得する </summary>
		private MemberListViewItem[] CreatePlateListViewItems(MdMemberBase[] members, string[] allPropertyNames)
		{
			// The first pass groups MdMember objects by non-empty ConnectFullName; the second pass
			// builds one item per group or per single member, in the order members first appear.
			List<MemberListViewItem> items = new List<MemberListViewItem>();
			Dictionary<string, List<MdMember>> memberTable = new Dictionary<string, List<MdMember>>();
			foreach (MdMemberBase member in members)
			{
				if (member is MdMember)
				{
					MdMember member1 = (MdMember)member;
					if (!member1.ConnectFullName.Equals(String.Empty))
					{
						List<MdMember> list = null;
						if (memberTable.ContainsKey(member1.ConnectFullName))
						{
							list = memberTable[member1.ConnectFullName];
						}
						else
						{
							list = new List<MdMember>();
							memberTable.Add(member1.ConnectFullName, list);
						}
						list.Add(member1);
					}
				}
			}
			List<string> memberNameList = new List<string>();
			foreach (MdMemberBase member in members)
			{
				//节点追加
				if (member is MdMember)
				{
					MdMember member1 = (MdMember)member;
					// A member of a group of two or more makes the item only on its first
					// appearance; memberNameList records the group so later members are skipped.
					if (member1.ConnectFullName.Equals(String.Empty) || !memberNameList.Contains(member1.ConnectFullName))
					{
						MdMember[] itemMembers = { member1 };
						if (!member1.ConnectFullName.Equals(String.Empty) && memberTable.ContainsKey(member1.ConnectFullName))
						{
							List<MdMember> list = memberTable[member1.ConnectFullName];
							// For example, A and B sharing ConnectFullName X and C alone under Y
							// give one item [A,B], with X recorded and B skipped, and one item
							// [C], with Y not recorded because its group has one member.
							if (list.Count > 1)
							{
								itemMembers = list.ToArray();
								memberNameList.Add(member1.ConnectFullName);
							}
						}
						MemberListViewItem item = new MemberListViewItem(itemMembers, allPropertyNames);
						items.Add(item);
					}
				}
				else if (member is MdPipeMember)
				{
					MdPipeMember pipeMember = (MdPipeMember)member;
					MemberListViewItem item = new MemberListViewItem(pipeMember, allPropertyNames);
					items.Add(item);
				}
				else if (member is MdBarMember)
				{
					MdBarMember barMember = (MdBarMember)member;
					MemberListViewItem item = new MemberListViewItem(barMember, allPropertyNames);
					items.Add(item);
				}
				else if (member is MdPcMember)
				{
					MdPcMember pcMember = (MdPcMember)member;
					MemberListViewItem item = new MemberListViewItem(pcMember, allPropertyNames);
					items.Add(item);
				}
				else if (member is MdConcMember)
				{
					MdConcMember concMember = (MdConcMember)member;
					MemberListViewItem item = new MemberListViewItem(concMember, allPropertyNames);
					items.Add(item);
				}
				else if (member is MdFreeMember)
				{
					MdFreeMember freeMember = (MdFreeMember)member;
					MemberListViewItem item = new MemberListViewItem(freeMember, allPropertyNames);
					items.Add(item);
				}
				else if (member is MdBlockMember)
				{
					MdBlockMember blockMember = (MdBlockMember)member;
					MemberListViewItem item = new MemberListViewItem(blockMember, allPropertyNames);
					items.Add(item);
				}
			}
			return items.ToArray();
		}

		/// <summary> ツリービューの設定を行う </summary>
		private void CreateTreeNodesOfTreeView(MdJobInfo jobInfo, MemberListViewItem[] plateListViewItems, TreeViewManager treeViewManager)
		{
			// Folder nodes are keyed by their full path from the job name, so every plate under
			// the same path shares one folder node; the root is keyed by the bare job name, and
			// that is where each upward walk stops.
			Dictionary<string, FolderTreeNode> folderPathTable = new Dictionary<string, FolderTreeNode>();
			treeViewManager.TreeView.BeginUpdate();
			RootTreeNode rootNode = new RootTreeNode(jobInfo.JobName);
			treeViewManager.TreeView.Nodes.Add(rootNode);
			folderPathTable.Add(jobInfo.JobName, rootNode);
			foreach (MemberListViewItem plateItem in plateListViewItems)
			{
				MdMemberBase plate = plateItem.Members[0];
				string posName = String.Empty;
				if (!treeViewManager.PropertyName.Equals(String.Empty))
				{
					// In a grouped tree, the item's value for that property becomes an extra
					// folder level under the root, and an empty value is filed under "設定なし".
					posName = plateItem.GetPropertyValue(treeViewManager.PropertyName);
					if (posName.Equals(String.Empty))
					{
						posName = "設定なし";
					}
				}
				string rootFolderName = jobInfo.JobName;
				if (!posName.Equals(String.Empty))
				{
					// The tree path uses the separator of the member names, and GetFileName and
					// GetDirectoryName split on that same character. A separator inside a member
					// name therefore adds folder levels.
					rootFolderName = jobInfo.JobName + memberNameSeparator + posName;
				}
				string filePath = rootFolderName + memberNameSeparator + plate.FullName;
				// A grouped item is placed by its shared ConnectFullName rather than by the first
				// member's own FullName.
				if (plateItem.Members.Length > 1)
				{
					MdMember member = (MdMember)plate;
					filePath = rootFolderName + memberNameSeparator + member.ConnectFullName;
				}
				string folderPath = GetDirectoryName(filePath);
				PlateTreeNode plateNode = new PlateTreeNode(plateItem);
				FolderTreeNode folderNode = null;
				// Walks up the path, creating missing folders and linking each new folder under
				// its parent until it reaches a folder that already exists. For example, the job J
				// with the name G1\W1\P1 creates W1 holding P1, then G1 holding W1, and stops at
				// the root J; a later G1\W1\P2 finds W1 and stops at once.
				while (true)
				{
					FolderTreeNode node = null;
					bool needAdd = true;
					if (folderPathTable.ContainsKey(folderPath))
					{
						node = folderPathTable[folderPath];
						needAdd = false;
					}
					else
					{
						FolderListViewItem folderListItem = new FolderListViewItem(GetFileName(folderPath));
						node = new FolderTreeNode(folderListItem);
						folderPathTable.Add(folderPath, node);
					}
					if (folderNode != null)
					{
						// Folder children go before the first plate child, and otherwise at the
						// end, so folders stay above plates in each folder.
						if (node.Nodes.Count.Equals(0))
						{
							node.Nodes.Add(folderNode);
						}
						else
						{
							for (int index = 0; index < node.Nodes.Count; index++)
							{
								TreeNode childNode = node.Nodes[index];
								if (childNode is PlateTreeNode)
								{
									node.Nodes.Insert(index, folderNode);
									break;
								}
								else if (index.Equals(node.Nodes.Count - 1))
								{
									node.Nodes.Add(folderNode);
									break;
								}
							}
						}
					}
					else
					{
						// Only the first step of the walk adds the plate; every later step links
						// the folder from the step before.
						node.Nodes.Add(plateNode);
					}
					if (!needAdd)
					{
						break;
					}
					folderNode = node;
					folderPath = GetDirectoryName(folderPath);
				}
			}
			// Only the first level under the root is shown open when the tree is first displayed.
			rootNode.Expand();
			treeViewManager.TreeView.EndUpdate();
		}

		/// <summary> 現在アクティブなツリービューを取得する </summary>
		private TreeView GetActiveTreeView()
		{
			// Relies on the combo holding a selected TreeViewManager, which SetInputDataToWindow
			// sets to index 0.
			TreeViewManager manager = (TreeViewManager)comboTreeType.SelectedItem;
			return manager.TreeView;
		}

		/// <summary> ファイルパスからフォルダ名・ファイル名を取得する </summary>
		private static string GetFileName(string filePath)
		{
			// Returns the last segment: J\G1\W1 gives W1, and a name with no separator comes back
			// whole.
			string[] names = filePath.Split(memberNameSeparator);
			return names[names.Length - 1];
		}

		/// <summary> ファイルパスからディレクトリ位置を取得する </summary>
		private static string GetDirectoryName(string filePath)
		{
			// Joins all segments but the last: J\G1\W1\P1 gives J\G1\W1, and a single segment such
			// as J gives an empty string.
			string[] names = filePath.Split(memberNameSeparator);
			StringBuilder builder = new StringBuilder();
			for (int index = 0; index < names.Length - 1; index++)
			{
				if (!index.Equals(0))
				{
					builder.Append(memberNameSeparator);
				}
				builder.Append(names[index]);
			}
			return builder.ToString();
		}

		#region CLASS: ツリービュー作成管理クラス
		/// <summary> ツリービュー作成管理クラス </summary>
		private class TreeViewManager
		{
			/// <summary>
			/// Pairs one grouping property with its own TreeView; the combo shows these objects, so
			/// ToString is the text the user sees.
			/// </summary>
			private string propertyName;
			private TreeView treeView;
			/// <summary> インスタンスを初期化する </summary>
			public TreeViewManager(string propertyName, ImageList imageList)
			{
				if (propertyName == null)
				{
					// A null name is treated like the empty name, which is the standard tree.
					this.propertyName = String.Empty;
				}
				else
				{
					this.propertyName = propertyName;
				}
				treeView = new TreeView();
				// Keeps the selected node highlighted while focus is in the list, so the user can
				// see which node the list shows.
				treeView.HideSelection = false;
				treeView.Dock = DockStyle.Fill;
				treeView.ImageList = imageList;
			}

			/// <summary> 部材プレート区分を取得する </summary>
			public string PropertyName
			{
				get { return propertyName; }
			}

			/// <summary> 文字列に変換する </summary>
			public override string ToString()
			{
				// The standard tree is shown as "標準"; a grouped tree is shown as its property name
				// followed by "別".
				if (propertyName.Equals(String.Empty))
				{
					return "標準";
				}
				else
				{
					return propertyName + "別";
				}
			}

			/// <summary> ツリービューオブジェクトを取得する </summary>
			public TreeView TreeView
			{
				get { return treeView; }
			}
		}
		#endregion

		#region CLASS: 位置種別リストビューアイテムクラス
		/// <summary> 位置種別リストビューアイテムクラス </summary>
		private abstract class PositionListViewItem : ListViewItem
		{
			/// <summary>
			/// The tree nodes that show this item: one folder node for a folder item, or one plate
			/// node per tree for a plate item.
			/// </summary>
			private List<PositionTreeNode> posTreeNodeList;

			/// <summary> Onアイコンインデックスを取得する </summary>
			public abstract int GetOnImageIndex();

			/// <summary> Offアイコンインデックスを取得する </summary>
			public abstract int GetOffImageIndex();

			/// <summary> OnOffアイコンインデックスを取得する </summary>
			public abstract int GetOnOffImageIndex();

			/// <summary> インスタンスを初期化する </summary>
			public PositionListViewItem(string posName):base(posName)
			{
				// Every item starts On; this calls the subclass override from the base
				// constructor, which works because the overrides return constants without reading
				// fields.
				ImageIndex = GetOnImageIndex();
				posTreeNodeList = new List<PositionTreeNode>();
			}

			/// <summary> 位置種別ノード群を取得する </summary>
			public PositionTreeNode[] PositionTreeNodes
			{
				// Returns a new array, so callers cannot change the registered node list.
				get { return posTreeNodeList.ToArray(); }
			}

			/// <summary> 位置種別ノードを追加する </summary>
			public void AddPositionTreeNode(PositionTreeNode posNode)
			{
				// Accepts only nodes that point back to this item, and each node only once, so
				// SetOutputType never updates the same node twice.
				if (posNode != null && posNode.PositionListViewItem != null)
				{
					if (posNode.PositionListViewItem.Equals(this))
					{
						if (!this.posTreeNodeList.Contains(posNode))
						{
							this.posTreeNodeList.Add(posNode);
						}
					}
				}
			}

			/// <summary> 出力設定種別を設定する </summary>
			public void SetOutputType(OutputType outputType)
			{
				// Acts only when the icon actually changes; that check ends the loop in which this
				// item updates its nodes and each node updates this item back. Any other
				// OutputType value changes nothing.
				int onImageIndex = GetOnImageIndex();
				int offImageIndex = GetOffImageIndex();
				bool isUpdate = false;
				if (outputType.Equals(OutputType.On))
				{
					if (!ImageIndex.Equals(onImageIndex))
					{
						ImageIndex = onImageIndex;
						isUpdate = true;
					}
				}
				else if (outputType.Equals(OutputType.Off))
				{
					if (!ImageIndex.Equals(offImageIndex))
					{
						ImageIndex = offImageIndex;
						isUpdate = true;
					}
				}
				if (isUpdate)
				{
					foreach (PositionTreeNode treeNode in posTreeNodeList)
					{
						treeNode.SetOutputType(outputType);
					}
				}
			}
		}
		#endregion

		#region CLASS: 部材リストビューアイテムクラス
		/// <summary> 部材リストビューアイテムクラス </summary>
		private class MemberListViewItem : PositionListViewItem
		{
			/// <summary>
			/// All members this row stands for; a grouped row holds two or more MdMember objects,
			/// and any other row holds one member.
			/// </summary>
			private MdMemberBase[] members;
			/// <summary>
			/// Property name to display value, filled for every name in allPropertyNames, so a
			/// lookup of a known column always finds a value.
			/// </summary>
			private Dictionary<string, string> propertyTable;

			/// <summary> インスタンスを初期化する </summary>
			public MemberListViewItem(MdMember[] members, string[] allPropertyNames)
				: base(GetFileName(GetFullName(members)))
			{
				this.members = new MdMemberBase[members.Length];
				for (int index = 0; index < members.Length; index++)
				{
					this.members[index] = members[index];
				}
				this.propertyTable = new Dictionary<string, string>();
				{
					//プロパティ名重複削除　＆　プロパティ値結合
					Dictionary<string, List<string>> propertyValuesTable = new Dictionary<string, List<string>>();
					// Values are gathered by property name across all the members, keeping each
					// distinct value once in the order first seen.
					foreach (MdMember member in members)
					{
						foreach (MdProperty property in member.Properties)
						{
							List<string> valueList = null;
							if (propertyValuesTable.ContainsKey(property.Name))
							{
								valueList = propertyValuesTable[property.Name];
							}
							else
							{
								valueList = new List<string>();
								propertyValuesTable.Add(property.Name, valueList);
							}
							if (!valueList.Contains(property.Value))
							{
								valueList.Add(property.Value);
							}
						}
					}

					// The distinct values are joined with "_"; for example, members with SS400,
					// SM490 and SS400 give SS400_SM490, and a property no member has gives an
					// empty string.
					foreach (string propertyName in allPropertyNames)
					{
						string values = String.Empty;
						if (propertyValuesTable.ContainsKey(propertyName))
						{
							List<string> valueList = propertyValuesTable[propertyName];
							StringBuilder builder = new StringBuilder();
							for (int index = 0; index < valueList.Count; index++)
							{
								if (!index.Equals(0))
								{
									builder.Append("_");
								}
								builder.Append(valueList[index]);
							}
							values = builder.ToString();
						}
						propertyTable.Add(propertyName, values);
						SubItems.Add(values);
					}
				}
			}

			/// <summary> インスタンスを初期化する </summary>
			public MemberListViewItem(MdPipeMember member, string[] allPropertyNames)
				: base(GetFileName(member.FullName))
			{
				// Same build as the grouped constructor, for one pipe member: duplicate values of
				// a property are joined with "_", and missing properties give empty strings.
				this.members = new MdMemberBase[] { member };
				this.propertyTable = new Dictionary<string, string>();
				{//基本プロパティ
					//プロパティ名重複削除　＆　プロパティ値結合
					Dictionary<string, List<string>> propertyValuesTable = new Dictionary<string, List<string>>();

					foreach (MdProperty property in member.Properties)
					{
						List<string> valueList = null;
						if (propertyValuesTable.ContainsKey(property.Name))
						{
							valueList = propertyValuesTable[property.Name];
						}
						else
						{
							valueList = new List<string>();
							propertyValuesTable.Add(property.Name, valueList);
						}
						if (!valueList.Contains(property.Value))
						{
							valueList.Add(property.Value);
						}
					}
					foreach (string propertyName in allPropertyNames)
					{
						string values = String.Empty;
						if (propertyValuesTable.ContainsKey(propertyName))
						{
							List<string> valueList = propertyValuesTable[propertyName];
							StringBuilder builder = new StringBuilder();
							for (int index = 0; index < valueList.Count; index++)
							{
								if (!index.Equals(0))
								{
									builder.Append("_");
								}
								builder.Append(valueList[index]);
							}
							values = builder.ToString();
						}
						propertyTable.Add(propertyName, values);
						SubItems.Add(values);
					}
				}
			}

			/// <summary> インスタンスを初期化する </summary>
			public MemberListViewItem(MdBarMember member, string[] allPropertyNames)
				: base(GetFileName(member.FullName))
			{
				// Same build as the pipe constructor, for one bar member.
				this.members = new MdMemberBase[] { member };
				this.propertyTable = new Dictionary<string, string>();
				{//基本プロパティ
					//プロパティ名重複削除　＆　プロパティ値結合
					Dictionary<string, List<string>> propertyValuesTable = new Dictionary<string, List<string>>();

					foreach (MdProperty property in member.Properties)
					{
						List<string> valueList = null;
						if (propertyValuesTable.ContainsKey(property.Name))
						{
							valueList = propertyValuesTable[property.Name];
						}
						else
						{
							valueList = new List<string>();
							propertyValuesTable.Add(property.Name, valueList);
						}
						if (!valueList.Contains(property.Value))
						{
							valueList.Add(property.Value);
						}
					}
					foreach (string propertyName in allPropertyNames)
					{
						string values = String.Empty;
						if (propertyValuesTable.ContainsKey(propertyName))
						{
							List<string> valueList = propertyValuesTable[propertyName];
							StringBuilder builder = new StringBuilder();
							for (int index = 0; index < valueList.Count; index++)
							{
								if (!index.Equals(0))
								{
									builder.Append("_");
								}
								builder.Append(valueList[index]);
							}
							values = builder.ToString();
						}
						propertyTable.Add(propertyName, values);
						SubItems.Add(values);
					}
				}
			}

			/// <summary> インスタンスを初期化する </summary>
			public MemberListViewItem(MdPcMember member, string[] allPropertyNames)
				: base(GetFileName(member.FullName))
			{
				// Same build as the pipe constructor, for one member of MdPcMember.
				this.members = new MdMemberBase[] { member };
				this.propertyTable = new Dictionary<string, string>();
				{//基本プロパティ
					//プロパティ名重複削除　＆　プロパティ値結合
					Dictionary<string, List<string>> propertyValuesTable = new Dictionary<string, List<string>>();

					foreach (MdProperty property in member.Properties)
					{
						List<string> valueList = null;
						if (propertyValuesTable.ContainsKey(property.Name))
						{
							valueList = propertyValuesTable[property.Name];
						}
						else
						{
							valueList = new List<string>();
							propertyValuesTable.Add(property.Name, valueList);
						}
						if (!valueList.Contains(property.Value))
						{
							valueList.Add(property.Value);
						}
					}
					foreach (string propertyName in allPropertyNames)
					{
						string values = String.Empty;
						if (propertyValuesTable.ContainsKey(propertyName))
						{
							List<string> valueList = propertyValuesTable[propertyName];
							StringBuilder builder = new StringBuilder();
							for (int index = 0; index < valueList.Count; index++)
							{
								if (!index.Equals(0))
								{
									builder.Append("_");
								}
								builder.Append(valueList[index]);
							}
							values = builder.ToString();
						}
						propertyTable.Add(propertyName, values);
						SubItems.Add(values);
					}
				}
			}

			/// <summary> インスタンスを初期化する </summary>
			public MemberListViewItem(MdConcMember member, string[] allPropertyNames)
				: base(GetFileName(member.FullName))
			{
				// Same build as the pipe constructor, for one member of MdConcMember.
				this.members = new MdMemberBase[] { member };
				this.propertyTable = new Dictionary<string, string>();
				{//基本プロパティ
					//プロパティ名重複削除　＆　プロパティ値結合
					Dictionary<string, List<string>> propertyValuesTable = new Dictionary<string, List<string>>();

					foreach (MdProperty property in member.Properties)
					{
						List<string> valueList = null;
						if (propertyValuesTable.ContainsKey(property.Name))
						{
							valueList = propertyValuesTable[property.Name];
						}
						else
						{
							valueList = new List<string>();
							propertyValuesTable.Add(property.Name, valueList);
						}
						if (!valueList.Contains(property.Value))
						{
							valueList.Add(property.Value);
						}
					}
					foreach (string propertyName in allPropertyNames)
					{
						string values = String.Empty;
						if (propertyValuesTable.ContainsKey(propertyName))
						{
							List<string> valueList = propertyValuesTable[propertyName];
							StringBuilder builder = new StringBuilder();
							for (int index = 0; index < valueList.Count; index++)
							{
								if (!index.Equals(0))
								{
									builder.Append("_");
								}
								builder.Append(valueList[index]);
							}
							values = builder.ToString();
						}
						propertyTable.Add(propertyName, values);
						SubItems.Add(values);
					}
				}
			}

			/// <summary> インスタンスを初期化する </summary>
			public MemberListViewItem(MdFreeMember member, string[] allPropertyNames)
				: base(GetFileName(member.FullName))
			{
				// Same build as the pipe constructor, for one member of MdFreeMember.
				this.members = new MdMemberBase[] { member };
				this.propertyTable = new Dictionary<string, string>();
				{//基本プロパティ
					//プロパティ名重複削除　＆　プロパティ値結合
					Dictionary<string, List<string>> propertyValuesTable = new Dictionary<string, List<string>>();

					foreach (MdProperty property in member.Properties)
					{
						List<string> valueList = null;
						if (propertyValuesTable.ContainsKey(property.Name))
						{
							valueList = propertyValuesTable[property.Name];
						}
						else
						{
							valueList = new List<string>();
							propertyValuesTable.Add(property.Name, valueList);
						}
						if (!valueList.Contains(property.Value))
						{
							valueList.Add(property.Value);
						}
					}
					foreach (string propertyName in allPropertyNames)
					{
						string values = String.Empty;
						if (propertyValuesTable.ContainsKey(propertyName))
						{
							List<string> valueList = propertyValuesTable[propertyName];
							StringBuilder builder = new StringBuilder();
							for (int index = 0; index < valueList.Count; index++)
							{
								if (!index.Equals(0))
								{
									builder.Append("_");
								}
								builder.Append(valueList[index]);
							}
							values = builder.ToString();
						}
						propertyTable.Add(propertyName, values);
						SubItems.Add(values);
					}
				}
			}

			/// <summary> インスタンスを初期化する </summary>
			public MemberListViewItem(MdBlockMember member, string[] allPropertyNames)
				: base(GetFileName(member.FullName))
			{
				// Same build as the pipe constructor, for one block member.
				this.members = new MdMemberBase[] { member };
				this.propertyTable = new Dictionary<string, string>();
				{//基本プロパティ
					//プロパティ名重複削除　＆　プロパティ値結合
					Dictionary<string, List<string>> propertyValuesTable = new Dictionary<string, List<string>>();

					foreach (MdProperty property in member.Properties)
					{
						List<string> valueList = null;
						if (propertyValuesTable.ContainsKey(property.Name))
						{
							valueList = propertyValuesTable[property.Name];
						}
						else
						{
							valueList = new List<string>();
							propertyValuesTable.Add(property.Name, valueList);
						}
						if (!valueList.Contains(property.Value))
						{
							valueList.Add(property.Value);
						}
					}
					foreach (string propertyName in allPropertyNames)
					{
						string values = String.Empty;
						if (propertyValuesTable.ContainsKey(propertyName))
						{
							List<string> valueList = propertyValuesTable[propertyName];
							StringBuilder builder = new StringBuilder();
							for (int index = 0; index < valueList.Count; index++)
							{
								if (!index.Equals(0))
								{
									builder.Append("_");
								}
								builder.Append(valueList[index]);
							}
							values = builder.ToString();
						}
						propertyTable.Add(propertyName, values);
						SubItems.Add(values);
					}
				}
			}

			/// <summary> 含んでいる部材配列を取得する </summary>
			public MdMemberBase[] Members
			{
				// Returns the stored array itself; CreateTreeNodesOfTreeView reads index 0, and
				// UpdateInputDataFromWindow reads every entry.
				get { return this.members; }
			}

			/// <summary> プロパティ値を取得する </summary>
			public string GetPropertyValue(string propertyName)
			{
				// An unknown property name gives an empty string, which CreateTreeNodesOfTreeView
				// files under "設定なし".
				string value = String.Empty;
				if (this.propertyTable.ContainsKey(propertyName))
				{
					value = this.propertyTable[propertyName];
				}
				return value;
			}

			/// <summary> Onアイコンインデックスを取得する </summary>
			public override int GetOnImageIndex()
			{
				return plateOnImageIndex;
			}

			/// <summary> Offアイコンインデックスを取得する </summary>
			public override int GetOffImageIndex()
			{
				return plateOffImageIndex;
			}

			/// <summary> OnOffアイコンインデックスを取得する </summary>
			public override int GetOnOffImageIndex()
			{
				// Plates have no mixed icon, so this returns the On index and a plate is only ever
				// On or Off.
				return plateOnImageIndex;
			}

			/// <summary> フルパスを取得する </summary>
			private static string GetFullName(MdMember[] members)
			{
				// Every member of a group shares the same ConnectFullName, so the first member's
				// value names the whole group.
				if (members.Length.Equals(1))
				{
					return members[0].FullName;
				}
				else
				{
					return members[0].ConnectFullName;
				}
			}
		}
		#endregion

		#region CLASS: フォルダリストビューアイテムクラス
		/// <summary> フォルダリストビューアイテムクラス </summary>
		private class FolderListViewItem : PositionListViewItem
		{
			/// <summary> インスタンスを初期化する </summary>
			public FolderListViewItem(string folderName)
				: base(folderName)
			{

			}

			/// <summary> Onアイコンインデックスを取得する </summary>
			public override int GetOnImageIndex()
			{
				// Folder items share the three folder icons with their folder nodes, so a folder's
				// list row and tree node always show the same state.
				return folderOnImageIndex;
			}

			/// <summary> Offアイコンインデックスを取得する </summary>
			public override int GetOffImageIndex()
			{
				return folderOffImageIndex;
			}

			/// <summary> OnOffアイコンインデックスを取得する </summary>
			public override int GetOnOffImageIndex()
			{
				return folderOnOffImageIndex;
			}
		}
		#endregion

		#region CLASS: 位置種別ツリーノードクラス
		/// <summary> 位置種別ツリーノードクラス </summary>
		private abstract class PositionTreeNode : TreeNode
		{
			/// <summary>
			/// The list item this node mirrors; it is null only for the root node, which has no
			/// list row.
			/// </summary>
			private PositionListViewItem posListViewItem;

			/// <summary> Onアイコンインデックスを取得する </summary>
			public abstract int GetOnImageIndex();

			/// <summary> Offアイコンインデックスを取得する </summary>
			public abstract int GetOffImageIndex();

			/// <summary> OnOffアイコンインデックスを取得する </summary>
			public abstract int GetOnOffImageIndex();

			/// <summary> インスタンスを初期化する </summary>
			public PositionTreeNode(PositionListViewItem posListViewItem)
				: base(posListViewItem.Text)
			{
				// Starts On like its list item and registers itself so that later changes to the
				// item reach this node.
				ImageIndex = GetOnImageIndex();
				SelectedImageIndex = ImageIndex;
				this.posListViewItem = posListViewItem;
				posListViewItem.AddPositionTreeNode(this);
			}

			/// <summary> インスタンスを初期化する </summary>
			public PositionTreeNode(string posName)
				: base(posName)
			{
				// Used only by RootTreeNode, which starts On with no linked list item.
				ImageIndex = GetOnImageIndex();
				SelectedImageIndex = ImageIndex;
				posListViewItem = null;
			}

			/// <summary> 位置種別リストビューアイテムを取得する </summary>
			public PositionListViewItem PositionListViewItem
			{
				get { return posListViewItem; }
			}

			/// <summary> 親が再更新するかを考慮して出力設定種別を設定する </summary>
			public void SetOutputType(OutputType outputType)
			{
				// This is the entry point used by the menus and by list items; it always asks the
				// parent to recompute its mixed state.
				SetOutputType(outputType, true);
			}

			/// <summary> 出力設定種別を設定する </summary>
			private void SetOutputType(OutputType outputType, bool isParentRefresh)
			{
				// The early return when the icon is already in the requested state is what stops
				// the node and its list item from updating each other endlessly.
				int onImageIndex = GetOnImageIndex();
				int offImageIndex = GetOffImageIndex();
				bool isUpdate = false;
				if (outputType.Equals(OutputType.On))
				{
					if (!ImageIndex.Equals(onImageIndex))
					{
						ImageIndex = onImageIndex;
						SelectedImageIndex = onImageIndex;
						isUpdate = true;
					}
				}
				else if (outputType.Equals(OutputType.Off))
				{
					if (!ImageIndex.Equals(offImageIndex))
					{
						ImageIndex = offImageIndex;
						SelectedImageIndex = offImageIndex;
						isUpdate = true;
					}
				}
				if (isUpdate)
				{
					if (posListViewItem != null)
					{
						// For a plate, the item then updates its nodes in the other trees, and
						// each of those refreshes its own parent, so all groupings agree.
						posListViewItem.SetOutputType(outputType);
					}
					foreach (PositionTreeNode treeNode in Nodes)
					{
						// Children pass false because this node already holds the new state;
						// letting each child refresh it would only repeat work.
						treeNode.SetOutputType(outputType, false);
					}
					// The root's Parent is null; every other parent is a folder or root node, so
					// the cast holds.
					PositionTreeNode parentTreeNode = (PositionTreeNode)Parent;
					if (parentTreeNode != null)
					{
						if (isParentRefresh)
						{
							parentTreeNode.RefreshImage();
						}
					}
				}
			}

			/// <summary> 画像を親に考慮して再設定する </summary>
			private void RefreshImage()
			{
				// Scans the children for On and Off; a mixed child counts as both, and the scan
				// stops once both are found.
				bool hasOnPos = false;
				bool hasOffPos = false;
				foreach (PositionTreeNode node in Nodes)
				{
					int onImageIndex = node.GetOnImageIndex();
					int offImageIndex = node.GetOffImageIndex();
					int onOffImageIndex = node.GetOnOffImageIndex();
					int imageIndex = node.ImageIndex;
					if (imageIndex.Equals(onImageIndex))
					{
						hasOnPos = true;
					}
					else if (imageIndex.Equals(offImageIndex))
					{
						hasOffPos = true;
					}
					else if (imageIndex.Equals(onOffImageIndex))
					{
						hasOnPos = true;
						hasOffPos = true;
					}
					if (hasOnPos)
					{
						if (hasOffPos)
						{
							break;
						}
					}
				}
				bool isUpdate = false;
				{
					int onImageIndex = GetOnImageIndex();
					int offImageIndex = GetOffImageIndex();
					int onOffImageIndex = GetOnOffImageIndex();

					// The update is On to mixed when the children are mixed, and On to Off when
					// they are all Off; a node with no children sets neither flag and keeps its
					// icon.
					if (ImageIndex.Equals(onImageIndex))
					{
						if (hasOnPos && hasOffPos != false)
						{
							ImageIndex = onOffImageIndex;
							SelectedImageIndex = onOffImageIndex;
							// The list row's icon is set directly instead of through
							// SetOutputType, so the children are not forced to the new state.
							PositionListViewItem listItem = this.PositionListViewItem;
							if (listItem != null)
							{
								listItem.ImageIndex = listItem.GetOnOffImageIndex();
							}
							isUpdate = true;
						}
						else if (hasOffPos)
						{
							ImageIndex = offImageIndex;
							SelectedImageIndex = offImageIndex;
							PositionListViewItem listItem = this.PositionListViewItem;
							if (listItem != null)
							{
								listItem.ImageIndex = listItem.GetOffImageIndex();
							}
							isUpdate = true;
						}
					}
					else if (ImageIndex.Equals(offImageIndex))
					{
						// From Off: mixed children give the mixed icon, and children that are all
						// On give On.
						if (hasOnPos && hasOffPos != false)
						{
							ImageIndex = onOffImageIndex;
							SelectedImageIndex = onOffImageIndex;
							PositionListViewItem listItem = this.PositionListViewItem;
							if (listItem != null)
							{
								listItem.ImageIndex = listItem.GetOnOffImageIndex();
							}
							isUpdate = true;
						}
						else if (hasOnPos)
						{
							ImageIndex = onImageIndex;
							SelectedImageIndex = onImageIndex;
							PositionListViewItem listItem = this.PositionListViewItem;
							if (listItem != null)
							{
								listItem.ImageIndex = listItem.GetOnImageIndex();
							}
							isUpdate = true;
						}
					}
					else if (ImageIndex.Equals(onOffImageIndex))
					{
						// From mixed: all-On children give On, and all-Off children give Off. For
						// example, a folder mixed by P2 Off returns to On once P2 is switched
						// back.
						if (hasOnPos && hasOffPos == false)
						{
							ImageIndex = onImageIndex;
							SelectedImageIndex = onImageIndex;
							PositionListViewItem listItem = this.PositionListViewItem;
							if (listItem != null)
							{
								listItem.ImageIndex = listItem.GetOnImageIndex();
							}
							isUpdate = true;
						}
						else if (hasOnPos == false && hasOffPos)
						{
							ImageIndex = offImageIndex;
							SelectedImageIndex = offImageIndex;
							PositionListViewItem listItem = this.PositionListViewItem;
							if (listItem != null)
							{
								listItem.ImageIndex = listItem.GetOffImageIndex();
							}
							isUpdate = true;
						}
					}
					// Only a real change is passed upward; for example, W1 turning mixed makes its
					// parent G1 rescan, and the walk ends at the root or at the first ancestor
					// that does not change.
					if (isUpdate)
					{
						PositionTreeNode parentTreeNode = (PositionTreeNode)Parent;
						if (parentTreeNode != null)
						{
							parentTreeNode.RefreshImage();
						}
					}
				}
			}
		}
		#endregion

		#region CLASS: 部材プレートツリーノードクラス
		/// <summary> 部材プレートツリーノードクラス </summary>
		private class PlateTreeNode : PositionTreeNode
		{
			/// <summary> インスタンスを初期化する </summary>
			public PlateTreeNode(MemberListViewItem plateItem)
				: base(plateItem)
			{
			}

			/// <summary> Onアイコンインデックスを取得する </summary>
			public override int GetOnImageIndex()
			{
				// Plate nodes use the same plate icons as their list item, so the two can be
				// compared by index.
				return plateOnImageIndex;
			}

			/// <summary> Offアイコンインデックスを取得する </summary>
			public override int GetOffImageIndex()
			{
				return plateOffImageIndex;
			}

			/// <summary> OnOffアイコンインデックスを取得する </summary>
			public override int GetOnOffImageIndex()
			{
				return plateOnImageIndex;
			}
		}
		#endregion

		#region CLASS: フォルダツリーノードクラス
		/// <summary> フォルダツリーノードクラス </summary>
		private class FolderTreeNode : PositionTreeNode
		{
			/// <summary> インスタンスを初期化する </summary>
			public FolderTreeNode(FolderListViewItem folderItem)
				: base(folderItem)
			{
			}

			/// <summary> インスタンスを初期化する </summary>
			protected FolderTreeNode(string posName)
				: base(posName)
			{
			}

			/// <summary> Onアイコンインデックスを取得する </summary>
			public override int GetOnImageIndex()
			{
				// Folder nodes use the same folder icons as FolderListViewItem, so the mixed state
				// shown in the tree matches the list row.
				return folderOnImageIndex;
			}

			/// <summary> Offアイコンインデックスを取得する </summary>
			public override int GetOffImageIndex()
			{
				return folderOffImageIndex;
			}

			/// <summary> OnOffアイコンインデックスを取得する </summary>
			public override int GetOnOffImageIndex()
			{
				return folderOnOffImageIndex;
			}
		}
		#endregion

		#region CLASS: ルートツリーノードクラス
		/// <summary> ルートツリーノードクラス </summary>
		private class RootTreeNode : FolderTreeNode
		{
			/// <summary> インスタンスを初期化する </summary>
			public RootTreeNode(string posName)
				: base(posName)
			{
			}

			/// <summary> Onアイコンインデックスを取得する </summary>
			public override int GetOnImageIndex()
			{
				// The root has its own three icons and no list item, so RefreshImage changes only
				// its tree icon.
				return rootOnImageIndex;
			}

			/// <summary> Offアイコンインデックスを取得する </summary>
			public override int GetOffImageIndex()
			{
				return rootOffImageIndex;
			}

			/// <summary> OnOffアイコンインデックスを取得する </summary>
			public override int GetOnOffImageIndex()
			{
				return rootOnOffImageIndex;
			}
		}
		#endregion

		#region ENUM: 出力設定種別列挙体
		/// <summary> 出力設定種別列挙体 </summary>
		private enum OutputType : byte
		{
			/// <summary>On状態</summary>
			On = 1,

			/// <summary>Off状態</summary>
			Off = 2
		}
		#endregion
	}
}
