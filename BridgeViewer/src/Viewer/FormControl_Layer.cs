/*
 * Static controller for the layer window: it keeps the one Form_Layer instance in sx_clForm, and
 * most entry points return early while that is unset. It builds one of three trees (structure,
 * property or hit), chosen by comboBox_Type and recorded as the main tree type in Apli_TreeView,
 * which every later lookup reads back to find the active tree view. It turns the selected nodes
 * into path strings for Apli_SerchTable, the memo pane and the 3D view. It also recolours node
 * icons for show/clear state, and runs a wildcard keyword search whose hits are kept in
 * sx_clSerchNodeList so F3 can step through them.
 */
using Bridge_Library;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;
using VenusViewer;
namespace Viewer {
	/// <summary>
	/// Every member is static, so the whole program shares one layer form; SetForm must run before
	/// the other methods can do any work.
	/// </summary>
	internal class FormControl_Layer {
		/// <summary>
		/// Last non-empty keyword typed into the search dialog; it pre-fills the dialog on the next
		/// search and is reset to empty by Form_Init.
		/// </summary>
		private static string sx_sKeyWord;
		public static Form_Layer sx_clForm = null;
		public static void SetForm( Form_Layer clForm ) { sx_clForm = clForm; }
		public static Form_Layer GetForm() { return sx_clForm; }
		/// <summary>
		/// A hidden form is shown modeless with the main frame's form as owner; an already visible
		/// one only receives focus.
		/// </summary>
		public static void Show() {
			if( sx_clForm == null ) return;

			if( !sx_clForm.Visible ) { sx_clForm.Show( FormControl_MainFrame.GetForm() ); } else { sx_clForm.Focus(); }
		}
		public static void Init() { if( sx_clForm == null ) return; }
		/// <summary>
		/// Removes one type entry from comboBox_Type by its text, plus four context menu items, so
		/// the matching features cannot be reached; each removal is by reference or text rather
		/// than by index.
		/// </summary>
		public static void InitMenuBeCIM() {
			{
				{
					if( sx_clForm == null ) return;
					sx_clForm.comboBox_Type.Items.Remove( "干渉ツ\u30EAー" );
					sx_clForm.contextMenuStrip1.Items.Remove( sx_clForm.Popup_Weight );
					sx_clForm.contextMenuStrip1.Items.Remove( sx_clForm.toolStripSeparator4 );
					sx_clForm.contextMenuStrip1.Items.Remove( sx_clForm.Popup_Copy );
					sx_clForm.contextMenuStrip1.Items.Remove( sx_clForm.toolStripSeparator5 );
				}
			}
		}
		public static void Hide() {

			if( sx_clForm == null ) return;
			if( sx_clForm.Visible ) { sx_clForm.Hide(); }
		}

		public static void ModStyling( Color tColor1, Color tColor2 ) {

			if( sx_clForm == null ) return;
			sx_clForm.panel1.BackColor = tColor1;
			sx_clForm.panel5.BackColor = tColor2;
		}

		/// <summary>
		/// Passes the hit tree view to FormControl_Hit; there is no null check here, so SetForm
		/// must already have been called.
		/// </summary>
		public static void Initialize() { FormControl_Hit.SetTreeView1( sx_clForm.treeView_Hit ); }

		public static void FormShow() {
		}
		/// <summary>
		/// Rebuilds the sub-type combo from the property list that Apli_Data.ParamControl returns
		/// for PROPERTY. Each entry has the form "name=value", and only the name is kept, once. For
		/// example, "Material=SS400" and "Material=SM490" produce a single "Material" item. Entries
		/// that do not split into exactly two parts are skipped. After that it rebuilds the tree
		/// and selects the first type, and the first sub-type if there is one.
		/// </summary>
		public static unsafe void Form_Init() {

			if( sx_clForm == null ) return;

			uint i;
			bool bExist;
			bool bCheckNo;
			string sWork = "";
			string sWorkSub;
			string[] sWorkSubList = null;
			VVL_TStringList clKindList = new VVL_TStringList();
			VVL_AnsiString sOutProjName = new VVL_AnsiString();
			VVL_AnsiString sOutCompName = new VVL_AnsiString();
			VVL_AnsiString sOutCode = new VVL_AnsiString();


			// Stored search hits are TreeNode references into the trees about to be rebuilt, so
			// they are dropped here.
			sx_clSerchNodeList.Clear();
			sx_clForm.comboBox_SubType.Items.Clear();
			// Stays disabled unless one of the listed property names equals the literal tested
			// further down.
			sx_clForm.Popup_Weight.Enabled = false;

			// The list is sorted before the loop because combo items are appended in loop order.
			Apli_Data.ParamControl( -1, (int)BL_PARAMCONTROL.PROPERTY, -1, null, null, null, clKindList, null ); clKindList.Sort();
			for( i = 0; i < clKindList.nCount; i++ ) {
				sWork = clKindList.Get( i );
				sWorkSubList = sWork.Split( '=' );
				if( sWorkSubList == null ) continue;
				if( sWorkSubList.Length == 2 ) {
					sWorkSub = sWorkSubList[0];
					bExist = false;
					bCheckNo = false;
					// Contains scans the whole collection on each pass, so bExist ends up true
					// exactly when the name is already present; on an empty combo the loop body
					// never runs.
					for( uint j = 0; j < sx_clForm.comboBox_SubType.Items.Count; j++ )
						if( sx_clForm.comboBox_SubType.Items.Contains( sWorkSub ) ) { bExist = true; }
					if( !bExist ) {
						// When sx_bDebug is set, names that appear in the no-show property list
						// are left out of the combo; otherwise every name is added.
						if( sx_bDebug ) { Form_CheckNoShowProperty( sWorkSub, out bCheckNo ); } else { bCheckNo = false; }
						if( bCheckNo == false ) {
							sx_clForm.comboBox_SubType.Items.Add( sWorkSub );
							if( sWorkSub == "重量" ) { sx_clForm.Popup_Weight.Enabled = true; }
						}
					}
				}
			}
			Apli_Data.GetData( sOutProjName, sOutCompName, sOutCode, null );

			// Rebuilds whichever tree type Apli_TreeView currently holds, before the type combo
			// index is forced back to 0.
			ResetTree();
			sx_clForm.comboBox_Type.SelectedIndex = 0;
			if( sx_clForm.comboBox_SubType.Items.Count > 0 ) { sx_clForm.comboBox_SubType.SelectedIndex = 0; }
			sx_sKeyWord = "";
		}

