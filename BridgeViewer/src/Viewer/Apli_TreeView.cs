/*
 * Builds and maintains the WinForms layer trees of the bridge viewer and turns tree selections
 * into calls on the Bridge_Library engine. The tree builders read member entities, split their
 * backslash paths or walk the entity hierarchy, and create nodes whose ImageIndex records
 * visibility and transparency state, with the entity id kept in Tag. The Edit_* commands take
 * either the layer names and properties that FormControl_Layer reports as selected or a list of
 * tree nodes. They apply show, clear, pick, zoom, color or weight operations through Apli_Data and
 * related classes, then refresh node icons with the ModTreeImage helpers and redraw. All members
 * are static, and the main tree type and its sub text are process-wide state read and written
 * through small accessors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;

using Bridge_Library;
using VenusViewer;
using BridgeViewer;

namespace Viewer
{
    /// <summary>
    /// Has only static members and no instance state, so every caller shares sx_eMainType and
    /// sx_sMainSubText.
    /// </summary>
    class Apli_TreeView
    {
        #region 型定義

        /// <summary>
        /// Tree kinds passed to the builders and Edit_* commands. In this class only PutModel and
        /// CopyModel change behavior, inside ResetTreeSub; with any other value ResetTreeSub adds
        /// no node.
        /// </summary>
        public enum TREE_TYPE
        {
            Struct,
            Property,
            Hit,
            BeHit,
            PutModel,
            CopyModel,
            Inspect
        };

        /// <summary>
        /// Picks the grouping levels that ResetTree_Inspect builds under each 点検年度 node. Rank and
        /// Type give one level (変状判定区分 or 変状項目). RankType and TypeRank give two levels, using those
        /// keys in the order the name gives.
        /// </summary>
        public enum TREE_INSPECT_SUBTYPE
        {
            Rank,
            RankType,
            Type,
            TypeRank,
        };

        #endregion

        #region メイン制御エリア

        /// <summary>
        /// Current main tree kind, shared by all callers and starting as Struct. The setter only
        /// assigns the value, so any tree rebuilding after a change is up to the caller.
        /// </summary>
        private static TREE_TYPE sx_eMainType = TREE_TYPE.Struct;
        /// <summary>
        /// Text paired with the main tree kind; it starts empty and is only stored and returned
        /// here.
        /// </summary>
        private static string sx_sMainSubText = "";

        public static TREE_TYPE GetMainTreeType()
        {
            return sx_eMainType;
        }

        public static string GetMainSubText()
        {
            return sx_sMainSubText;
        }

        public static void SetMainTreeType( TREE_TYPE eType )
        {
            sx_eMainType = eType;
        }

        public static void SetMainSubText( string sText )
        {
            sx_sMainSubText = sText;
        }

        #endregion
        
        #region 共通系

        /// <summary>
        /// Returns the first root node, or null for a null or empty view. The GetAllNode overloads
        /// reach the other roots from it through NextNode.
        /// </summary>
        public static System.Windows.Forms.TreeNode GetTopNode( System.Windows.Forms.TreeView clTreeView )
        {
            if (clTreeView == null)
            {
                return null;
            }
            if (clTreeView.Nodes.Count == 0)
            {
                return null;
            }
            return clTreeView.Nodes[ 0 ];
        }

        /// <summary>
        /// Returns null for a null view, and otherwise returns TreeView.SelectedNode, which is null
        /// when nothing is selected.
        /// </summary>
        public static System.Windows.Forms.TreeNode GetSelectedNode( System.Windows.Forms.TreeView clTreeView )
        {
            if (clTreeView == null)
            {
                return null;
            }
            return clTreeView.SelectedNode;
        }
        
        /// <summary>
        /// Returns the iIndex-th entry of the multi-select list, or null when iIndex is at or past
        /// the count; for example, index 2 with two selected nodes gives null.
        /// </summary>
        public static System.Windows.Forms.TreeNode GetSelectedNode(BridgeViewer.MultiSelectTreeview clTreeView, int iIndex)
        {
            if (clTreeView == null)
            {
                return null;
            }
            if (iIndex >= clTreeView.SelectedNodes.Count)
            {
                return null;
            }
            return clTreeView.SelectedNodes[iIndex];
        }
        
        /// <summary>
        /// Expands every selected node to its full subtree, depth-first pre-order for each selected
        /// node, so selecting a parent also returns all of its descendants. The shared ArrayList is
        /// deduplicated by Contains, so a selected child of a selected parent appears once, at the
        /// position of its first visit. A null view gives an empty list rather than null.
        /// </summary>
        public static List<System.Windows.Forms.TreeNode> GetSelectedNode( BridgeViewer.MultiSelectTreeview clTreeView )
        {
            ArrayList clAllList = new ArrayList();
            List<System.Windows.Forms.TreeNode> clList = new List<System.Windows.Forms.TreeNode>();
            if (clTreeView == null)
            {
                return clList;
            }
            foreach ( System.Windows.Forms.TreeNode del in clTreeView.SelectedNodes )
            {
                GetAllNode( del, true, false, ref clAllList );
            }
            // Copies the untyped ArrayList into the typed result, keeping the order.
            foreach ( System.Windows.Forms.TreeNode del in clAllList )
            {
                clList.Add( del );
            }
            return clList;
        }

        /// <summary>
        /// Clears clList first, then collects every node under every root. Roots are visited left
        /// to right via NextNode, and each subtree depth-first.
        /// </summary>
        public static void GetAllNode( System.Windows.Forms.TreeView clTreeView, ref ArrayList clList )
        {
            clList.Clear();

            //トップから
            for ( System.Windows.Forms.TreeNode clNode = GetTopNode( clTreeView ); clNode != null; clNode = clNode.NextNode )
            {
                GetAllNode( clNode, true, false, ref clList );
            }
        }

        /// <summary>
        /// Works like the all-nodes collector but keeps only nodes whose ImageIndex is 2, 3 or 4.
        /// The walk still descends through nodes that do not match.
        /// </summary>
        public static void GetAllNode_Hit( System.Windows.Forms.TreeView clTreeView, ref ArrayList clList )
        {
            clList.Clear();

            //トップから
            for ( System.Windows.Forms.TreeNode clNode = GetTopNode( clTreeView ); clNode != null; clNode = clNode.NextNode )
            {
                GetAllNode( clNode, false, true, ref clList );
            }
        }

        /// <summary>
        /// Recursive worker for the collectors. bAll takes precedence over bHit; with both false
        /// nothing is added, but the whole subtree is still visited. Each add is guarded by
        /// Contains, a linear scan, so a node is listed at most once even when collected subtrees
        /// overlap.
        /// </summary>
        private static void GetAllNode( System.Windows.Forms.TreeNode clNode, bool bAll, bool bHit, ref ArrayList clList )
        {
            if (clNode == null)
            {
                return;
            }

            //全部突っ込む
            if (bAll)
            {
                if (!clList.Contains( clNode ))
                {
                    clList.Add( clNode );
                }//if (
            }
            else if (bHit)
            {
                // Of the three accepted indexes, 2 and 3 are the third and fourth indexes of the
                // data icon set that ModTreeImage_Data uses. 4 is the index given to the
                // intermediate path nodes that ResetTree and ResetTree_Inspect_SetEnty create.
                if (clNode.ImageIndex == 3)
                {
                    if (!clList.Contains( clNode ))
                    {
                        clList.Add( clNode );
                    }//if (
                }
                else if (clNode.ImageIndex == 2)
                {
                    if (!clList.Contains( clNode ))
                    {
                        clList.Add( clNode );
                    }//if (
                }
                else if (clNode.ImageIndex == 4)
                {
                    if (!clList.Contains( clNode ))
                    {
                        clList.Add( clNode );
                    }//if (
                }
            }//if (

            //子ノードも再帰的に処理
            foreach ( System.Windows.Forms.TreeNode clN in clNode.Nodes )
            {
                // Children are visited in collection order, which makes the output pre-order.
                GetAllNode( clN, bAll, bHit, ref clList );
            }//foreach(
        }

        /// <summary>
        /// Builds the backslash-joined text path from just below the first root down to the target
        /// node, returns it, and also writes it to vOutName; vOutText receives the node's own text.
        /// When clNode is null, the target is FormControl_Layer's selected node. Example: selecting
        /// C in R &gt; A &gt; B &gt; C, with R as the first root, gives "A\B\C". Selecting a root
        /// gives an empty path, because only a node that has a parent starts the path.
        /// </summary>
        public static string GetUpperPath( Apli_TreeView.TREE_TYPE eType, System.Windows.Forms.TreeView clTreeView,
                                           System.Windows.Forms.TreeNode clNode,
                                           ref VVL_AnsiString vOutName,
                                           ref VVL_AnsiString vOutProperty,
                                           ref VVL_AnsiString vOutText )
        {
            string sUpper;
            string sProperty;
            string sText;

            System.Windows.Forms.TreeNode clSelectedNode = null;
            System.Windows.Forms.TreeNode clParent = null;
            System.Windows.Forms.TreeNode clTop = null;

            clTop = GetTopNode( clTreeView );
            //対象ノードの決定
            if (clNode == null)
            {
                clSelectedNode = Viewer.FormControl_Layer.GetSelectedNode();
            }
            else
            {
                clSelectedNode = clNode;
            }
            sUpper = "";
            sProperty = "";
            sText = "";
            if (clSelectedNode != null)
            {
                clParent = clSelectedNode.Parent;
                sText = clSelectedNode.Text;
                if (clParent != null)
                {
                    //名前
                    sUpper += clSelectedNode.Text;
                    for ( ; ; )
                    {
                        // The first root is left out of the path. For a node under any other root,
                        // the loop stops on a null parent instead, so that root's text is
                        // included.
                        if (clParent == clTop)
                        {
                            break;
                        }
                        if (clParent == null)
                        {
                            break;
                        }
                        // Insert(0, ...) builds the path from the leaf upward: each step puts the
                        // ancestor's text and a separator in front of what is already there.
                        sUpper = sUpper.Insert( 0, "\\" );
                        sUpper = sUpper.Insert( 0, clParent.Text);
                        clParent = clParent.Parent;
                    }//for ( ; ; )
                }//if (clParent
            }//if (clSelectedNode

            // The outputs are written even when no node is found, so callers receive empty strings
            // rather than stale values.
            vOutName.sString = sUpper;
            vOutProperty.sString = sProperty;
            vOutText.sString = sText;

            return sUpper;
        }

        //上位はそのままで，下位ノードだけ作成：部材ツリーの構築に使用
        public static unsafe void ResetTree( Apli_TreeView.TREE_TYPE eType, System.Windows.Forms.TreeNode pFirst, string sCheck, ref VVL_LONGs vEntyIds )
        {
            // Adds member entities below pFirst, optionally filtered by a substring of their
            // property text, with one node per backslash-separated segment of the path string that
            // GetMemberData returns. Existing children with matching text are reused, so members
            // that share a prefix share branch nodes. New branch nodes get ImageIndex 4, and the
            // final node is set to 0 and then adjusted by the member's color and material flags.
            // Members whose GetMemberData call fails are skipped.
            System.Windows.Forms.TreeNode clNode;
            bool bFind;
            int iRet;
            uint i;
            int iCol;
            int iMat;

            VVL_AnsiString vOutName = new VVL_AnsiString();
            VVL_AnsiString vOutProperty = new VVL_AnsiString();
            
            // vEntyIds is read by index from 0 to nCount - 1, so an empty list adds nothing.
            for ( i = 0; i < vEntyIds.nCount; i++ )
            {
                // The fifth output slot, held in vOutName, supplies the path that is split below.
                // The sixth slot supplies the property text that sCheck is matched against.
                iRet = VVL_ReadData_XML_Bridge.GetMemberData( vEntyIds.Get( i ), null, null, null, vOutName, vOutProperty, null, null, null );

                if (0 == iRet)
                {
                    // An empty sCheck accepts every member. Otherwise, IndexOf >= 0 means the
                    // property text contains sCheck; for example, "x" matches "a=xy".
                    if (sCheck == "" || (0 <= vOutProperty.sString.IndexOf( sCheck )))
                    {
                        Apli_Data.GetColMatInfo( vEntyIds.Get( i ), &iCol, &iMat );
                        // An empty path string still splits into one empty segment, so such a
                        // member gets a node with empty text under pFirst.
                        string[] sList = vOutName.sString.Split( '\\' );
                        if (sList != null)
                        {
                            clNode = pFirst;
                            // Walks down one level per segment, reusing the first child whose Text
                            // equals the segment exactly. For example, "A\B\C" reaches or creates
                            // A under pFirst, B under A and C under B.
                            foreach ( string s in sList )
                            {
                                bFind = false;
                                foreach ( System.Windows.Forms.TreeNode clNode2 in clNode.Nodes )
                                {
                                    if (clNode2.Text == s)
                                    {
                                        clNode = clNode2;
                                        bFind = true;
                                        break;
                                    }//if (
                                }//foreach(
                                if (!bFind)
                                {
                                    // A node created here is a branch until the loop ends; only
                                    // the last segment's node is turned into the member node
                                    // below.
                                    clNode = clNode.Nodes.Add( s );
                                    clNode.ImageIndex = 4;
                                    clNode.SelectedImageIndex = 4;
                                }//if ( !bFind
                            }//foreach( 
                            // The final node is reset to index 0 even if it already existed, so
                            // ModTreeImage_Data2 always starts from the shown, non-clear state.
                            // iCol and iMat are passed as the show and clear flags. Example: with
                            // iCol 0 and iMat 1, the show step turns 0 into 1, then the clear step
                            // turns 1 into 3.
                            clNode.ImageIndex = 0;
                            clNode.SelectedImageIndex = 0;

                            ModTreeImage_Data2( clNode, iCol, iMat );
                        }//if
                    }//if
                }//if
            }//for( 
        }

        //上位はそのままで，下位ノードだけ作成：部材ツリーの構築に使用
        public static unsafe void ResetTree( Apli_TreeView.TREE_TYPE eType, System.Windows.Forms.TreeNode pFirst, int iTopEntyId )
        {
            // Mirrors the entity hierarchy below iTopEntyId into the tree below pFirst without
            // recursion. It uses GetFirstChild, GetNextBrother and GetParent, which report -1 when
            // there is no such relative. clNode tracks the tree node of the entity last handled:
            // moving to a child adds under clNode, moving to a brother adds under clNode.Parent,
            // and climbing to a parent also climbs clNode. An entity that ResetTreeSub accepts
            // (returns true) is treated as a leaf, and its own children are not visited.
            System.Windows.Forms.TreeNode clNode = null;
            
            VVL_AnsiString AnsiStr = new VVL_AnsiString();

            int iCurrent;
            int iCurrent_backup;
            int iChild;
            int iParent;
            int iNext;

            bool bBreak;
            bool bChildContinue;

            clNode = pFirst;

            VVL_Entity.GetFirstChild( iTopEntyId, &iChild ); // 子供はいるかね？
            // A top entity with no children adds nothing and leaves pFirst as it was.
            if (-1 == iChild)
            { // 部材ノードだよ
                return;
            }

            iCurrent = iTopEntyId;
            iCurrent_backup = iTopEntyId;
            bBreak = false;
            bChildContinue = false;
            // Trace: top T has children A and B, A has child A1, and in a PutModel tree A has no
            // locate data while A1 and B do. A is added as "err" under pFirst and the loop
            // descends; A1 is added under it and returns true, so its children are skipped. A1 has
            // no brother, so the loop climbs to A and clNode to the err node. B is then added
            // beside A under pFirst, has no brother, and has T as parent, so the method returns.
            for ( ; ; ) // 子供ノードをツリーにセットする
            {
                VVL_Entity.GetFirstChild( iCurrent, &iChild ); // 子供はいるかね？
                // If the previous add set bChildContinue, that entity's children must be skipped,
                // so control goes straight to the brother search.
                if (-1 == iChild || bChildContinue)
                {
                    bChildContinue = false;
                    for ( ; ; )
                    { // 兄弟ノードをツリーにセットする
                        VVL_Entity.GetNextBrother( iCurrent, &iNext ); // 兄弟はいるかね？
                        // A brother is added as a sibling (bChild false), and its result decides
                        // whether its children are explored on the next pass.
                        if (-1 != iNext)
                        {
                            iCurrent = iNext;
                            bChildContinue = ResetTreeSub( eType,false, ref clNode, iCurrent );
                            break;
                        }
                        VVL_Entity.GetParent( iCurrent, &iParent );
                        // Stops once the climb reaches the top entity, either because the parent
                        // is the top or because the current entity is the top itself. Without this
                        // check the walk would go on to the top entity's brothers, outside the
                        // requested subtree.
                        if (iParent == iCurrent_backup || iCurrent == iCurrent_backup)
                        {
                            // 親ノードまで戻ってきちゃった
                            bBreak = true;
                            break;
                        }//if
                        iCurrent = iParent;
                        // Keeps the tree position in step with the entity position while climbing.
                        clNode = clNode.Parent;
                    }//for ( ; ;
                    if (!bBreak)
                    { // 兄弟ノードがあったから戻ってきちゃった
                        continue;
                    }
                    // やることが無くなったから抜けるよー
                    return;
                }

                // Descends to the first child and adds it under the current tree node.
                iCurrent = iChild;
                bChildContinue = ResetTreeSub( eType,true, ref clNode, iCurrent );
            }// for ( ; ;
        }

        /// <summary>
        /// Adds one tree node for iEntyId, either under pItem (bChild true) or beside it via
        /// pItem.Parent, and moves pItem to the new node. PutModel nodes take their text from
        /// GetLocateData and start at index 7 before ModTreeImage_Model2 applies the color and
        /// material flags. CopyModel nodes take the fourth output of GetCopyData and are set to
        /// index 2 with no further change. A failed lookup adds an "err" node with index -2 and
        /// returns false, and any other tree type adds nothing and leaves pItem unchanged.
        /// </summary>
        private static unsafe bool ResetTreeSub( Apli_TreeView.TREE_TYPE eType, bool bChild,
                                                 ref System.Windows.Forms.TreeNode pItem, int iEntyId )
        {
            int iRes;
            int iCol;
            int iMat;

            System.Windows.Forms.TreeNode clTmp;

            VVL_AnsiString AnsiStr = new VVL_AnsiString();

            if (eType == TREE_TYPE.PutModel)
            {
                iRes = Apli_Data.GetLocateData( iEntyId, AnsiStr, null );
                if (0 == iRes)
                {
                    Apli_Data.GetColMatInfo( iEntyId, &iCol, &iMat );
                    if (bChild)
                    {
                        clTmp = pItem.Nodes.Add( AnsiStr.sString );
                    }
                    else
                    {
                        // A sibling add uses pItem.Parent, which exists for nodes that earlier
                        // calls created below pFirst.
                        clTmp = pItem.Parent.Nodes.Add( AnsiStr.sString );
                    }
                    // Tag holds the entity id as a boxed int; Edit_ShowControl and
                    // Edit_ClearControl get it back with int.TryParse on Tag.ToString().
                    clTmp.Tag = iEntyId;
                    clTmp.ImageIndex = 7;
                    clTmp.SelectedImageIndex = 7;
                    ModTreeImage_Model2( clTmp, iCol, iMat );
                    pItem = clTmp;
                    return true;
                }
                else
                {
                    // The failure path still adds a placeholder node, so the children the caller
                    // visits next have a tree node to hang under.
                    AnsiStr.sString = "err";
                    if (bChild)
                    {
                        clTmp = pItem.Nodes.Add( AnsiStr.sString );
                    }
                    else
                    {
                        clTmp = pItem.Parent.Nodes.Add( AnsiStr.sString );
                    }
                    clTmp.Tag = iEntyId;
                    clTmp.ImageIndex = -2;
                    clTmp.SelectedImageIndex = -2;
                    pItem = clTmp;

                }
            }
            else if (eType == TREE_TYPE.CopyModel)
            {
                iRes = Apli_Data.GetCopyData( iEntyId, null, null, AnsiStr, null );
                if (0 == iRes)
                {
                    if (bChild)
                    {
                        clTmp = pItem.Nodes.Add( AnsiStr.sString );
                    }
                    else
                    {
                        clTmp = pItem.Parent.Nodes.Add( AnsiStr.sString );
                    }
                    clTmp.Tag = iEntyId;
                    clTmp.ImageIndex = 2;
                    clTmp.SelectedImageIndex = 2;
                    pItem = clTmp;
                    return true;
                }
                else
                {
                    AnsiStr.sString = "err";
                    if (bChild)
                    {
                        clTmp = pItem.Nodes.Add( AnsiStr.sString );
                    }
                    else
                    {
                        clTmp = pItem.Parent.Nodes.Add( AnsiStr.sString );
                    }
                    clTmp.Tag = iEntyId;
                    clTmp.ImageIndex = -2;
                    clTmp.SelectedImageIndex = -2;
                    pItem = clTmp;
                }
            }
            return false;
        }

        //-----------------------------------------

        public static void ResetTree_Inspect( BridgeViewer.MultiSelectTreeview clTreeView,
                                              TREE_TYPE eType,
                                              TREE_INSPECT_SUBTYPE eSubType, ref VVL_LONGs vEntyIds )
        {
            // Builds the inspection tree at the root level of clTreeView. It adds one node per
            // distinct 点検年度 value, below each one node per distinct value of the first key, and
            // optionally a level for the second key. Under the deepest group go the members that
            // match every group value, placed along their paths. Group nodes use index 6. The
            // subtype only chooses the keys, and an unknown subtype returns before anything is
            // added. The value lists come from GetList, sorted with "AA" moved to the front.
            System.Windows.Forms.TreeNode clNode;
            System.Windows.Forms.TreeNode clNode1;
            System.Windows.Forms.TreeNode clNode2;

            String s1key;
            String s2key;
            List<string> s1list = new List<string>();
            List<string> s2list = new List<string>();
            List<string> s3list = new List<string>();

            if (eSubType == TREE_INSPECT_SUBTYPE.Rank)
            {//変状判定区分
                s1key = "変状判定区分";
                s2key = "";
            }
            else if (eSubType == TREE_INSPECT_SUBTYPE.RankType)
            {//変状判定区分/変状項目
                s1key = "変状判定区分";
                s2key = "変状項目";
            }
            else if (eSubType == TREE_INSPECT_SUBTYPE.Type)
            {//変状項目
                s1key = "変状項目";
                s2key = "";
            }
            else if (eSubType == TREE_INSPECT_SUBTYPE.TypeRank)
            {//変状項目/変状判定区分
                s1key = "変状項目";
                s2key = "変状判定区分";
            }
            else
            {
                return;
            }

            // First level: the distinct 点検年度 values across all members.
            GetList( "点検年度", ref vEntyIds, ref s1list );
            foreach ( string s1 in s1list )
            {
                clNode = clTreeView.Nodes.Add( s1 );
                clNode.ImageIndex = 6;
                clNode.SelectedImageIndex = 6;

                //----------

                GetList( "点検年度", s1, s1key, ref vEntyIds, ref s2list );
                // s2list holds the distinct values of s1key among members whose 点検年度 equals s1.
                // Each GetList call clears its output list first, so reusing s2list and s3list
                // across iterations carries no values over.
                foreach ( string s2 in s2list )
                {
                    clNode1 = clNode.Nodes.Add( s2 );
                    clNode1.ImageIndex = 6;
                    clNode1.SelectedImageIndex = 6;

                    // With a second key, a third level is added and entities are matched on year,
                    // first key and second key. Without one, entities hang directly under the
                    // first-key node, and s3 is passed as empty, which makes SetEnty skip the
                    // second-key test.
                    if (s2key != "")
                    {
                        GetList( "点検年度", s1, s1key, s2, s2key, ref vEntyIds, ref s3list );

                        foreach ( string s3 in s3list )
                        {
                            clNode2 = clNode1.Nodes.Add( s3 );
                            clNode2.ImageIndex = 6;
                            clNode2.SelectedImageIndex = 6;
                            for (uint i = 0; i < vEntyIds.nCount; i++)
                            {
                                // The argument order maps the loop variables to their roles: s1 is
                                // the year, s2 the first-key value and s3 the second-key value.
                                ResetTree_Inspect_SetEnty( vEntyIds.Get( i ), s1, s2, s3, s1key, s2key, clNode2 );
                            }
                        }//foreach (string s3 in s3list
                    }
                    else
                    {
                        string s3 = "";

                        for (uint i = 0; i < vEntyIds.nCount; i++)
                        {
                            ResetTree_Inspect_SetEnty( vEntyIds.Get( i ), s1, s2, s3, s1key, s2key, clNode1 );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places one entity under clParent when its properties match the group. 点検年度 must equal
        /// sYear, sKey1st must equal s1st, and sKey2nd must equal s2nd unless s2nd is empty. The
        /// node chain follows the entity's path plus its name and reuses children with the same
        /// text; new intermediate nodes get index 4, the entity node gets index 11 and its Tag gets
        /// the id. Entities whose GetMemberData call fails are skipped.
        /// </summary>
        private static unsafe void ResetTree_Inspect_SetEnty( int iEntyId, String sYear,
                                                       string s1st, string s2nd,
                                                       string sKey1st, string sKey2nd,
                                                       System.Windows.Forms.TreeNode clParent )
        {
            int iRet;
            string s;
            string[] sList;
            System.Windows.Forms.TreeNode clTmp;

            VVL_AnsiString vOutName = new VVL_AnsiString();
            VVL_AnsiString vOutPath = new VVL_AnsiString();
            VVL_AnsiString vOutProperty = new VVL_AnsiString();

            // The output slots are read differently from ResetTree's call: here the fourth output
            // is the name, the fifth the path and the sixth the property text.
            iRet = VVL_ReadData_XML_Bridge.GetMemberData( iEntyId, null, null, vOutName, vOutPath, vOutProperty, null, null, null );
            if (0 != iRet)
            {
                return;
            }

            //点検年
            s = GetPropertyValue( vOutProperty.sString, "点検年度" );
            // Each failed test returns early, so only members that carry every group value are
            // placed.
            if (sYear != s)
            {
                return;
            }
            //1
            s = GetPropertyValue( vOutProperty.sString, sKey1st );
            if (s1st != s)
            {
                return;
            }
            //2
            if (s2nd != "")
            {
                s = GetPropertyValue( vOutProperty.sString, sKey2nd );
                if (s2nd != s)
                {
                    return;
                }
            }

            s = vOutPath.sString;
            // Appends the name as the last segment. For example, path "A\B" and name "C" give
            // segments A, B and C, and C becomes the entity node.
            s += string.Format( "\\{0}", vOutName.sString );
            sList = s.Split( '\\' );
            if (sList == null)
            {
                return;
            }
            clTmp = clParent;
            bool bFound;
            foreach ( string s_ in sList )
            {
                bFound = false;
                foreach ( System.Windows.Forms.TreeNode clNode3 in clTmp.Nodes )
                {
                    if (clNode3.Text == s_)
                    {
                        clTmp = clNode3;
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    // A missing segment is created as an intermediate node; if it turns out to be
                    // the last segment, it is overwritten just below.
                    clTmp = clTmp.Nodes.Add( s_ );
                    clTmp.ImageIndex = 4;
                    clTmp.SelectedImageIndex = 4;
                }
            }
            // The last node is set to index 11 and tagged even when it already existed, so a
            // second entity with the same path and name retags that node with its own id.
            clTmp.ImageIndex = 11;
            clTmp.SelectedImageIndex = 11;
            clTmp.Tag = iEntyId;
        }

        #endregion

        #region 点検情報系

        /// <summary>
        /// Level-1 form: the distinct values of sKey1st over all members. The key goes into the
        /// collect slot of the worker, not a filter slot.
        /// </summary>
        private static void GetList( string sKey1st, ref VVL_LONGs vEntyIds, ref List<string> sList )
        {
            GetList( 1, "", "", "", "", sKey1st, ref vEntyIds, ref sList );
        }

        /// <summary>
        /// Level-2 form: the distinct values of sKey2nd among members whose sKey1st equals sVal1st.
        /// </summary>
        private static void GetList( string sKey1st, string sVal1st, string sKey2nd, ref VVL_LONGs vEntyIds, ref List<string> sList )
        {
            GetList( 2, sKey1st, sVal1st, "", "", sKey2nd, ref vEntyIds, ref sList );
        }

        /// <summary>
        /// Level-3 form: the distinct values of sKey3rd among members matching both sKey1st/sVal1st
        /// and sKey2nd/sVal2nd.
        /// </summary>
        private static void GetList( string sKey1st, string sVal1st, string sKey2nd, string sVal2nd, string sKey3rd,
                                     ref VVL_LONGs vEntyIds, ref List<string> sList )
        {
            GetList( 3, sKey1st, sVal1st, sKey2nd, sVal2nd, sKey3rd, ref vEntyIds, ref sList );
        }

        /// <summary>
        /// Worker behind the overloads. iLevel decides how many filter pairs are checked before the
        /// value of sKey3rd is collected, and members whose GetMemberData call fails are skipped. A
        /// member lacking the collected key contributes an empty string, which sorts before the
        /// other values. Example: collected values B, AA, A become A, AA, B after sorting and AA,
        /// A, B after ModPriority.
        /// </summary>
        private static unsafe void GetList( int iLevel,
                                            string sKey1st, string sVal1st,
                                            string sKey2nd, string sVal2nd,
                                            string sKey3rd,
                                     ref VVL_LONGs vEntyIds, ref List<string> sList )
        {
            int iRet;
            string s;
            VVL_AnsiString vOutName = new VVL_AnsiString();
            VVL_AnsiString vOutProperty = new VVL_AnsiString();

            // Clears the caller's list first, so the result holds only what this call collected.
            sList.Clear();
            for ( uint i = 0; i < vEntyIds.nCount; i++ )
            {
                iRet = VVL_ReadData_XML_Bridge.GetMemberData( vEntyIds.Get( i ), null, null, null, vOutName, vOutProperty, null, null, null );

                if (0 == iRet)
                {
                    if (iLevel >= 2)
                    {//▽第1キー検査
                        s = GetPropertyValue( vOutProperty.sString, sKey1st );
                        if (sVal1st != s)
                        {
                            continue;
                        }
                        if (iLevel >= 3)
                        {//▽第2キー検査
                            s = GetPropertyValue( vOutProperty.sString, sKey2nd );
                            if (sVal2nd != s)
                            {
                                continue;
                            }
                        }
                    }
                    //どちらも問題なし→リストに入る
                    s = GetPropertyValue( vOutProperty.sString, sKey3rd  );
                    if (!sList.Contains( s ))
                    {
                        sList.Add( s );
                    } 
                }
            }
            sList.Sort();
            ModPriority( "AA", ref sList );
        }

        /// <summary>
        /// Parses property text of the form key=value,key=value and returns the value of the first
        /// entry whose key equals sKey exactly, or an empty string when no entry matches. Entries
        /// without exactly one '=' are ignored: "a=1,b=2=3" gives "1" for a but "" for b. A key
        /// with an empty value and a missing key both return an empty string.
        /// </summary>
        private static string GetPropertyValue( string sProperty, string sKey )
        {
            string[] sL1;
            string[] sL2;

            sL1 = sProperty.Split( ',' );
            if (sL1 == null)
            {
                return "";
            }
            foreach ( string s1 in sL1 )
            {
                sL2 = s1.Split( '=' );
                if (sL2 != null)
                {
                    if (2 == sL2.Length)
                    {
                        if (sL2[ 0 ] == sKey)
                        {
                            return sL2[ 1 ];
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Moves sKey to index 0 if it is present. Remove drops only the first occurrence, which is
        /// enough because GetList's lists are already distinct.
        /// </summary>
        private static void ModPriority( string sKey, ref List<string> sList )
        {
            if (sList.Contains( sKey ))
            {
                sList.Remove( sKey );
                sList.Insert( 0, sKey );
            }
        }

        #endregion

        #region 編集モード系

        //--------------------------------------
        //アイコン
        //--------------------------------------

        private static void ModTreeImage_Data( System.Windows.Forms.TreeNode pItem, int iShow, int iClear )
        {
            // Applies the show/clear change to pItem and every descendant, using the data icon set
            // 0 to 3. ModTreeImage_Data2 below changes only pItem.
            ArrayList clList = new ArrayList();

            GetAllNode( pItem, true, false, ref clList );

            foreach ( System.Windows.Forms.TreeNode clNode in clList )
            {
                ModTreeImageProc( clNode, iShow, iClear, 0, 1, 2, 3 );
            }//foreach (System.Windows.Forms.TreeNode clNode in clList
        }

        /// <summary>
        /// Single-node form used while building trees, where each member node is adjusted as it is
        /// created.
        /// </summary>
        private static void ModTreeImage_Data2( System.Windows.Forms.TreeNode pItem, int iShow, int iClear )
        {
            ModTreeImageProc( pItem, iShow, iClear, 0, 1, 2, 3 );
        }
        
        /// <summary>
        /// Same whole-subtree update as ModTreeImage_Data but with the model icon set 7 to 10.
        /// ResetTreeSub's PutModel nodes start in this set, and the node-based Edit_* commands use
        /// it.
        /// </summary>
        private static void ModTreeImage_Model( System.Windows.Forms.TreeNode pItem, int iShow, int iClear )
        {
            ArrayList clList = new ArrayList();

            GetAllNode( pItem, true, false, ref clList );
            foreach ( System.Windows.Forms.TreeNode clNode in clList )
            {
                ModTreeImageProc( clNode, iShow, iClear, 7, 8, 9, 10 );
            }//foreach (System.Windows.Forms.TreeNode clNode in clList
        }

        /// <summary>
        /// Single-node form of the model-set update, used by ResetTreeSub right after a PutModel
        /// node is created.
        /// </summary>
        private static void ModTreeImage_Model2( System.Windows.Forms.TreeNode pItem, int iShow, int iClear )
        {
            ModTreeImageProc( pItem, iShow, iClear, 7, 8, 9, 10 );
        }
        
        /// <summary>
        /// Updates one node's icon within a two-by-two state set: i1st and i2nd differ in
        /// visibility, i1st and i3rd in transparency, and i4th combines both. The show step runs
        /// first (1 maps i2nd to i1st and i4th to i3rd, 0 does the reverse), then the clear step;
        /// any other value, such as -1, skips that step. Nodes in none of the four states are left
        /// alone. Example with the data set: flags 1 and 1 on index 1 give 0, then 2.
        /// </summary>
        private static void ModTreeImageProc( System.Windows.Forms.TreeNode pItem, int iShow, int iClear,
                                              int i1st, int i2nd, int i3rd, int i4th )
        {
            if (pItem == null)
            {
                return;
            }

            //表示変更
            if (iShow == 0)
            {
                if (pItem.ImageIndex == i1st)
                {
                    pItem.ImageIndex = i2nd;
                    pItem.SelectedImageIndex = i2nd;
                }
                else if (pItem.ImageIndex == i3rd)
                {
                    pItem.ImageIndex = i4th;
                    pItem.SelectedImageIndex = i4th;
                }
            }//表示しない
            else if (iShow == 1)
            {
                if (pItem.ImageIndex == i2nd)
                {
                    pItem.ImageIndex = i1st;
                    pItem.SelectedImageIndex = i1st;
                }
                else if (pItem.ImageIndex == i4th)
                {
                    pItem.ImageIndex = i3rd;
                    pItem.SelectedImageIndex = i3rd;
                }
            }//表示する

            //クリア変更
            if (iClear == 0)
            {//クリアしない
                // Removing transparency keeps visibility: i3rd becomes i1st and i4th becomes i2nd.
                if (pItem.ImageIndex == i3rd)
                {
                    pItem.ImageIndex = i1st;
                    pItem.SelectedImageIndex = i1st;
                    return;
                }
                else if (pItem.ImageIndex == i4th)
                {
                    pItem.ImageIndex = i2nd;
                    pItem.SelectedImageIndex = i2nd;
                    return;
                }
            }
            else if (iClear == 1)
            {//クリアする
                // Setting transparency also keeps visibility: i1st becomes i3rd and i2nd becomes
                // i4th.
                if (pItem.ImageIndex == i1st)
                {
                    pItem.ImageIndex = i3rd;
                    pItem.SelectedImageIndex = i3rd;
                    return;
                }
                else if (pItem.ImageIndex == i2nd)
                {
                    pItem.ImageIndex = i4th;
                    pItem.SelectedImageIndex = i4th;
                }
            }
        }

        //--------------------------------------
        //表示・クリア
        //--------------------------------------
        public static unsafe void Edit_MainLayer_ShowClearControl( List<System.Windows.Forms.TreeNode> clNodes, bool bSetShow, bool bSet )
        {
            // Applies show/hide (bSetShow true) or clear/unclear (bSetShow false) to every layer
            // selected in FormControl_Layer, then updates the icons of clNodes and their subtrees.
            // The engine changes follow the layer form's names and properties, while the icon
            // changes follow clNodes, so both must describe the same selection for the tree and
            // the view to agree. A true bSet means show or clear; false means hide or unclear.
            VVL_AnsiString vName = new VVL_AnsiString();
            VVL_AnsiString vProperty = new VVL_AnsiString();

            VVL_TStringList vCurNames = new VVL_TStringList();
            VVL_TStringList vCurPropertys = new VVL_TStringList();
            VVL_TStringList vTexts = new VVL_TStringList();

            int iNo;

            // The clear material number is read once here and used for every layer when clearing.
            VVL_ClearMaterial.GetNo( &iNo );

            Viewer.FormControl_MainView.SetCursor_Wait();

            //選択しているすべての図層に対して実行
            Viewer.FormControl_Layer.Form_GetCurTreeName_UpperPath_Ex( ref vCurNames, ref vCurPropertys, ref vTexts );
            // The name and property lists are parallel: entry i of each describes the same
            // selected layer.
            for ( uint i = 0; i < vCurNames.nCount; i++ )
            {
                // vName and vProperty are reused buffers, overwritten for each layer before the
                // engine calls.
                vName.sString = vCurNames.Get( i );
                vProperty.sString = vCurPropertys.Get( i );
                // Show mode sends the same flag to both the Apli_Data display state and the
                // inspection attributes in Apli_Inspect.
                if (bSetShow)
                {
                    if (bSet)
                    {//表示
                        Bridge_Library.Apli_Data.ShowControl( 1, vName, vProperty );
                    }
                    else
                    {//非表示
                        Bridge_Library.Apli_Data.ShowControl( 0, vName, vProperty );
                    }
                    //点検個別属性
                    if (bSet)
                    {//表示
                        Apli_Inspect.ShowControl( 1, vName, vProperty );
                    }
                    else
                    {//非表示
                        Apli_Inspect.ShowControl( 0, vName, vProperty );
                    }
                }
                else
                {
                    // Clear mode first forces the layer visible, then sets its material: the clear
                    // number when clearing, or the fixed number 244 when unclearing.
                    Bridge_Library.Apli_Data.ShowControl( 1, vName, vProperty );
                    if (bSet)
                    {//クリアする
                        Apli_Data.MaterialControl( iNo, vName, vProperty );
                    }
                    else
                    {//クリアしない
                        Apli_Data.MaterialControl( 244, vName, vProperty );
                    }
                }
            }//for ( 

            //ツリーの表示の更新
            foreach ( System.Windows.Forms.TreeNode del in clNodes )
            {
                if (del != null )
                {
                    if (bSetShow)
                    {
                        if (bSet)
                        {//表示
                            // Show mode passes -1 as the clear flag, so the transparency part of
                            // each icon stays as it is.
                            ModTreeImage_Data( del, 1, -1 );
                        }
                        else
                        {//非表示
                            ModTreeImage_Data( del, 0, -1 );
                        }
                    }//if (bSetShow
                    else
                    {
                        if (bSet)
                        {//クリアする
                            // Clear mode passes 1 as the show flag to match the forced show above,
                            // so a hidden node becomes a shown, clear node.
                            ModTreeImage_Data( del, 1, 1 );
                        }
                        else
                        {//クリアしない
                            ModTreeImage_Data( del, 1, 0 );
                        }
                    }//else
                }
            }
            
            Apli_View.Redraw();

            // The wait cursor set at the start is reset only after the redraw.
            Viewer.FormControl_MainView.ResetCursor();
            Viewer.FormControl_MainView.SetFocus();
        }

        /// <summary>
        /// Shows the entities tagged on the given nodes; nodes without an integer Tag are ignored.
        /// </summary>
        public static void Edit_Show( List<System.Windows.Forms.TreeNode> clNodes )
        {
            Edit_ShowControl( clNodes, true );
        }

        /// <summary>
        /// Hides the entities tagged on the given nodes.
        /// </summary>
        public static void Edit_NoShow( List<System.Windows.Forms.TreeNode> clNodes )
        {
            Edit_ShowControl( clNodes, false );
        }

        /// <summary>
        /// Hides the currently picked entity and the current inspection group, each only when its
        /// id is not -1. It then passes -1, 0 and -1 to one of FormControl_Layer's icon updates and
        /// clears every highlight. The locate-model count picks the update: the model-set one when
        /// at least one locate model exists, otherwise the data-set one.
        /// </summary>
        public static unsafe void Edit_NoShow()
        {
            int iPickEntyId;
            int iGrpId;
            int iCount;

            Bridge_Library.Apli_Data.GetPickInfo( &iPickEntyId );
            Bridge_Library.Apli_LocateModel.GetCount( &iCount );
            Bridge_Library.Apli_Inspect.GetCurEntyId( &iGrpId );
            
            Viewer.FormControl_MainFrame.ShowEditMenu(3);

            if ( iPickEntyId != -1 )
            {
                Bridge_Library.Apli_Data.ParamControl( iPickEntyId, (int)BL_PARAMCONTROL.NOSHOW, -1, null, null, null, null, null );
            }
            if ( iGrpId != -1 )
            {
                Bridge_Library.Apli_Data.ParamControl( iGrpId, (int)BL_PARAMCONTROL.NOSHOW, -1, null, null, null, null, null );
            }
            
            if (0 < iCount)
            {
                Viewer.FormControl_Layer.Form_ModTreeImage_Model( -1, 0, -1 );
            }
            else
            {
                Viewer.FormControl_Layer.Form_ModTreeImage( -1, 0, -1 );
            }

            // ハイライトを全部消す
            Bridge_Library.Apli_Highlight.Clear();

            Apli_View.Redraw();
        }

        /// <summary>
        /// Shows or hides each node's tagged entity, then moves that node's whole subtree to the
        /// matching model icon state, although the engine call targets only the node's own id. Tag
        /// is read through ToString and TryParse, so any Tag whose text is an integer works, and
        /// path nodes without a Tag are skipped.
        /// </summary>
        private static unsafe void Edit_ShowControl( List<System.Windows.Forms.TreeNode> clNodes, bool bShow )
        {
            int iTag;

            Viewer.FormControl_MainView.SetCursor_Wait();

            foreach ( System.Windows.Forms.TreeNode del in clNodes )
            {
                if (del != null)
                {
                    if (del.Tag != null)
                    {
                        if (int.TryParse( del.Tag.ToString(), out iTag ))
                        {
                            if (bShow)
                            {
                                Bridge_Library.Apli_Data.ParamControl( iTag, (int)BL_PARAMCONTROL.SHOW, -1, null, null, null, null, null );
                                ModTreeImage_Model( del, 1, -1 );
                            }
                            else
                            {
                                Bridge_Library.Apli_Data.ParamControl( iTag, (int)BL_PARAMCONTROL.NOSHOW, -1, null, null, null, null, null ); // hide
                                ModTreeImage_Model( del, 0, -1 );
                            }
                        }
                    }
                }
            }

            // Redraws once after all nodes are processed, not once per node.
            Apli_View.Redraw();

            Viewer.FormControl_MainView.ResetCursor();
            Viewer.FormControl_MainView.SetFocus();
        }

        //--------------------------------------
        //クリア解除
        //--------------------------------------
        public static void Edit_Clear( List<System.Windows.Forms.TreeNode> clNodes )
        {
            // Makes each node's tagged entity transparent with the current clear material.
            Edit_ClearControl( clNodes, true );
        }

        public static void Edit_NotClear( List<System.Windows.Forms.TreeNode> clNodes )
        {
            // Restores the material of each node's tagged entity through RESET_MAT.
            Edit_ClearControl( clNodes, false );
        }

        /// <summary>
        /// Clears or unclears node by node, reading the clear material number once before the loop.
        /// Each node's subtree then gets show flag 1, with clear flag 1 or 0.
        /// </summary>
        private static unsafe void Edit_ClearControl( List<System.Windows.Forms.TreeNode> pItems, bool bClear )
        {
            int iTag;
            int iNo;

            VVL_ClearMaterial.GetNo( &iNo );

            Viewer.FormControl_MainView.SetCursor_Wait();
            foreach ( System.Windows.Forms.TreeNode del in pItems )
            {
                if (del != null)
                {
                    if (del.Tag != null)
                    {
                        if (int.TryParse( del.Tag.ToString(), out iTag ))
                        {
                            // The highlight is removed before transparency is changed, with
                            // SHOW, which is also the show command in Edit_ShowControl. So
                            // clearing or restoring transparency also shows the target, matching
                            // iShow=1 in the icon update.
                            if (bClear)
                            {
                                //ハイライト解除
                                Bridge_Library.Apli_Data.ParamControl( iTag, (int)BL_PARAMCONTROL.SHOW, -1, null, null, null, null, null );
                                //クリア：クリア
                                Bridge_Library.Apli_Data.ParamControl( iTag, (int)BL_PARAMCONTROL.BL_PARAMCONTROL_SETCLEAR_MODE, iNo, null, null, null, null, null );

                                // Show flag 1 matches the SHOW sent above, and clear flag 1 moves
                                // shown icons to their clear variant.
                                ModTreeImage_Model( del, 1, 1 );
                            }
                            else
                            {
                                //ハイライト解除
                                Bridge_Library.Apli_Data.ParamControl( iTag, (int)BL_PARAMCONTROL.SHOW, -1, null, null, null, null, null );
                                //クリア：クリア解除
                                Bridge_Library.Apli_Data.ParamControl( iTag, (int)BL_PARAMCONTROL.RESET_MAT, -1, null, null, null, null, null );

                                // Clear flag 0 returns clear icons to their opaque variants,
                                // keeping them shown.
                                ModTreeImage_Model( del, 1, 0 );
                            }
                        }
                    }
                }
            }

            Apli_View.Redraw();

            Viewer.FormControl_MainView.ResetCursor();
            Viewer.FormControl_MainView.SetFocus();
        }

        /// <summary>
        /// Acts on the current pick instead of a node list.
        /// </summary>
        public static void Edit_Clear()
        {
            Edit_ClearControl( true );
        }

        /// <summary>
        /// Removes transparency from the current pick instead of a node list.
        /// </summary>
        public static void Edit_NotClear()
        {
            Edit_ClearControl( false );
        }

        /// <summary>
        /// Sets or removes transparency on the currently picked entity only, skipping the engine
        /// call when nothing is picked (id -1). It then passes -1, 1 and iClear to
        /// FormControl_Layer's icon update and clears all highlights. Removing transparency sends
        /// SETCLEAR_OFF with material -1, unlike the RESET_MAT command that the node-based overload
        /// uses.
        /// </summary>
        public static unsafe void Edit_ClearControl( bool bClear )
        {
            int iPickEntyId;
            int iNo;
            int iCount;

            BL_PARAMCONTROL eCtrl;
            int iClear;

            if (bClear)
            {
                eCtrl = BL_PARAMCONTROL.BL_PARAMCONTROL_SETCLEAR_MODE;
                // Clearing uses the current clear material number; unclearing sends -1 in its
                // place.
                VVL_ClearMaterial.GetNo( &iNo );
                iClear = 1;
            }
            else
            {
                eCtrl = BL_PARAMCONTROL.BL_PARAMCONTROL_SETCLEAR_OFF;
                iNo = -1;
                iClear = 0;
            }

            Bridge_Library.Apli_Data.GetPickInfo( &iPickEntyId );
            Bridge_Library.Apli_LocateModel.GetCount( &iCount );

            Viewer.FormControl_MainFrame.ShowEditMenu(3);

            if ( iPickEntyId != -1 )
            {
                Bridge_Library.Apli_Data.ParamControl( iPickEntyId, (int)eCtrl, iNo, null, null, null, null, null );
            }

            // A positive locate-model count selects the model-set icon update; otherwise the
            // data-set one runs.
            if (0 < iCount)
            {
                Viewer.FormControl_Layer.Form_ModTreeImage_Model( -1, 1, iClear );
            }
            else
            {
                Viewer.FormControl_Layer.Form_ModTreeImage( -1, 1, iClear );
            }

            // ハイライトを全部消す
            Bridge_Library.Apli_Highlight.Clear();

            Apli_View.Redraw();
        }


        //--------------------------------------
        //3Dでピック
        //--------------------------------------
        public static unsafe void Edit_3D_Pick( Apli_TreeView.TREE_TYPE eType, System.Windows.Forms.TreeView clTreeView )
        {
            // Picks in the 3D view every layer selected in FormControl_Layer, then updates the
            // tree icon of each picked entity using its color and material info. The mode-0 call
            // with empty name and property runs before the per-layer mode-1 calls. GetPickInfo is
            // read only after all of them, so the icon pass covers whatever the pick list holds
            // after the last call.
            VVL_LONGs vEntyIds = new VVL_LONGs();

            uint i;

            int iCol;
            int iMat;

            VVL_LONGs vIds = new VVL_LONGs();

            VVL_AnsiString vAName = new VVL_AnsiString();
            VVL_AnsiString vAProperty = new VVL_AnsiString();

            VVL_TStringList vLNames = new VVL_TStringList();
            VVL_TStringList vLPropertys = new VVL_TStringList();
            VVL_TStringList vLTexts = new VVL_TStringList();

            vIds.Clear();

            Bridge_Library.FormControl_Main.SetCursor_Wait();

            vAName.sString = "";
            vAProperty.sString = "";
            Bridge_Library.Apli_Data.PickControl_Main( 0, vAName, vAProperty, null, 0, 0 );

            //選択しているすべての図層に対して実行
            Viewer.FormControl_Layer.Form_GetCurTreeName_UpperPath_Ex( ref vLNames, ref vLPropertys, ref vLTexts );

            // One mode-1 call per selected layer, matched by that layer's name and property text.
            for ( i = 0; i < vLNames.nCount; i++ )
            {
                vAName.sString = vLNames.Get( i );
                vAProperty.sString = vLPropertys.Get( i );
                Bridge_Library.Apli_Data.PickControl_Main( 1, vAName, vAProperty, null, 1, 0 ); // ピック：属性でピックやんけ！
            }
            // Collects the picked entity ids into vIds for the icon pass.
            Bridge_Library.Apli_Data.GetPickInfo( vIds );
            for ( i = 0; i < vIds.nCount; i++ )
            {
                Apli_Data.GetColMatInfo( vIds.Get( i ), &iCol, &iMat );
                Viewer.FormControl_Layer.Form_ModTreeImage( vIds.Get( i ), iCol, iMat );
            }
            Bridge_Library.FormControl_Main.PopMenuShowControl();

            Apli_View.Redraw();

            Bridge_Library.FormControl_Main.ResetCursor();
            Bridge_Library.FormControl_Main.SetFocus();
        }

        /// <summary>
        /// Single-id form of the list overload.
        /// </summary>
        public static void Edit_3D_Pick( int iGrpId )
        {
            List<int> clGrpIds = new List<int>();
            clGrpIds.Add( iGrpId );
            Edit_3D_Pick( ref clGrpIds );
        }

        /// <summary>
        /// Highlights the given entities. Each one's tree icon is updated from its color and
        /// material info, and then a single PickControl_Main call passes all ids at once. A null or
        /// empty list returns before the wait cursor is set, so no cursor state needs restoring.
        /// </summary>
        public static unsafe void Edit_3D_Pick( ref List<int> clGrpIds )
        {
            int iCol;
            int iMat;

            VVL_LONGs vIds = new VVL_LONGs();

            if (clGrpIds == null || clGrpIds.Count == 0)
            {
                return;
            }

            Bridge_Library.FormControl_Main.SetCursor_Wait();

            vIds.Clear();
            foreach ( int iGrpId in clGrpIds )
            {
                vIds.Add( iGrpId );
                Apli_Data.GetColMatInfo( iGrpId, &iCol, &iMat );

                Viewer.FormControl_Layer.Form_ModTreeImage_Model( iGrpId, iCol, iMat );
            }

            Bridge_Library.Apli_Data.PickControl_Main( 1, null, null, vIds, 0, 0 ); //選択しましたフラグ設定＝ハイライター

            Apli_View.Redraw();

            Bridge_Library.FormControl_Main.ResetCursor();
            Bridge_Library.FormControl_Main.SetFocus();
        }

        //--------------------------------------
        //ズーム
        //--------------------------------------
        public static void Edit_3D_Zoom( Apli_TreeView.TREE_TYPE eType, System.Windows.Forms.TreeView clTreeView )
        {
            // Fits the 3D view to every layer selected in FormControl_Layer by passing the name
            // and property lists together in one call.
            VVL_TStringList vLNames = new VVL_TStringList();
            VVL_TStringList vLPropertys = new VVL_TStringList();
            VVL_TStringList vLTexts = new VVL_TStringList();

            //選択しているすべての図層に対して実行
            Viewer.FormControl_Layer.Form_GetCurTreeName_UpperPath_Ex( ref vLNames, ref vLPropertys, ref vLTexts );
            Bridge_Library.Apli_Data.ViewFitControl_Ex( vLNames, vLPropertys, -1, null, null, 0, null );
            Apli_View.Redraw();
            Bridge_Library.FormControl_Main.SetFocus();
        }

        /// <summary>
        /// Fits the view to the given entities. An id with locate data is used as it is; any other
        /// id is replaced by its direct children, one level down. A null or empty list returns
        /// before the wait cursor is set. If the fit fails, the cursor is reset and the method
        /// returns without redraw or focus; if no ids were collected, the fit is skipped but the
        /// redraw still runs.
        /// </summary>
        public static unsafe void Edit_3D_Zoom( ref List<int> clGrpIds )
        {
            int iRet;
            uint i;
            VVL_LONGs vChildEntyIds = new VVL_LONGs();
            VVL_LONGs vEntyIds = new VVL_LONGs();
            VVL_AnsiString vName = new VVL_AnsiString();
            VVL_AnsiString vPpty = new VVL_AnsiString();

            if (clGrpIds == null || clGrpIds.Count == 0)
            {
                return;
            }
            Bridge_Library.FormControl_Main.SetCursor_Wait();

            foreach ( int iGrpId in clGrpIds )
            {
                // A return value of 0 from GetLocateData marks a locate entity, which is fitted
                // directly.
                iRet = Bridge_Library.Apli_Data.GetLocateData( iGrpId, null,null ); // モード別木構造だよーん
                if (0 == iRet)
                { // 配置データならそのまま突っ込む
                    vEntyIds.Add( iGrpId );
                    continue;
                }

                // 子ノードに分割だよん
                VVL_Entity.GetChildren( iGrpId, vChildEntyIds );
                // Children are appended in the order GetChildren returns them.
                for ( i = 0; i < vChildEntyIds.nCount; i++ )
                { // 子ノードを順にEntyIdに突っ込むよ
                    vEntyIds.Add( vChildEntyIds.Get( i ) );
                }
            }
            if (vEntyIds.nCount != 0)
            {
                vName.sString = "";
                vPpty.sString = "";
                iRet = Bridge_Library.Apli_Data.ViewFitControl( vName, vPpty, -1, vEntyIds, null, 0, null );
                if (0 != iRet)
                {
                    Bridge_Library.FormControl_Main.ResetCursor();
                    return;
                }
            }
            Apli_View.Redraw();

            Bridge_Library.FormControl_Main.ResetCursor();
            Bridge_Library.FormControl_Main.SetFocus();
        }

        //--------------------------------------
        //色
        //--------------------------------------
        public static unsafe void Edit_Color_Set( Apli_TreeView.TREE_TYPE eType, System.Windows.Forms.TreeView clTreeView )
        {

            // Asks for a color, converts it to a palette index with GetIndexfromRGB, and applies
            // that index to every selected layer. Cancelling the dialog changes nothing, and the
            // finally block disposes the dialog in both cases.
            uint i;

            int iIdx;

            VVL_AnsiString vOutName = new VVL_AnsiString();
            VVL_AnsiString vOutProperty = new VVL_AnsiString();

            VVL_TStringList vCurNames = new VVL_TStringList();
            VVL_TStringList vCurPropertys = new VVL_TStringList();
            VVL_TStringList vTexts = new VVL_TStringList();

            ColorDialog cDlg = new ColorDialog();
            try
            {
                if (cDlg.ShowDialog() == DialogResult.OK)
                {
                    System.Drawing.Color color = cDlg.Color;

                    unsafe
                    {
                        VVL_Color.GetIndexfromRGB( color.R, cDlg.Color.G, cDlg.Color.B, &iIdx );
                    }

                    //選択しているすべての図層に対して実行
                    Viewer.FormControl_Layer.Form_GetCurTreeName_UpperPath_Ex( ref vCurNames, ref vCurPropertys, ref vTexts );
                    // The index is computed once and reused for every selected layer.
                    for ( i = 0; i < vCurNames.nCount; i++ )
                    {
                        vOutName.sString = vCurNames.Get( i );
                        vOutProperty.sString = vCurPropertys.Get( i );

                        Bridge_Library.Apli_Data.ColorControl( iIdx, vOutName, vOutProperty );
                    }

                    Apli_View.Redraw();

                    Bridge_Library.FormControl_Main.SetFocus();
                }//if (cDlg.ShowDialog() == DialogResult.OK)
            }
            finally
            {
                if (cDlg != null)
                {
                    ((System.IDisposable)(cDlg)).Dispose();
                }
            }//try
        }

        /// <summary>
        /// Restores the color of every selected layer through ColorReset, then redraws once.
        /// </summary>
        public static unsafe void Edit_Color_Reset( Apli_TreeView.TREE_TYPE eType, System.Windows.Forms.TreeView clTreeView )
        {
            uint i;

            int iOldColorIdx;

            VVL_AnsiString vOutName = new VVL_AnsiString();
            VVL_AnsiString vOutProperty = new VVL_AnsiString();

            VVL_TStringList vCurNames = new VVL_TStringList();
            VVL_TStringList vCurPropertys = new VVL_TStringList();
            VVL_TStringList vTexts = new VVL_TStringList();

            //選択しているすべての図層に対して実行
            Viewer.FormControl_Layer.Form_GetCurTreeName_UpperPath_Ex( ref vCurNames, ref vCurPropertys, ref vTexts );
            for ( i = 0; i < vCurNames.nCount; i++ )
            {
                vOutName.sString = vCurNames.Get( i );
                vOutProperty.sString = vCurPropertys.Get( i );

                Bridge_Library.Apli_Data.ColorReset( vOutName, vOutProperty, &iOldColorIdx );
            }

            Apli_View.Redraw();

            Bridge_Library.FormControl_Main.SetFocus();
        }

        //--------------------------------------
        //重量計算
        //--------------------------------------
        public static unsafe void Edit_Calc_Weight( Apli_TreeView.TREE_TYPE eType, System.Windows.Forms.TreeView clTreeView )
        {
            // Sums the computed member counts and weights over every selected layer and writes the
            // totals to the memo panel rather than a dialog.
            uint i;

            int iCalcMats;
            double dWeight;

            int iTotalCalcMats;
            double dTotalWeight;

            string sMsg;

            VVL_AnsiString vOutName = new VVL_AnsiString();
            VVL_AnsiString vOutProperty = new VVL_AnsiString();

            VVL_TStringList vCurNames = new VVL_TStringList();
            VVL_TStringList vCurPropertys = new VVL_TStringList();
            VVL_TStringList vTexts = new VVL_TStringList();

            iTotalCalcMats = 0;
            dTotalWeight = 0;

            //選択しているすべての図層に対して実行
            Viewer.FormControl_Layer.Form_GetCurTreeName_UpperPath_Ex( ref vCurNames, ref vCurPropertys, ref vTexts );
            for ( i = 0; i < vCurNames.nCount; i++ )
            {
                vOutName.sString = vCurNames.Get( i );
                vOutProperty.sString = vCurPropertys.Get( i );

                Bridge_Library.Apli_Data.CalcWeight( vOutName, vOutProperty, &iCalcMats, &dWeight );

                //合算
                iTotalCalcMats += iCalcMats;
                // Running totals across layers, starting from zero.
                dTotalWeight += dWeight;

            }

            // The weight is rounded to three decimals by scaling, adding 0.5 and truncating:
            // 12.34567 becomes 12346.17, truncates to 12346 and prints as 12.346.
            sMsg = "" +
                   "＜重量計算情報＞" + "\n" +
                   "総重量 = " + (int)(dTotalWeight * 1000 + 0.5) / 1000.0 +  "\n" +
                   "計算部材数 = " + iTotalCalcMats;
            Viewer.FormControl_Memo.SetText( sMsg );
        }

        #endregion

    }

}