		/// <summary>
		/// Reads the no-show list as one comma-separated string and reports whether sItem matches
		/// any element, ignoring case; for example, "weight" matches an element "Weight". The first
		/// match returns at once.
		/// </summary>
		private static void Form_CheckNoShowProperty( string sItem, out bool bCheck ) {
			bCheck = false;

			VVL_AnsiString sNo = new VVL_AnsiString();
			string[] list = null;

			VVL_ReadData_XML_Bridge.GetNoShowPropertyData( sNo );
			list = sNo.sString.Split( ',' );
			for( int i = 0; i < list.Length; i++ ) {
				if( String.Compare( sItem, list[i], true ) == 0 ) {
					bCheck = true;
					return;
				}
			}
		}
		/// <summary>
		/// Maps type index 0, 1 and 2 to the structure, property and hit layers. The tab and the
		/// main tree type are set before ResetTree because Form_ResetTree selects its target tree
		/// from Apli_TreeView's main type. Only the property layer carries the sub-type text, and
		/// only it enables the sub-type combo. Any other index, including -1, returns with nothing
		/// changed.
		/// </summary>
		public static void LayerTree_Mod() {

			if( sx_clForm == null ) return;

			switch( sx_clForm.comboBox_Type.SelectedIndex ) {
				default:
				return;
				case 0:
				sx_clForm.tabControl1.SelectedIndex = 0;
				Apli_TreeView.SetMainTreeType( Apli_TreeView.TREE_TYPE.Struct );
				Apli_TreeView.SetMainSubText( "" );

				ResetTree();
				sx_clForm.comboBox_SubType.Enabled = false;
				FormControl_CopyModel.Control_Tab();
				break;
				case 1:
				sx_clForm.tabControl1.SelectedIndex = 1;
				Apli_TreeView.SetMainTreeType( Apli_TreeView.TREE_TYPE.Property );
				Apli_TreeView.SetMainSubText( sx_clForm.comboBox_SubType.Text );

				ResetTree();
				sx_clForm.comboBox_SubType.Enabled = true;
				FormControl_CopyModel.Control_Tab();
				break;
				case 2:
				sx_clForm.tabControl1.SelectedIndex = 2;
				Apli_TreeView.SetMainTreeType( Apli_TreeView.TREE_TYPE.Hit );
				Apli_TreeView.SetMainSubText( "" );

				ResetTree();
				sx_clForm.comboBox_SubType.Enabled = false;
				FormControl_CopyModel.Control_Tab();
				// Leaving the hit layer also switches the main frame's ribbon to the named tab.
				FormControl_MainFrame.SetActiveRibbonTab( "干渉表示" );
				break;
			}
		}
		/// <summary>
		/// Range-checks iIndex against the combo's item count and then only moves the selection; it
		/// does not call the parameterless overload itself.
		/// </summary>
		public static void LayerTree_Mod( int iIndex ) {

			if( sx_clForm == null ) return;
			if( iIndex < 0 ) return;
			if( iIndex >= sx_clForm.comboBox_Type.Items.Count ) return;
			sx_clForm.comboBox_Type.SelectedIndex = iIndex;
		}

		/// <summary>
		/// Re-reads the sub-type text into Apli_TreeView and rebuilds, which is how the property
		/// tree follows a new sub-type choice.
		/// </summary>
		public static void LayerTree_ModSub() {

			if( sx_clForm == null ) return;
			Apli_TreeView.SetMainSubText( sx_clForm.comboBox_SubType.Text );
			ResetTree();
		}
		public static void ComboBox1Change() { Form_ResetTree(); }
		public static void ComboBox2Change() { Form_ResetTree(); }
		public static void ResetTree() { Form_ResetTree(); }
		/// <summary>
		/// Rebuilds the active tree from scratch. An unknown tree type returns before the wait
		/// cursor is set. Every handled branch breaks rather than returns, so that EndUpdate and
		/// ResetCursor at the end always pair with SetCursor_Wait and BeginUpdate.
		/// </summary>
		public static void Form_ResetTree() {

			if( sx_clForm == null ) return;

			TreeNode pTopItem;
			TreeNode pAddItem;
			bool bExist;
			int i;
			uint j;
			string sPath;
			string sWork;
			string sWorkSub;
			string sWorkSubItem;
			string[] strList = null;
			VVL_LONGs clOutPaths = new VVL_LONGs();
			VVL_AnsiString sOutGrpEntyIdList = new VVL_AnsiString();
			VVL_TStringList clKindList = new VVL_TStringList();
			TreeView pTarget = null;
			string sProjName = "";
			VVL_AnsiString sOutProjName = new VVL_AnsiString();
			Apli_TreeView.TREE_TYPE eMainTreeType = Apli_TreeView.GetMainTreeType();

			switch( eMainTreeType ) {
				case Apli_TreeView.TREE_TYPE.Struct:
				pTarget = sx_clForm.treeView_Struct;
				break;
				case Apli_TreeView.TREE_TYPE.Property:
				pTarget = sx_clForm.treeView_Property;
				break;
				case Apli_TreeView.TREE_TYPE.Hit:
				pTarget = sx_clForm.treeView_Hit;
				break;
				default:
				return;
			}

			FormControl_MainFrame.SetCursor_Wait();

			pTarget.BeginUpdate();



			// Reads the same main tree type as the first switch; that one only chose pTarget for
			// BeginUpdate.
			switch( Apli_TreeView.GetMainTreeType() ) {
				case Apli_TreeView.TREE_TYPE.Struct:
				// Must run before sx_iPreLayerType is overwritten at the end of this method,
				// because it checks which layer was shown before.
				Form_ResetHitTreeforChangeLayer();

				pTarget = sx_clForm.treeView_Struct;
				pTarget.Nodes.Clear();
				//プロジェクト名を入れる

				Apli_Data.GetData( sOutProjName, null, null, null );
				sProjName = sOutProjName.sString;

				// The project name becomes the single root, with Tag -1 and image 5;
				// Apli_TreeView.ResetTree hangs the members under it.
				pTopItem = pTarget.Nodes.Add( sProjName );
				pTopItem.Tag = -1;
				pTopItem.ImageIndex = 5;
				pTopItem.SelectedImageIndex = 5;

				sOutGrpEntyIdList.sString = "";
				// GetAll returns 0 on success; on any other result the tree keeps only the root
				// node, unexpanded and unselected.
				i = Apli_SerchTable.GetAll( sOutGrpEntyIdList, clOutPaths );
				if( i == 0 ) {
					Apli_TreeView.ResetTree( Apli_TreeView.TREE_TYPE.Struct, pTopItem, "", ref clOutPaths );
					pTopItem.Expand();
					pTarget.SelectedNode = pTopItem;

				}
				break;
				case Apli_TreeView.TREE_TYPE.Property:
				Form_ResetHitTreeforChangeLayer();

				pTarget = sx_clForm.treeView_Property;
				pTarget.Nodes.Clear();
				// In the property layer the root is titled with the chosen sub-type, and each
				// distinct value of that property becomes a child with image 6.
				sProjName = Apli_TreeView.GetMainSubText();
				pTopItem = pTarget.Nodes.Add( sProjName );
				pTopItem.Tag = -1;
				pTopItem.ImageIndex = 5;
				pTopItem.SelectedImageIndex = 5;

				sOutGrpEntyIdList.sString = "";
				i = Apli_SerchTable.GetAll( sOutGrpEntyIdList, clOutPaths );
				if( i == 0 ) {
					Apli_Data.GetPropertyList( clKindList );
					for( j = 0; j < clKindList.nCount; j++ ) {
						sWork = clKindList.Get( j );
						strList = sWork.Split( '=' );
						if( strList == null ) continue;
						// Only entries named after the sub-type that carry a non-empty value are
						// used. For example, with sub-type "Material" and entries
						// "Material=SS400", "Material=SS400" and "Grade=A", one child "SS400" is
						// created and given the path "Material=SS400".
						if( strList.Length == 2 ) {
							sWorkSub = strList[0];
							sWorkSubItem = strList[1];
							if( sWorkSub != sProjName ) continue;
							if( sWorkSubItem == "" ) continue;
							pAddItem = pTopItem.FirstNode;
							bExist = false;
							// Linear scan over the root's children, so each value is added once
							// even when it appears in several entries.
							foreach( TreeNode item in pTopItem.Nodes )
								if( item.Text == sWorkSubItem ) {
									bExist = true;
									break;
								}
							if( !bExist ) {
								pAddItem = pTopItem.Nodes.Add( sWorkSubItem );
								pAddItem.ImageIndex = 6;
								pAddItem.SelectedImageIndex = 6;

								sPath = sWorkSub;
								sPath += '=';
								sPath += sWorkSubItem;

								// The "name=value" path tells Apli_TreeView which members belong
								// under this value node.
								Apli_TreeView.ResetTree( Apli_TreeView.TREE_TYPE.Property, pAddItem, sPath, ref clOutPaths );
							}
						}
					}
					pTopItem.Expand();

					pTarget.SelectedNode = pTopItem;
				}
				break;
				// The hit tree is only emptied here; FormControl_Hit fills it.
				case Apli_TreeView.TREE_TYPE.Hit:
				pTarget = sx_clForm.treeView_Hit;
				pTarget.Nodes.Clear();

				FormControl_Hit.FormControl_Hit_Reset_Tree_Member1();
				break;
			}
			// Records the layer just built so the next rebuild can tell whether it is leaving the
			// hit layer.
			sx_iPreLayerType = (int)Apli_TreeView.GetMainTreeType();
			pTarget.EndUpdate();
			FormControl_MainFrame.ResetCursor();
		}

		/// <summary>
		/// Runs only when the previous build was the hit layer: it resets the hit selection, clears
		/// sprites and resets the hit display before another tree is shown.
		/// </summary>
		public static void Form_ResetHitTreeforChangeLayer() {
			if( sx_iPreLayerType == (int)Apli_TreeView.TREE_TYPE.Hit ) {
				FormControl_Hit.Form_Init_SelectedChanged();
				Bridge_Library.Apli_Sprite.Clear();
				FormControl_Hit.Form_ResetShow();
			}
		}

		/// <summary>
		/// Fills the memo for the current selection. The memo is cleared first, and the hit tree is
		/// handed to FormControl_Hit. Otherwise the selection's 3D path is looked up with an exact
		/// search. The first group entity whose member data read returns 0 supplies its property
		/// text, with commas turned into line breaks; for example, "A=1,B=2" becomes two lines.
		/// </summary>
		public static unsafe void TreeView1Click() {

			if( sx_clForm == null ) return;

#region 宣言
			int i;
			uint j;
			string sMemoName = "";
			VVL_AnsiString sOutName = new VVL_AnsiString();
			VVL_AnsiString sOutProperty = new VVL_AnsiString();
			VVL_AnsiString sOutText = new VVL_AnsiString();
			VVL_AnsiString sOutProjName = new VVL_AnsiString();
			VVL_AnsiString sOutCompName = new VVL_AnsiString();
			VVL_AnsiString sOutCode = new VVL_AnsiString();
			VVL_AnsiString sOutBuff = new VVL_AnsiString();
			VVL_LONGs clGrpEntyIdList = new VVL_LONGs();


			FormControl_Memo.SetText( "" );


#endregion
#region ヒット
			switch( Apli_TreeView.GetMainTreeType() ) {
				case Apli_TreeView.TREE_TYPE.Hit:
				FormControl_Hit.TreeView1Click();
				return;
				default:
#endregion
				break;
			}

			// Only the 3D-name output is used here; the property and text outputs are ignored.
			Form_GetCurTreeName_UpperPath( ref sOutName, ref sOutProperty, ref sOutText );
			if( sOutName.sString != "" ) {
				Apli_SerchTable.Serch_Equal( sOutName, clGrpEntyIdList );
				if( clGrpEntyIdList.nCount > 0 ) {
					for( j = 0; j < clGrpEntyIdList.nCount; j++ ) {
						i = VVL_ReadData_XML_Bridge.GetMemberData( clGrpEntyIdList.Get( j ), null, null, null, null, sOutBuff, null, null, null );
						if( i == 0 ) {
							sMemoName = string.Format( "＜個別部材プロパティ情報＞\n{0}", sOutBuff.sString.Replace( ',', '\n' ) );
							FormControl_Memo.SetText( sMemoName );
							break;
						}
					}
				}
			}

			// The memo is still empty only if no member text was set above, since it was cleared
			// at the start; in that case the overall project, company and code are shown instead.
			if( FormControl_Memo.GetText() == "" ) {
				Apli_Data.GetData( sOutProjName, sOutCompName, sOutCode, null );
				FormControl_Memo.SetText( string.Format( "＜全体情報＞\n工事名　＝{0}\n会社名　＝{1}\n工事符号＝{2}",
														sOutProjName.sString, sOutCompName.sString, sOutCode.sString ) );
			}
		}
		public static TreeNode GetTopNode() {

			if( sx_clForm == null ) return null;

			switch( Apli_TreeView.GetMainTreeType() ) {
				case Apli_TreeView.TREE_TYPE.Struct:
				return Apli_TreeView.GetTopNode( sx_clForm.treeView_Struct );
				case Apli_TreeView.TREE_TYPE.Property:
				return Apli_TreeView.GetTopNode( sx_clForm.treeView_Property );
				case Apli_TreeView.TREE_TYPE.Hit:
				return Apli_TreeView.GetTopNode( sx_clForm.treeView_Hit );
				default:
				return null;
			}
		}
		public static TreeNode GetSelectedNode() {

			if( sx_clForm == null ) return null;

			switch( Apli_TreeView.GetMainTreeType() ) {
				case Apli_TreeView.TREE_TYPE.Struct:
				return sx_clForm.treeView_Struct.SelectedNode;
				case Apli_TreeView.TREE_TYPE.Property:
				return sx_clForm.treeView_Property.SelectedNode;
				case Apli_TreeView.TREE_TYPE.Hit:
				return sx_clForm.treeView_Hit.SelectedNode;
				default:
				return null;
			}
		}
		/// <summary>
		/// Reads the multi-selection collection of the structure or property tree; an index at or
		/// past the count gives null, and the hit layer always gives null.
		/// </summary>
		public static TreeNode GetSelectedNode( int iIndex ) {

			if( sx_clForm == null ) return null;


			switch( Apli_TreeView.GetMainTreeType() ) {
				case Apli_TreeView.TREE_TYPE.Struct:
				if( iIndex >= sx_clForm.treeView_Struct.SelectedNodes.Count ) return null;
				return sx_clForm.treeView_Struct.SelectedNodes[iIndex];
				case Apli_TreeView.TREE_TYPE.Property:
				if( iIndex >= sx_clForm.treeView_Property.SelectedNodes.Count ) return null;
				return sx_clForm.treeView_Property.SelectedNodes[iIndex];
				default:
				return null;
			}
		}
		/// <summary>
		/// Only the structure and property trees report a count; the hit layer gives 0, so the
		/// multi-selection loops that rely on this method do nothing there.
		/// </summary>
		public static int GetSelectedCount() {

			if( sx_clForm == null ) return 0;

			switch( Apli_TreeView.GetMainTreeType() ) {
				case Apli_TreeView.TREE_TYPE.Struct:
				return sx_clForm.treeView_Struct.SelectedNodes.Count;
				case Apli_TreeView.TREE_TYPE.Property:
				return sx_clForm.treeView_Property.SelectedNodes.Count;
				default:
				return 0;
			}
		}
		/// <summary>
		/// Returns only the 3D-name part of the selection path, in the same format that
		/// Apli_SerchTable.Serch_Equal is given in TreeView1Click.
		/// </summary>
		public static string GetSelectedNodePath() {

			VVL_AnsiString sOutName = new VVL_AnsiString();
			VVL_AnsiString sOutProperty = new VVL_AnsiString();
			VVL_AnsiString sOutText = new VVL_AnsiString();

			Form_GetCurTreeName_UpperPath( ref sOutName, ref sOutProperty, ref sOutText );
			return sOutName.sString;
		}
		public static void SetSelectedNode( TreeNode clNode ) {

			if( sx_clForm == null ) return;

			switch( Apli_TreeView.GetMainTreeType() ) {
				default:
				return;
				case Apli_TreeView.TREE_TYPE.Struct:
				sx_clForm.treeView_Struct.SelectedNode = clNode;
				return;
				case Apli_TreeView.TREE_TYPE.Property:
				sx_clForm.treeView_Property.SelectedNode = clNode;
				return;
				case Apli_TreeView.TREE_TYPE.Hit:
				sx_clForm.treeView_Hit.SelectedNode = clNode;
				return;
			}
		}
		/// <summary>
		/// Falls back to Struct when the form is missing or the type is unknown, so callers always
		/// receive one of the three concrete types.
		/// </summary>
		private static Apli_TreeView.TREE_TYPE GetCurTreeType() {
			if( sx_clForm == null ) return Apli_TreeView.TREE_TYPE.Struct;

			switch( Apli_TreeView.GetMainTreeType() ) {
				case Apli_TreeView.TREE_TYPE.Struct:
				return Apli_TreeView.TREE_TYPE.Struct;
				case Apli_TreeView.TREE_TYPE.Property:
				return Apli_TreeView.TREE_TYPE.Property;
				case Apli_TreeView.TREE_TYPE.Hit:
				return Apli_TreeView.TREE_TYPE.Hit;
				default:
				return Apli_TreeView.TREE_TYPE.Struct;
			}
		}
		private static TreeView GetCurTreeView() {
			if( sx_clForm == null ) return null;

			switch( Apli_TreeView.GetMainTreeType() ) {
				case Apli_TreeView.TREE_TYPE.Struct:
				return sx_clForm.treeView_Struct;
				case Apli_TreeView.TREE_TYPE.Property:
				return sx_clForm.treeView_Property;
				case Apli_TreeView.TREE_TYPE.Hit:
				return sx_clForm.treeView_Hit;
				default:
				return null;
			}
		}
		/// <summary>
		/// Splits a member name on backslashes; for example, "G1\B2" gives ["G1", "B2"].
		/// </summary>
		private static string[] FormControl_Layer_Form_DivNames( string sText ) { return sText.Split( '\\' ); }


		/// <summary>
		/// Splits "k1=v1,k2=v2" into parallel arrays [k1, k2] and [v1, v2]. Pieces without exactly
		/// one '=' are dropped from both arrays, so index i always pairs a key with its value.
		/// </summary>
		private static void FormControl_Layer_Form_DivProperties( string sText, out string[] sDivItems, out string[] sDivNames ) {
			ArrayList clItemList = new ArrayList();
			ArrayList clNameList = new ArrayList();
			string[] strList = null;
			string[] strWork = null;

			sDivItems = null;
			sDivNames = null;

			strList = sText.Split( ',' );
			if( strList == null ) return;
			foreach( string s in strList ) {
				strWork = s.Split( '=' );
				if( strWork == null ) continue;
				if( strWork.Length == 2 ) {
					clItemList.Add( strWork[0] );
					clNameList.Add( strWork[1] );
				}
			}
			sDivItems = (string[])clItemList.ToArray( typeof( string ) );
			sDivNames = (string[])clNameList.ToArray( typeof( string ) );
		}
		/// <summary>
		/// Fills three outputs for the selected node, after first clearing them. On the structure
		/// layer it delegates to Apli_TreeView.GetUpperPath. On the property layer the tree shape
		/// is root(sub-type) &gt; value &gt; member path. The outputs are: the name, which is the
		/// path below the value node; the property, as "sub-type=value"; and the node text. On any
		/// other layer all three stay empty.
		/// </summary>
		public static void Form_GetCurTreeName_UpperPath( ref VVL_AnsiString vOutName, ref VVL_AnsiString vOutProperty, ref VVL_AnsiString vOutText ) {
			if( sx_clForm == null ) return;

			int iType = 0;
			string sName_For_3D;
			string sName_For_Window;
			string sText;
			TreeNode clNode = null;
			TreeNode clCarrent = null;
			TreeNode clTopNode = null;

			vOutName.sString = "";
			vOutProperty.sString = "";
			vOutText.sString = "";

			iType = sx_clForm.comboBox_Type.SelectedIndex;
			clTopNode = GetTopNode();
			clCarrent = GetSelectedNode();
			sName_For_3D = "";
			sName_For_Window = "";
			sText = "";

			if( clCarrent != null ) {
				if( iType == 0 )//Hierarchy
				{
					Apli_TreeView.GetUpperPath( Apli_TreeView.TREE_TYPE.Struct, sx_clForm.treeView_Struct, clCarrent, ref vOutName, ref vOutProperty, ref vOutText );
					return;
				}
				if( iType != 1 ) return;

				// Example: root "Material" > "SS400" > "G1" > "B2", with B2 selected. clNode
				// starts at G1, and since G1's parent is not the root, G1 is prepended to give
				// "G1\B2". The walk stops at SS400, whose parent is the root, so the property
				// output becomes "Material=SS400".
				clNode = clCarrent.Parent;
				sText = clCarrent.Text;
				if( clNode != null ) {
					sName_For_Window = clTopNode.Text;
					if( clNode.Parent != null ) {
						//選択されているノードの名前を3Dに反映する名前の先頭に加え、
						sName_For_3D += clCarrent.Text;

						for( ; clNode.Parent != clTopNode && clNode.Parent != null; clNode = clNode.Parent ) {
							//親のノードの名前とその前に\を入れ、上位ノードで同じ作業を繰り返す
							sName_For_3D = sName_For_3D.Insert( 0, "\\" );
							sName_For_3D = sName_For_3D.Insert( 0, clNode.Text );
						}
						//最後に親のノードとツリー表示されている最上位ノードと同じ名前にイコールをつけて反映する
						sName_For_Window += "=";
						sName_For_Window += clNode.Text;
					}
					else {
						sName_For_Window += "=";
						sName_For_Window += clCarrent.Text;
					}
				}
			}
			vOutName.sString = sName_For_3D;
			vOutProperty.sString = sName_For_Window;
			vOutText.sString = sText;
		}

		/// <summary>
		/// Multi-selection form of Form_GetCurTreeName_UpperPath: it appends one entry per selected
		/// node to each of the three lists, in selection order, so the lists stay parallel. The
		/// property layer repeats the same path walk, resetting the strings for each node. Any
		/// other layer leaves the lists empty.
		/// </summary>
		public static void Form_GetCurTreeName_UpperPath_Ex( ref VVL_TStringList vOutNames, ref VVL_TStringList vOutPropertys, ref VVL_TStringList vOutTexts ) {
			if( sx_clForm == null ) return;

			int iWork;
			int iType = 0;
			int iItemCount;
			string sName_For_3D;
			string sName_For_Window;
			string sTexts;
			TreeNode clNode = null;
			TreeNode clCarrent = null;
			TreeNode clTopNode = null;
			VVL_AnsiString sOutName = new VVL_AnsiString();
			VVL_AnsiString sOutProperty = new VVL_AnsiString();
			VVL_AnsiString sOutText = new VVL_AnsiString();

			vOutNames.Clear();
			vOutPropertys.Clear();
			vOutTexts.Clear();
			iType = sx_clForm.comboBox_Type.SelectedIndex;
			clTopNode = GetTopNode();
			iItemCount = GetSelectedCount();
			sName_For_3D = "";
			sName_For_Window = "";
			sTexts = "";

			for( iWork = 0; iWork < iItemCount; iWork++ ) {
				clCarrent = GetSelectedNode( iWork );
				if( clCarrent != null ) {
					if( iType == 0 )//Hierarchy
					{
						//階層
						Apli_TreeView.GetUpperPath( Apli_TreeView.TREE_TYPE.Struct, sx_clForm.treeView_Struct, clCarrent, ref sOutName, ref sOutProperty, ref sOutText );
						// The shared VVL_AnsiString objects are reused on each iteration, but
						// their strings are read out before the next call overwrites them.
						vOutNames.Add( sOutName.sString );
						vOutPropertys.Add( sOutProperty.sString );
						vOutTexts.Add( sOutText.sString );
					}
					else if( iType == 1 ) {
						sName_For_3D = "";
						sName_For_Window = "";
						clNode = clCarrent.Parent;
						sTexts = clCarrent.Text;
						if( clNode != null ) {
							sName_For_Window = clTopNode.Text;
							if( clNode.Parent != null ) {
								sName_For_3D += clCarrent.Text;
								for( ; clNode.Parent != clTopNode && clNode.Parent != null; clNode = clNode.Parent ) {
									sName_For_3D = sName_For_3D.Insert( 0, "\\" );
									sName_For_3D = sName_For_3D.Insert( 0, clNode.Text );
								}
								sName_For_Window += "=";
								sName_For_Window += clNode.Text;
							}
							else {
								sName_For_Window += "=";
								sName_For_Window += clCarrent.Text;
							}
						}
						vOutNames.Add( sName_For_3D );
						vOutPropertys.Add( sName_For_Window );
						vOutTexts.Add( sTexts );
					}
				}
			}
		}

		/// <summary>
		/// The search variant only returns the node it finds; the select variant only selects it.
		/// Both resolve the node through Form_ControlTreeItem.
		/// </summary>
		public static void Form_SerchTreeItem( int iGrpEntyId, out TreeNode clNode ) { Form_ControlTreeItem( iGrpEntyId, true, false, out clNode ); }
		public static void Form_SelectTreeItem( int iGrpEntyId ) {
			TreeNode clNode = null;

			Form_ControlTreeItem( iGrpEntyId, false, true, out clNode );
		}

		/// <summary>
		/// Finds the tree node for a group entity from its member data: a backslash-separated name
		/// and a "key=value,..." property string. If the read returns nonzero, the method stops
		/// with clOutNode null. Each path segment is matched among the current node's children, and
		/// each node reached is expanded. The walk stops at the first segment with no match, so the
		/// result is the deepest matching node, which is the root if the first segment is missing.
		/// </summary>
		private static unsafe void Form_ControlTreeItem( int iGrpEntyId, bool bSerch, bool bSelect, out TreeNode clOutNode ) {
			clOutNode = null;

			if( sx_clForm == null ) return;

			int i;
			int iType = 0;
			bool bExist;
			TreeNode clTopNode = null;
			TreeNode clItem = null;
			TreeNode clNode = null;
			string[] sWorkList = null;
			string[] sDivItems = null;
			string[] sDivNames = null;
			string sOutWork = "";
			string sProperty = "";
			VVL_AnsiString sOutName = new VVL_AnsiString();
			VVL_AnsiString sOutProperty = new VVL_AnsiString();

			clTopNode = GetTopNode();
			iType = sx_clForm.comboBox_Type.SelectedIndex;
			sProperty = sx_clForm.comboBox_SubType.Text;

			// Example: name "G1\B2", property "Material=SS400" and sub-type "Material" lead to
			// root > SS400 > G1 > B2 in the property layer, or to root > G1 > B2 in the structure
			// layer.
			i = VVL_ReadData_XML_Bridge.GetMemberData( iGrpEntyId, null, null, null, sOutName, sOutProperty, null, null, null );
			if( i != 0 ) return;
			sWorkList = FormControl_Layer_Form_DivNames( sOutName.sString );

			if( iType == 0 )//Hierarchy
			{
				clItem = clTopNode;
				for( i = 0; i < sWorkList.Length; i++ ) {
					sOutWork = sWorkList[i];
					clNode = clItem.FirstNode;
					bExist = false;
					while( clNode != null ) {
						if( clNode.Text == sOutWork ) {
							bExist = true;
							break;
						}
						clNode = clNode.NextNode;
					}
					if( bExist == false ) break;

					clItem = clNode;
					clItem.Expand();
				}

				if( bSerch ) clOutNode = clItem;

				if( bSelect != true ) return;

				// 選択
				sx_clForm.treeView_Struct.SelectedNode = clItem;
				// 選択した場所を画面中央に表示
				clItem.EnsureVisible();

				// Refreshes the memo for the new selection; focus moves only when the form is
				// visible, so a hidden window is not brought up.
				TreeView1Click();
				if( sx_clForm.Visible ) sx_clForm.treeView_Struct.Focus();
			}
			else if( iType == 1 ) {
				FormControl_Layer_Form_DivProperties( sOutProperty.sString, out sDivItems, out sDivNames );

				// Picks the value that this member has for the sub-type shown in the combo; that
				// value names the child of the root to descend into.
				for( i = 0; i < sDivItems.Length; i++ )
					if( sDivItems[i] == sProperty ) {
						sOutWork = sDivNames[i];
						break;
					}

				clTopNode.Expand();
				clItem = clTopNode.FirstNode;
				bExist = false;
				while( clItem != null ) {
					if( clItem.Text == sOutWork ) {
						bExist = true;
						break;
					}
					clItem = clItem.NextNode;
				}
				// When the member has no value node under the root, the method returns before
				// setting clOutNode, so callers receive null.
				if( bExist == false ) return;

				for( i = 0; i < sWorkList.Length; i++ ) {
					sOutWork = sWorkList[i];

					clNode = clItem.FirstNode;
					bExist = false;
					while( clNode != null ) {
						if( clNode.Text == sOutWork ) {
							bExist = true;
							break;
						}
						clNode = clNode.NextNode;
					}
					if( bExist == false ) break;

					clItem = clNode;
					clItem.Expand();
				}

				if( bSerch ) clOutNode = clItem;

				if( bSelect ) {
					//選択
					sx_clForm.treeView_Property.SelectedNode = clItem;
					TreeView1Click();
				}
			}
		}
		public static unsafe void Form_SelectTreeItem_Model( int iEntyId ) {

			int i;
			int iIndex;

			// Passes the address of the local iIndex, which is why this method is marked unsafe.
			i = Bridge_Library.Apli_Data.Serch_Index( iEntyId, &iIndex );
		}
		/// <summary>
		/// Both variants use the same walk and differ only in image set: icons 0 to 3 for the layer
		/// trees, and 7 to 10 for the copy-model tree.
		/// </summary>
		public static void Form_ModTreeImage( int iEntyId, int iShow, int iClear ) { Form_ModTreeImageProc( iEntyId, iShow, iClear, false ); }
		public static void Form_ModTreeImage_Model( int iEntyId, int iShow, int iClear ) { Form_ModTreeImageProc( iEntyId, iShow, iClear, true ); }
		/// <summary>
		/// Applies the show and clear flags to a start node and all of its descendants. In the
		/// layer variant, entity -1 means the current structure selection; any other id is located
		/// through Form_SerchTreeItem. The model variant uses the selected node of the copy model's
		/// put tree, but only when the id is not -1. Without a start node nothing changes.
		/// </summary>
		private static void Form_ModTreeImageProc( int iEntyId, int iShow, int iClear, bool bModel ) {

			if( sx_clForm == null ) return;

			TreeNode pParent;
			TreeNode pNext;
			TreeNode pNextTopItem;
			TreeNode pTopItem = null;
			TreeNode pItem = null;

			if( !bModel ) {//SelectTreeItem
				if( iEntyId != -1 ) {
					Form_SerchTreeItem( iEntyId, out pTopItem );
				}
				else {
					pTopItem = sx_clForm.treeView_Struct.SelectedNode;
				}
			}
			else {//SelectTreeItem_Model
				if( iEntyId != -1 ) {
					pTopItem = Apli_TreeView.GetSelectedNode( FormControl_CopyModel.GetPutmodelTree() );
				}
			}
			if( pTopItem == null ) return;


			// pNext is the first node after the start node's subtree: its own next sibling, or
			// else the next sibling of its nearest ancestor that has one. It is null when the
			// subtree runs to the end of the tree.
			pNext = pTopItem.NextNode;
			if( pNext == null ) {
				pParent = pTopItem.Parent;
				if( pParent == null ) {
					pNext = null;
				}
				else {
					pNextTopItem = pParent.NextNode;
					while( pNextTopItem == null ) {
						pParent = pParent.Parent;
						if( pParent == null ) {
							pNextTopItem = null;
							break;
						}
						pNextTopItem = pParent.NextNode;
					}
					pNext = pNextTopItem;
				}
			}

			// Walks pTopItem and its descendants in tree order and stops on reaching pNext or the
			// end of the tree.
			for( pItem = pTopItem; pItem != null; ) {
				if( !bModel ) {
					FormControl_Layer_Form_ModTreeImage2( pItem, iShow, iClear );
				}
				else {
					FormControl_Layer_Form_ModTreeImage_Model2( pItem, iShow, iClear );
				}
				pItem = GetNextInTreeOrder( pItem );
				if( pNext == pItem ) break;
			}
		}

		/// <summary>
		/// Pre-order successor: the first child if there is one; otherwise the next sibling of this
		/// node or of its nearest ancestor that has one; null at the very end. For example, with A
		/// &gt; (B &gt; D, C), the successor of D is C.
		/// </summary>
		private static TreeNode GetNextInTreeOrder( TreeNode clNode ) {
			if( clNode.FirstNode != null ) return clNode.FirstNode;
			while( clNode != null && clNode.NextNode == null ) clNode = clNode.Parent;
			return clNode == null ? null : clNode.NextNode;
		}

		private static void FormControl_Layer_Form_ModTreeImage2( TreeNode pItem, int iShow, int iClear ) { FormControl_Layer_Form_ModTreeImageProc( pItem, iShow, iClear, 0, 1, 2, 3 ); }
		private static void FormControl_Layer_Form_ModTreeImage_Model2( TreeNode pItem, int iShow, int iClear ) { FormControl_Layer_Form_ModTreeImageProc( pItem, iShow, iClear, 7, 8, 9, 10 ); }

		/// <summary>
		/// Nodes with one of four icons are rewritten by two independent flags. Show 0 turns 1st
		/// into 2nd and 3rd into 4th; show 1 reverses that. Clear 0 turns 3rd into 1st and 4th into
		/// 2nd; clear 1 reverses that. Other flag values leave that aspect unchanged, and other
		/// icons are never touched. Example with set 0 to 3: icon 0 with show 0 and clear 1 goes 0
		/// → 1 → 3.
		/// </summary>
		private static void FormControl_Layer_Form_ModTreeImageProc( TreeNode pItem, int iShow, int iClear, int i1st, int i2nd, int i3rd, int i4th ) {
			if( pItem == null ) return;

			if( iShow == 0 ) {
				if( pItem.ImageIndex == i1st ) {
					pItem.ImageIndex = i2nd;
					// SelectedImageIndex is kept equal to ImageIndex so that the icon does not
					// change when the node is selected.
					pItem.SelectedImageIndex = pItem.ImageIndex;
				}
				else if( pItem.ImageIndex == i3rd ) {
					pItem.ImageIndex = i4th;
					pItem.SelectedImageIndex = pItem.ImageIndex;
				}
			}
			else if( iShow == 1 ) {
				if( pItem.ImageIndex == i2nd ) {
					pItem.ImageIndex = i1st;
					pItem.SelectedImageIndex = pItem.ImageIndex;
				}
				else if( pItem.ImageIndex == i4th ) {
					pItem.ImageIndex = i3rd;
					pItem.SelectedImageIndex = pItem.ImageIndex;
				}
			}
			if( iClear == 0 ) {
				if( pItem.ImageIndex == i3rd ) {
					pItem.ImageIndex = i1st;
					pItem.SelectedImageIndex = pItem.ImageIndex;
					return;
				}
				else if( pItem.ImageIndex == i4th ) {
					pItem.ImageIndex = i2nd;
					pItem.SelectedImageIndex = pItem.ImageIndex;
					return;
				}
			}
			else if( iClear == 1 ) {
				if( pItem.ImageIndex == i1st ) {
					pItem.ImageIndex = i3rd;
					pItem.SelectedImageIndex = pItem.ImageIndex;
					return;
				}
				else if( pItem.ImageIndex == i2nd ) {
					pItem.ImageIndex = i4th;
					pItem.SelectedImageIndex = pItem.ImageIndex;
				}
			}
		}
		/// <summary>
		/// Rebuilds menu state each time the menu opens. The structure and property trees enable
		/// the editing items; search is enabled only when exactly one node is selected; weight is
		/// enabled only on the structure tree. The hit tree disables editing and enables zoom,
		/// search and copy.
		/// </summary>
		public static void PopupMenu1Popup() {

			if( sx_clForm == null ) return;

			sx_clForm.Popup_Weight.Visible = true;
			sx_clForm.toolStripSeparator4.Visible = true;
			if( GetCurTreeType() == Apli_TreeView.TREE_TYPE.Struct || GetCurTreeType() == Apli_TreeView.TREE_TYPE.Property ) {
				sx_clForm.Popup_Show.Enabled = true;
				sx_clForm.Popup_NoShow.Enabled = true;
				sx_clForm.Popup_NotClear.Enabled = true;
				sx_clForm.Popup_Clear.Enabled = true;
				sx_clForm.Popup_Color.Enabled = true;
				sx_clForm.Popup_ColorReset.Enabled = true;
				sx_clForm.Popup_Pick.Enabled = true;
				sx_clForm.Popup_Zoom.Enabled = true;
				if( GetSelectedCount() != 1 )
					sx_clForm.Popup_Serch.Enabled = false;
				else
					sx_clForm.Popup_Serch.Enabled = true;
				sx_clForm.Popup_Copy.Enabled = false;

				if( GetCurTreeType() == Apli_TreeView.TREE_TYPE.Property ) {
					sx_clForm.Popup_Weight.Enabled = false;
				}
				else {
					sx_clForm.Popup_Weight.Enabled = true;
				}
			}
			else {
				sx_clForm.Popup_Show.Enabled = false;
				sx_clForm.Popup_NoShow.Enabled = false;
				sx_clForm.Popup_NotClear.Enabled = false;
				sx_clForm.Popup_Clear.Enabled = false;
				sx_clForm.Popup_Color.Enabled = false;
				sx_clForm.Popup_ColorReset.Enabled = false;
				sx_clForm.Popup_Pick.Enabled = false;
				sx_clForm.Popup_Zoom.Enabled = true;
				sx_clForm.Popup_Serch.Enabled = true;
				sx_clForm.Popup_Copy.Enabled = true;
				sx_clForm.Popup_Weight.Enabled = false;
			}
		}

		public static void Popup_Show() { Popup_ShowClearControl( true, true ); }
		public static void Popup_NoShow() { Popup_ShowClearControl( true, false ); }
		public static void Popup_NotClear() { Popup_ShowClearControl( false, false ); }
		public static void Popup_Clear() { Popup_ShowClearControl( false, true ); }
		/// <summary>
		/// bSetShow decides whether bSet is applied to the show state or to the clear state: Show
		/// passes (true, true), NoShow (true, false), NotClear (false, false) and Clear (false,
		/// true). On the hit tree neither branch matches, so nothing happens.
		/// </summary>
		private static void Popup_ShowClearControl( bool bSetShow, bool bSet ) {

			if( GetCurTreeView() == sx_clForm.treeView_Struct )
				Apli_TreeView.Edit_MainLayer_ShowClearControl( Apli_TreeView.GetSelectedNode( sx_clForm.treeView_Struct ), bSetShow, bSet );
			else if( GetCurTreeView() == sx_clForm.treeView_Property )
				Apli_TreeView.Edit_MainLayer_ShowClearControl( Apli_TreeView.GetSelectedNode( sx_clForm.treeView_Property ), bSetShow, bSet );
		}
		public static void Pop_3D_PickClick() { Apli_TreeView.Edit_3D_Pick( GetCurTreeType(), GetCurTreeView() ); }
		public static void Pop_3D_ZoomClick() { Apli_TreeView.Edit_3D_Zoom( GetCurTreeType(), GetCurTreeView() ); }
		public static void Pop_Calc_WeightClick() { Apli_TreeView.Edit_Calc_Weight( GetCurTreeType(), GetCurTreeView() ); }
		public static void Button1Click() { Apli_TreeView.Edit_Color_Set( GetCurTreeType(), GetCurTreeView() ); }
		public static void Button2Click() { Apli_TreeView.Edit_Color_Reset( GetCurTreeType(), GetCurTreeView() ); }
		/// <summary>
		/// Steps through the search hits in stored order. When the current selection is not a hit,
		/// the first hit is selected. The second pass of the outer loop gives wrap-around: with
		/// hits [A, B, C] and C selected, the first pass only sets bNext at C, and the second pass
		/// selects A. With a single hit that is already selected, nothing changes.
		/// </summary>
		public static void Serch_Next() {

			if( sx_clForm == null ) return;
			if( sx_clSerchNodeList == null ) return;
			if( sx_clSerchNodeList.Count == 0 ) return;

			int i;
			bool bNext;
			TreeNode clItem;
			TreeNode clCurrent;

			bNext = false;
			clCurrent = GetSelectedNode();
			if( sx_clSerchNodeList.Contains( clCurrent ) == false ) clCurrent = null;
			for( i = 0; i < 2; i++ ) {
				foreach( TreeNode item in sx_clSerchNodeList ) {
					if( clCurrent == item ) {
						bNext = true;
						continue;
					}
					if( bNext || clCurrent == null ) {
						clItem = item;
						SetSelectedNode( clItem );
						return;
					}
				}
			}
		}

		/// <summary>
		/// Prompts for a keyword, pre-filled with the previous one; cancel returns at once, and an
		/// empty entry only resets the cursors and sets the status text. Asterisks choose the match
		/// mode: none means exact (1), a leading one means ends-with (2), a trailing one means
		/// starts-with (3), and both mean contains (4). For example, "*BEAM*" gives "BEAM" in mode
		/// 4. Asterisks in the middle are removed without changing the mode, so "B*M" searches for
		/// "BM" exactly.
		/// </summary>
		public static void BitBtn1Click() {

			int i, iFind;
			int iMode = 0;
			int iCount = 0;
			bool bExit, bHit;
			VVL_LONGs clGrpEntyIdList = new VVL_LONGs();
			string sKeyWord = "";
			string sText;
			VVL_AnsiString sOutName = new VVL_AnsiString();
			VVL_AnsiString sIShapeId = new VVL_AnsiString();
			VVL_AnsiString sIGroupId = new VVL_AnsiString();

			TreeNode clCurNode = null;
			TreeNode clNextNode = null;
			TreeNode clNextParentNode = null;
			TreeNode clTopNode = null;
			TreeNode clCurrent = null;
			ArrayList clWorkList = new ArrayList();

			if( FormControl_EditText.Show( "検索ワードを含む部材を検索します。\n（*○○、○○*、*○*での検索もできます。）", sx_sKeyWord, false, FormControl_EditText.FORM_POS.MousePos ) != DialogResult.OK ) return;
			FormControl_MainFrame.SetCursor_Wait();
			sKeyWord = FormControl_EditText.GetTextBox();
			if( sKeyWord == "" ) {
				Bridge_Library.FormControl_Main.ResetCursor();
				FormControl_MainFrame.ResetCursor();
				FormControl_MainFrame.SetStatusText( "検索しました" );
				return;
			}

			sx_clSerchNodeList.Clear();
			sx_sKeyWord = sKeyWord;

			sText = sKeyWord;
			iMode = 1;
			while( true ) {
				iFind = sText.IndexOf( "*" );
				if( iFind >= 0 ) {
					if( iFind == 0 ) {
						sText = sText.Remove( iFind, 1 );
						iMode = 2;
					}
					else {
						if( sText.Length == ( iFind + 1 ) ) {
							sText = sText.Remove( iFind, 1 );
							if( iMode == 2 ) {
								iMode = 4;
							}
							else {
								iMode = 3;
							}
							break;
						}
						else {
							sText = sText.Remove( iFind, 1 );
						}
					}
				}
				else {
					break;
				}
			}
			// If stripping leaves nothing, as with "*", the raw input with its asterisks remains
			// the keyword.
			if( sText != "" ) {
				sKeyWord = sText;
			}

			// The search starts at the first selected node, or at the root when nothing is
			// selected; only descendants of that node are tested, not the node itself. A start
			// node with no children skips the search entirely.
			clCurrent = GetSelectedNode( 0 );
			if( clCurrent == null ) clCurrent = GetTopNode();

			FormControl_MainView.Mod_View_ResetMainView();

			Bridge_Library.FormControl_Main.SetCursor_Wait();

			FormControl_MainFrame.SetStatusText( "検索中…" );
			FormControl_Wait.SetSubText( "検索中…" );

			clTopNode = clCurrent;
			clCurNode = clTopNode.FirstNode;

			if( clCurNode != null ) {
				bExit = false;
				// Pre-order walk: it descends through first children, testing each one. At a leaf
				// it moves to the next sibling, testing it, or climbs parents until it gets back
				// to the start node, and at that point it exits.
				while( true ) {
					clCurNode = clTopNode.FirstNode;
					if( clCurNode == null ) {
						while( true ) {
							clNextParentNode = clTopNode.NextNode;
							if( clNextParentNode != null ) {
								clTopNode = clNextParentNode;
								Form_SerchMember( clTopNode.Text, sKeyWord, iMode, out bHit );
								if( bHit ) {
									// A hit is recorded by its FullPath with the first segment
									// removed; with the default backslash separator,
									// "Project\G1\B2" becomes "G1\B2", the format used for shape
									// ids.
									sText = clTopNode.FullPath;
									sText = sText.Substring( sText.IndexOf( "\\" ) + 1 );
									clWorkList.Add( sText );
									sx_clSerchNodeList.Add( clTopNode );
									iCount++;
								}
								break;
							}
							clNextNode = clTopNode.Parent;
							if( clNextNode == clCurrent || clTopNode == clCurrent ) {
								bExit = true;
								break;
							}
							clTopNode = clNextNode;

						}
						if( !bExit ) continue;
						break;
					}
					clTopNode = clCurNode;
					Form_SerchMember( clTopNode.Text, sKeyWord, iMode, out bHit );
					if( bHit ) {
						sText = clTopNode.FullPath;
						sText = sText.Substring( sText.IndexOf( "\\" ) + 1 );
						clWorkList.Add( sText );
						sx_clSerchNodeList.Add( clTopNode );
						iCount++;
					}
				}
				// Each recorded path is looked up as a shape id, and the first group entity
				// returned is highlighted in the 3D view.
				for( i = 0; i < clWorkList.Count; i++ ) {
					sIShapeId.sString = clWorkList[i].ToString();
					sIGroupId.sString = "";
					Apli_SerchTable.Serch( sIShapeId, sIGroupId, clGrpEntyIdList );
					Apli_Highlight.Set( clGrpEntyIdList.Get( 0 ) );
				}

				// The tree selection is cleared so that the first F3 press starts from the first
				// hit; the memo lists the keyword as typed, the hit count and every path.
				SetSelectedNode( null );
				sOutName.sString = "<\"" + sx_sKeyWord + "\"で検索した結果>\n" + clWorkList.Count.ToString() + "件ヒットしました\n\n";
				sOutName.sString += string.Join( "\n", (string[])clWorkList.ToArray( typeof( string ) ) );
				FormControl_Memo.SetText( sOutName.sString );
				FormControl_MainFrame.SetStatusText( "検索しました" );

				if( sx_clSerchNodeList.Count > 1 ) { MessageBox.Show( "複数の部材を検索しました。\n「F3」キーにて連続して選択できます。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information ); }
				FormControl_Memo.SetText( sOutName.sString );
				Bridge_Library.FormControl_Main.ResetCursor();
				FormControl_MainFrame.ResetCursor();

				Apli_View.Redraw();
				return;
			}
			Bridge_Library.FormControl_Main.ResetCursor();
			FormControl_MainFrame.ResetCursor();
			FormControl_MainFrame.SetStatusText( "検索しました" );
		}

		/// <summary>
		/// Mode 1 requires equality and mode 4 any occurrence. Mode 2 keeps cutting the text after
		/// each occurrence until one ends exactly at the text's end: for "ABAB" with "AB", 0+2≠4,
		/// the text becomes "BAB", then 1+2=3 gives a hit. Mode 3 requires the first occurrence to
		/// be at index 0. Any other mode never hits.
		/// </summary>
		private static void Form_SerchMember( string sText, string sKeyword, int iSerchMode, out bool bHit ) {
			int start = 0;
			bHit = false;
			if( iSerchMode == 1 ) {
				if( sKeyword == sText ) { bHit = true; }
			}
			else if( sText.IndexOf( sKeyword ) >= 0 ) {
				if( iSerchMode == 4 ) { bHit = true; }
				else if( iSerchMode == 2 ) {
					start = sText.IndexOf(sKeyword);
					while( start >= 0 ) {
						if( ( start + sKeyword.Length ) == sText.Length ) {
							bHit = true;
							return;
						}
						else {
							sText = sText.Substring(start+1 );
						}
						start = sText.IndexOf( sKeyword );
					}
				}
				else if( iSerchMode == 3 ) {
					if( sText.IndexOf( sKeyword ) == 0 ) { bHit = true; }
				}
			}
		}
		/// <summary>
		/// Escape resets the main view. F3 on the structure or property tree selects the next
		/// search hit and then picks it in 3D; the hit layer ignores F3.
		/// </summary>
		public static void KeyDown( Keys eKey ) {

			if( sx_clForm == null ) return;

			if( eKey == Keys.Escape ) {
				FormControl_MainView.Mod_View_ResetMainView();
				return;
			}
			if( eKey == Keys.F3 ) {
				switch( Apli_TreeView.GetMainTreeType() ) {
					case Apli_TreeView.TREE_TYPE.Struct:
					case Apli_TreeView.TREE_TYPE.Property:
					Serch_Next();
					Apli_TreeView.Edit_3D_Pick( GetCurTreeType(), GetCurTreeView() );
					break;
				}
			}
		}
		/// <summary>
		/// TreeNode references to the last search's hits, in walk order; they are cleared by
		/// Form_Init and at the start of each non-empty search.
		/// </summary>
		private static ArrayList sx_clSerchNodeList = new ArrayList();
		/// <summary>
		/// Numeric tree type of the last Form_ResetTree build; it is read by
		/// Form_ResetHitTreeforChangeLayer.
		/// </summary>
		private static int sx_iPreLayerType = 0;
		/// <summary>
		/// Controls whether Form_Init filters out no-show properties; it starts true and nothing in
		/// this class changes it.
		/// </summary>
		private static bool sx_bDebug = true;
		/// <summary>
		/// The two items are hidden rather than removed; PopupMenu1Popup only changes Popup_Copy's
		/// Enabled state, so they stay hidden.
		/// </summary>
		public static void FormControl_Layer_InvisibleMenu() {
			sx_clForm.toolStripSeparator5.Visible = false;
			sx_clForm.Popup_Copy.Visible = false;
		}
		public static void InitMenu() {

			if( sx_clForm == null ) return;

		}
	}//class
}//namespace
