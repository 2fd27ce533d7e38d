/*
 * Writes a structural model as an IFC file in STEP physical-file form, where each entity is one
 * "#n = ENTITY(...);" line and "$" marks an unset value. SaveData opens the file, writes the
 * header and the fixed project, geometry, postal, site and building entities, then walks the
 * model's members, reserving a block of entity numbers for each and storing its entity text in a
 * tTree found by the member's name. One counter, localset, is passed by ref through the helpers to
 * hand out entity numbers, and after each member the tree is given the next free number through
 * modifySeq. Once every member is placed, the tree is sorted and ifcOutModel writes each node's
 * stored lines, first adding the placement, proxy and relationship entities that node type needs.
 * The smaller methods each format one IFCSITE, IFCBUILDING, IFCBUILDINGSTOREY,
 * IFCBUILDINGELEMENTPROXY or placement line, either straight to the writer or into a tree or node
 * to be written later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using OBDENOR.MM3D.Venus.Entity;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// 出力ファイルの形式がIFC
    /// </summary>
    public partial class M3IfcControls : M3OutputControl
    {
        /// <summary>
        /// Builds and writes the whole file in one pass; iProjectSeq is the first entity number,
        /// bOut turns bolt-hole output on, and the site parameters from bTrans to sy2 are only
        /// passed through to dataSiteOut; any exception is rethrown after the finally block closes
        /// the writer.
        /// </summary>
        private void SaveData(VnModel data, String filePathName, int iProjectSeq,
            string sTitle, Boolean bOut, Boolean bTrans, int iLocate, string sIdo, string sKeido, double sx1, double sy1, double sz1, double sx2, double sy2)
        {
            // Stays null until the stream is open, so the finally block closes only a writer that
            // was really created.
            StreamWriter writer = null;

            // These fixed names go to dataOut, dataSiteOut and dataBuilding1Out respectively;
            // topNode is passed by ref to most helpers below.
            string projectName = "Project";
            string siteName = "Site";
            string buildingName = "Build";
            string memberName;
            int topNode = 0;

            // localset is the shared entity-number counter: it starts at iProjectSeq and each
            // helper taking it by ref moves it forward, so the order of the calls below sets the
            // numbering.
            int localset = iProjectSeq;
            // Owner-history slot text for rooted entities: a reference to entity #2 for the first
            // project, or "$" when iProjectSeq is above 1.
            string owner = "#2";
            if (iProjectSeq > 1)
            {
                owner = "$";
            }

            try
            {
                // ファイルオープン
                FileStream stream = new FileStream(
                    filePathName, FileMode.Create);
                // FileMode.Create replaces any existing file, and every line is encoded with code
                // page 932, the same Shift-JIS code page the sJisToUnicode calls below refer to.
                writer = new StreamWriter(stream,
                    Encoding.GetEncoding(932));

                // ヘッダ
                isoStart(writer);

                // endSec is called here, after the header, and once more just before isoEnd at the
                // end of the file.
                headOut(writer);

                endSec(writer);

                // projectName goes into the first data entities; localset comes back at the number
                // used next.
                dataOut(writer, projectName, ref topNode, ref localset);
                // The number left in localset after dataOut becomes the postal reference; getSeq
                // turns it into the "#n" form, the same form used for every written label in
                // ifcOutModel.
                int postalSeq = localset;
                string cPostalSeq = getSeq(postalSeq);
                // For a later project the reference is written as "$" instead, so shape
                // presentations below do not point at an entity this call did not write.
                if (iProjectSeq > 1)
                {
                    cPostalSeq = "$";
                }

                // The same capture-and-blank pattern as above, now for the geometric context
                // number that the site, the building and ifcOutModel are given.
                dataGeometricOut(writer, ref localset);
                int geoSeq = localset;
                string cGeoSeq = getSeq(geoSeq);
                if (iProjectSeq > 1)
                {
                    cGeoSeq = "$";
                }

                dataPostalOut(writer, ref localset);
                // Takes the current number for the site placement and moves localset past it, so
                // the site entities written next start one higher.
                int fnodeLocalSeq = localset++;

                // Both are filled by ref: siteSeq by dataSiteOut and buildingRelease by
                // dataBuilding1Out; buildingRelease later becomes the building number the storey
                // is placed under.
                int siteSeq = 0;
                int buildingRelease = 0;
                dataSiteOut(writer, ref localset, ref topNode, iProjectSeq, cGeoSeq, fnodeLocalSeq, owner,
                    siteName, bTrans, iLocate, sIdo, sKeido, sx1, sy1, sz1, sx2, sy2, ref siteSeq);

                // Reserves the building placement number before dataBuilding1Out takes more
                // numbers from localset.
                int fBuildingLocal = localset++;
                dataBuilding1Out(writer, ref localset, ref topNode, siteSeq, fBuildingLocal, owner, cGeoSeq, buildingName, ref buildingRelease);
                // Reserved for the first building-to-storey relation, which ifcOutModel writes
                // through dataFirstRegOut.
                int fLocalSeq = localset++;

                // The tree is rooted at a storey node named sTitle that starts numbering at
                // localset; getID looks members up in it by name.
                tTree tree = new tTree(-1, sTitle, tnode.IFCBUILDINGSTOREY, localset, sTitle);

                // Passed to ifcOutModel as its site placement number: one past the site entity
                // number.
                int UPPER = siteSeq + 1;

                foreach (VnMemberBase mBase in data.Members)
                {

                    // 部材区分
                    string type = "Plate";
                    // The member kind defaults to "Plate"; only the first property named
                    // "memberType" is read, so a member with "memberType" = "Conc" and a later
                    // "memberType" = "Bar" is treated as "Conc".
                    for (int iv = 0; iv < mBase.Properties.Count; iv++)
                    {
                        if (mBase.Properties[iv].Name == "memberType")
                        {
                            type = mBase.Properties[iv].Value;
                            break;
                        }
                    }


                    memberName = mBase.Name;

                    // VnMember is written for "Conc" and "Plate", VnPipeMember for any kind, and
                    // VnWireMember for "Bar" and "Pc"; any other combination writes nothing for
                    // that member.
                    if (mBase is VnMember)          // 四角形要素
                    {
                        VnMember b = (VnMember)mBase;

                        if (type == "Conc")
                        {
                            // getID returning 0 means the name has no place in the tree, and the
                            // member is then left out of the file.
                            int partSeq = tree.getID(memberName);

                            if (partSeq != 0)
                            {
                                int subConcSeq = 0;

                                int topSeq = tree.getTopSeq(tnode.IFCPROJECT);

                                localset = partSeq;

                                int framelocalSeq = partSeq + 1;
                                // Numbers are laid out from partSeq; for partSeq = 100: frame
                                // placement 101, product 106, relation 107, block 108, object 113;
                                // the four numbers after the frame match the five-number span
                                // outSiteAxis uses for one placement.
                                int fstructProductLocalSeq = framelocalSeq + 4 + 1;    /* 一定間隔 */

                                int fStructProductRelocalSeq = fstructProductLocalSeq + 1;
                                int fstructMemberLocalSeq = fStructProductRelocalSeq + 1;
                                int fObjectlocalSeq = fstructMemberLocalSeq + 4 + 1;
                                // Numbers taken by the geometry and property helpers below start
                                // after the object number.
                                localset = fObjectlocalSeq;

                                string fuCode = tree.getName(tnode.IFCPROJECT); // 最上位名も取得する

                                string fuFullCode = tree.getFullName(tnode.IFCPROJECT); // 最上位フルパス名も取得する

                                // 構造体の枠
                                setBuildingElementProxyTree(tree, partSeq, owner, ref topNode, fuFullCode, fuCode, "", framelocalSeq);
                                // The frame is placed relative to the project-level number topSeq,
                                // while the concrete block is later placed relative to the part
                                // itself.
                                setlocalAxisMember(tree, framelocalSeq, topSeq);
                                setRelagTree(tree, fstructProductLocalSeq, owner, ref topNode, fuFullCode, fuCode, "", partSeq, fStructProductRelocalSeq);

                                // コンクリートブロック
                                setBuildingElementProxy(tree, -1, fStructProductRelocalSeq, owner, ref topNode, fuFullCode, fuCode,
                                    "躯体", fstructMemberLocalSeq, fObjectlocalSeq);
                                setlocalAxisMember(tree, fstructMemberLocalSeq, partSeq);
                                // GEOMETRIC / POSTAL
                                int geometreicSeq = setBrepMeshData(tree, -1, ref localset, cPostalSeq, b, ref subConcSeq);         // 四角形形状部材

                                // Ties the block's object entity to the mesh shape just returned.
                                setDefinitionShape(tree, -1, fObjectlocalSeq, geometreicSeq);
                                // Size and property sets are attached to the block product at
                                // fStructProductRelocalSeq and use subConcSeq from the mesh step.
                                setConcSize(tree, -1, fStructProductRelocalSeq, subConcSeq, fuFullCode, owner, ref topNode, b, ref localset); // PARA
                                setConcProperties(tree, -1, fStructProductRelocalSeq, subConcSeq, fuFullCode, owner, ref topNode, b, ref localset);

                                // シーケンス調整
                                localset++;
                                // Moving one past the last used number and giving it to the tree
                                // keeps the next member's block from reusing any of these numbers.
                                tree.modifySeq(localset);
                            }
                        }
                        else if (type == "Plate")
                        {
                            // Same lookup as the concrete case: a 0 result skips the member.
                            int partSeq = tree.getID(memberName);

                            if (partSeq != 0)
                            {

                                int topSeq = tree.getTopSeq(tnode.IFCPROJECT);

                                int baseSeq = partSeq;
                                int subPlateSeq = 0;

                                localset = partSeq;

                                // Layout for partSeq = 200: frame 201, relation 206, plate product
                                // 207, plate member 208, object 213; the relation is written last,
                                // once the child list is complete.
                                int framelocalSeq = baseSeq + 1;
                                int fRelagSeq = framelocalSeq + 4 + 1;

                                int fstructProductLocalSeq = fRelagSeq + 1;
                                int fstructMemberLocalSeq = fstructProductLocalSeq + 1;
                                int fObjectlocalSeq = fstructMemberLocalSeq + 4 + 1;

                                localset = fObjectlocalSeq;

                                // Both names come from the tree's project-level node and appear in
                                // every proxy and property set of this part.
                                string fuCode = tree.getName(tnode.IFCPROJECT); // 最上位名も取得する

                                string fuFullCode = tree.getFullName(tnode.IFCPROJECT); // 最上位フルパス名も取得する

                                // 構造体の枠
                                setBuildingElementProxyTree(tree, partSeq, owner, ref topNode, fuFullCode, fuCode, "", framelocalSeq);
                                // The frame is placed relative to topSeq and the plate member
                                // relative to the part number.
                                setlocalAxisMember(tree, framelocalSeq, topSeq);
                                setBuildingElementProxy(tree, -1, fstructProductLocalSeq, owner, ref topNode, fuFullCode,
                                    "鋼板", "", fstructMemberLocalSeq, fObjectlocalSeq);
                                setlocalAxisMember(tree, fstructMemberLocalSeq, partSeq);
                                // COMPLETE
                                int geometreicSeq = setBrepMeshData(tree, -1, ref localset, cPostalSeq, b, ref subPlateSeq);         // 四角形形状部材

                                setDefinitionShape(tree, -1, fObjectlocalSeq, geometreicSeq);

                                // Size and properties hang on the plate product and use the
                                // subPlateSeq set by the mesh step.
                                setPlateSize(tree, -1, fstructProductLocalSeq, subPlateSeq, fuFullCode, owner, ref topNode, b, ref localset); // PARA
                                setPlateProperties(tree, -1, fstructProductLocalSeq, subPlateSeq, fuFullCode, owner, ref topNode, b, ref localset);     // プロパティ

                                // Products linked to the part by setRelagTree: the plate first,
                                // then the bolt-hole group when one is written.
                                List<int> childList0 = new List<int>();
                                childList0.Add(fstructProductLocalSeq);

                                #region ボルト

                                // Parallel lists counting holes per distinct diameter; diameters
                                // within 0.1 of a stored one count as it, so 22.0, 22.05 and 24.0
                                // give diameters [22.0, 24.0] and counts [2, 1].
                                List<double> listDiameter = new List<double>();
                                List<int> listCount = new List<int>();

                                if (b.BoltHoles.Count > 0)
                                {
                                    // With bOut false no bolt entities are written, even when the
                                    // plate has holes.
                                    if (bOut)
                                    {

                                        // Trace from localset = 213: outRel 214, outObject 215,
                                        // localset moves to 219 so 215 to 219 form a placement
                                        // span, outDefine 220, outPresen 221; hole products then
                                        // start at 222.
                                        int outRel = ++localset;
                                        int outObject = outRel + 1;
                                        localset += 5;
                                        int outDefine = ++localset;
                                        int outPresen = ++localset;
                                        List<int> liDefSeq = new List<int>();
                                        for (int iIndex = 0; iIndex < b.BoltHoles.Count; iIndex++)
                                        {

                                            // Bolt孔モデル
                                            double rBoltDiameter = b.BoltHoles[iIndex].Diameter;
                                            double frontX = b.BoltHoles[iIndex].FrontX;
                                            double frontY = b.BoltHoles[iIndex].FrontY;
                                            double frontZ = b.BoltHoles[iIndex].FrontZ;
                                            double backX = b.BoltHoles[iIndex].BackX;
                                            double backY = b.BoltHoles[iIndex].BackY;
                                            double backZ = b.BoltHoles[iIndex].BackZ;
                                            double wSubX = backX - frontX;
                                            double wSubY = backY - frontY;
                                            double wSubZ = backZ - frontZ;
                                            // Distance between the hole's front and back points; a
                                            // hole shorter than 1 is skipped and is neither
                                            // counted nor given an entity.
                                            double wCita = Math.Sqrt(wSubX * wSubX + wSubY * wSubY + wSubZ * wSubZ);
                                            if (wCita >= 1)
                                            {
                                                // Each kept hole takes the next number for its own
                                                // product, and the group presentation later lists
                                                // all of them.
                                                int outStructProduct = ++localset;
                                                liDefSeq.Add(outStructProduct);

                                                int iUsedIndex = -1;
                                                for (int iUsedDiamIndex = 0; iUsedDiamIndex < listDiameter.Count; iUsedDiamIndex++)
                                                {
                                                    if (Math.Abs(rBoltDiameter - listDiameter[iUsedDiamIndex]) < 0.1)
                                                    {
                                                        iUsedIndex = iUsedDiamIndex;
                                                        listCount[iUsedIndex]++;
                                                        break;
                                                    }
                                                }
                                                if (iUsedIndex == -1)
                                                {
                                                    listCount.Add(1);
                                                    listDiameter.Add(rBoltDiameter);
                                                }

                                                // Writes the hole's solid at outStructProduct from
                                                // its diameter and end points, moving localset past
                                                // whatever extra entities it needs.
                                                setBoltModelDataHex(tree, ref topNode, ref localset, outStructProduct,   // DATA
                                                    rBoltDiameter,
                                                    frontX, frontY, frontZ, backX, backY, backZ);
                                            }
                                        }
                                        // The group proxy, placement, shape and properties are
                                        // written only when at least one hole passed the length
                                        // test.
                                        if (liDefSeq.Count > 0)
                                        {
                                            childList0.Add(outRel);                          // 関係
                                                                                             // 構造体の枠
                                            setBuildingElementProxy(tree, -1, outRel, owner, ref topNode, fuFullCode, "Bolt孔",
                                                "", outObject, outDefine);
                                            setlocalAxisMember(tree, outObject, partSeq);
                                            // COMPLETE
                                            setDefinitionShape(tree, -1, outDefine, outPresen);         // 形状定義
                                            // The group's presentation lists every kept hole
                                            // product from liDefSeq under the postal reference.
                                            setBoltShapePresen(tree, -1, outPresen, cPostalSeq, liDefSeq);            // グループ
                                            // The property set records each distinct diameter with
                                            // its hole count from the two parallel lists.
                                            setBoltProperties(tree, -1, outRel, fuFullCode, owner, ref topNode, listCount, listDiameter, ref localset);   // プロパティ
                                        }
                                    }
                                }

                                #endregion

                                // 部品に関係
                                setRelagTree(tree, fRelagSeq, owner, ref topNode, fuFullCode, fuCode, "", partSeq, childList0);

                                // シーケンス調整
                                localset++;
                                // Steps one past the last number used, bolts included, and gives
                                // it to the tree, as in the concrete case.
                                tree.modifySeq(localset);

                            }
                        }
                    }
                    else if (mBase is VnPipeMember)   // 管形要素
                    {
                        // Pipes are written for any memberType; the name lookup below still
                        // decides whether the pipe is written at all.
                        VnPipeMember pipe = (VnPipeMember)mBase;

                        // 構造体
                        int partSeq = tree.getID(memberName);

                        if (partSeq != 0)
                        {
                            int topSeq = tree.getTopSeq(tnode.IFCPROJECT);

                            int baseSeq = partSeq;


                            localset = partSeq;

                            int framelocalSeq = baseSeq + 1;
                            int fRelagSeq = framelocalSeq + 4 + 1;

                            int fBarProductLocalSeq = fRelagSeq + 1;
                            int fBarMemberLocalSeq = fBarProductLocalSeq + 1;
                            int fObjectlocalSeq = fBarMemberLocalSeq + 1;
                            int fPresenstationSeq = fObjectlocalSeq + 1;
                            int fMembersIndex = fPresenstationSeq + 1;

                            // After the step below localset is one past fMembersIndex, so the
                            // centre-line number is not taken again by the helpers that follow.
                            localset = fMembersIndex;

                            string fullpath = tree.getFullName(tnode.IFCPROJECT);

                            string siCode = tree.getTopName(tnode.IFCPROJECT);
                            string buCode = tree.getName(tnode.IFCPROJECT);
                            // The displayed code joins the top-level name and the project-level
                            // name, e.g. "A" and "B" give "A-B".
                            string code = siCode + "-" + buCode;

                            // Both diameters go to setBarSwept, which builds the swept pipe
                            // section along the centre line at fMembersIndex.
                            double rOutsideDiameter = pipe.BaseFigure.OutsideDiameter;
                            double rInsideDiameter = pipe.BaseFigure.InsideDiameter;
                            localset++;

                            // 構造体の枠
                            setBuildingElementProxyTree(tree, partSeq, owner, ref topNode, fullpath, code, "", framelocalSeq);
                            setlocalAxisMember(tree, framelocalSeq, topSeq);
                            setRelagTree(tree, fRelagSeq, owner, ref topNode, fullpath, code, "", partSeq, fBarProductLocalSeq);

                            // 構造体本体
                            setPipeModelData(tree, -1, ref localset, fMembersIndex, pipe);
                            // The pipe product uses the frame placement and points to its member
                            // entity.
                            setKan(tree, -1, fBarProductLocalSeq, owner, ref topNode, fullpath, code, "管",
                                    framelocalSeq, fBarMemberLocalSeq);
                            setDefinitionShape(tree, -1, fBarMemberLocalSeq, fObjectlocalSeq);
                            // COMPLETE
                            setBarShapePresen(tree, -1, fObjectlocalSeq, cPostalSeq, fPresenstationSeq);
                            // Sweeps the section along the centre line at fMembersIndex using the
                            // outside and inside diameters.
                            setBarSwept(tree, -1, fPresenstationSeq, fMembersIndex, rOutsideDiameter, rInsideDiameter);
                            setPipeSize(tree, -1, fPresenstationSeq, fullpath, owner, ref topNode, pipe, ref localset);
                            setPipeProperties(tree, -1, fBarProductLocalSeq, fullpath, owner, ref topNode, pipe, ref localset);

                            // Unlike the plate and concrete cases, localset is not stepped first;
                            // the tree gets it as it stands after the property set.
                            tree.modifySeq(localset);                   // 一応
                        }
                    }
                    else if (mBase is VnWireMember)   // バー形要素
                    {
                        VnWireMember wire = (VnWireMember)mBase;

                        // Plain round bar: the same block shape as the pipe, with a shape
                        // definition number placed before the presentation.
                        if (type == "Bar")          // 丸鋼バー（普通丸鋼バー）
                        {
                            // 構造体
                            int fPartSeq = tree.getID(memberName);

                            if (fPartSeq != 0)
                            {
                                int fTopSeq = tree.getTopSeq(tnode.IFCPROJECT);

                                int fBaseSeq = fPartSeq;

                                int fFramelocalSeq = fBaseSeq + 1;
                                int fRelagSeq = fFramelocalSeq + 4 + 1;

                                int fBarProductLocalSeq = fRelagSeq + 1;
                                int fBarMemberLocalSeq = fBarProductLocalSeq + 1;
                                int fObjectlocalSeq = fBarMemberLocalSeq + 4 + 1;
                                int fShapeDefinitionSeq = fObjectlocalSeq + 1;
                                int fPresenstationSeq = fShapeDefinitionSeq + 1;
                                int fMembersIndex = fPresenstationSeq + 1;

                                localset = fMembersIndex;

                                string fuFullCode = tree.getFullName(tnode.IFCPROJECT);

                                string siCode = tree.getTopName(tnode.IFCPROJECT);

                                string buCode = tree.getName(tnode.IFCPROJECT);

                                string code = siCode + "-" + buCode;

                                // Comment text and grade come from the member through the two
                                // helper calls and are written by setBarData.
                                string barCommet = getBarComent(mBase);

                                string barGrade = getBarGrade(mBase);

                                double diameter = wire.BaseFigure.OutsideDiameter;
                                // Stays 0 and is passed to setBarSwept in the slot where the pipe
                                // branch passes the inside diameter.
                                double exlength = 0;

                                // Section area from the diameter: with diameter 22, radius 11, 121
                                // × 3.141592654 × 0.001 × 0.001 ≈ 0.00038013; the two 0.001
                                // factors scale the squared radius by 1e-6.
                                double radius = diameter * 0.5;
                                double sectonArea = radius * radius * 3.141592654 * 0.001 * 0.001;//断面積
                                localset++;

                                // 構造体の枠
                                setBuildingElementProxyTree(tree, fPartSeq, owner, ref topNode, fuFullCode, code, "", fFramelocalSeq);
                                setlocalAxisMember(tree, fFramelocalSeq, fTopSeq);
                                setRelagTree(tree, fRelagSeq, owner, ref topNode, fuFullCode, code, "", fPartSeq, fBarProductLocalSeq);

                                // 構造体本体
                                double length = setBarModelData(tree, -1, ref localset, fMembersIndex, wire);
                                // 構造体の枠の部品に属性しているディレクトリへの出力
                                setBarData(tree, -1, ref topNode, fBarProductLocalSeq, owner, fuFullCode, code,
                                    barCommet, fBarMemberLocalSeq, fObjectlocalSeq, barGrade,
                                    diameter, sectonArea, length);
                                // The bar member is placed relative to the part, while the frame
                                // is placed relative to topSeq.
                                setlocalAxisMember(tree, fBarMemberLocalSeq, fPartSeq);
                                setDefinitionShape(tree, -1, fObjectlocalSeq, fShapeDefinitionSeq);
                                // COMPLETE
                                setBarShapePresen(tree, -1, fShapeDefinitionSeq, cPostalSeq, fPresenstationSeq);
                                setBarSwept(tree, -1, fPresenstationSeq, fMembersIndex, diameter, exlength);
                                setBarSize(tree, -1, fPresenstationSeq, fuFullCode, owner, ref topNode, wire, ref localset);
                                // Property sets are attached to the bar product; setBarSize is
                                // tied to the presentation number instead.
                                setBarProperties(tree, -1, fBarProductLocalSeq, fuFullCode, owner, ref topNode, wire, ref localset);

                                tree.modifySeq(localset);                   // 一応
                            }

                        }
                        else if (type == "Pc")        // PC鋼材（PC鋼より線Ｂ種Ｂ形）
                        {
                            // PC steel uses the pipe-like block with one shape definition and no
                            // separate presentation number.
                            int partSeq = tree.getID(memberName);

                            if (partSeq != 0)
                            {
                                int baseSeq = partSeq;

                                int topSeq = tree.getTopSeq(tnode.IFCPROJECT);

                                localset = partSeq;

                                int framelocalSeq = baseSeq + 1;
                                int fRelagSeq = framelocalSeq + 4 + 1;
                                int fKanProductLocalSeq = fRelagSeq + 1;
                                int fKanLocalSeq = fKanProductLocalSeq + 1;
                                int fObjectlocalSeq = fKanLocalSeq + 1;
                                int fShapeDefinitionSeq = fObjectlocalSeq + 1;
                                int fMembersIndex = fShapeDefinitionSeq + 1;

                                localset = fMembersIndex;

                                string fuFullCode = tree.getFullName(tnode.IFCPROJECT);

                                string siCode = tree.getTopName(tnode.IFCPROJECT);

                                string buCode = tree.getName(tnode.IFCPROJECT);

                                string code = siCode + "-" + buCode;

                                // The text from getPcInsideKei becomes the second swept value;
                                // empty text leaves it at 0.
                                string inkei = getPcInsideKei(mBase);

                                double diameter = wire.BaseFigure.OutsideDiameter;
                                double exlength = 0;
                                if (inkei != "")
                                {
                                    exlength = Convert.ToDouble(inkei);
                                }

                                localset++;

                                // 構造体の枠
                                setBuildingElementProxyTree(tree, partSeq, owner, ref topNode, fuFullCode, code, "", framelocalSeq);
                                setlocalAxisMember(tree, framelocalSeq, topSeq);
                                setRelagTree(tree, fRelagSeq, owner, ref topNode, fuFullCode, code, "", partSeq, fKanProductLocalSeq);

                                // 構造体本体
                                setBarModelData(tree, -1, ref localset, fMembersIndex, wire);
                                // The product is written under the name "PCケーブル" with the frame
                                // placement and the member number.
                                setKan(tree, -1, fKanProductLocalSeq, owner, ref topNode, fuFullCode, code, "PCケーブル",
                                        framelocalSeq, fKanLocalSeq);
                                setDefinitionShape(tree, -1, fKanLocalSeq, fObjectlocalSeq);
                                // COMPLETE
                                setBarShapePresen(tree, -1, fObjectlocalSeq, cPostalSeq, fShapeDefinitionSeq);
                                // Sweeps the cable section along its centre line using the outside
                                // diameter and the value parsed above.
                                setBarSwept(tree, -1, fShapeDefinitionSeq, fMembersIndex, diameter, exlength);
                                setPcSize(tree, -1, fShapeDefinitionSeq, fuFullCode, owner, ref topNode, wire, ref localset);
                                setPcProperties(tree, -1, fKanProductLocalSeq, fuFullCode, owner, ref topNode, wire, ref localset);

                                // As with pipes, the tree gets localset as left after the property
                                // set.
                                tree.modifySeq(localset);                   // 一応
                            }
                        }
                    }
                }

                localset++;

                // シーケンス調整
                tree.sortSeq();
                // buildingRelease becomes the storey's parent building, cGeoSeq is passed in the
                // postal-reference slot, and fLocalSeq is the first relation number.
                ifcOutModel(buildingRelease, cGeoSeq, fLocalSeq, UPPER, tree, owner, ref topNode, writer);

                // ファイルの末尾
                endSec(writer);
                isoEnd(writer);
            }
            catch (Exception e)
            {
                // Rethrows so the caller sees the failure; the finally block still runs first.
                throw e;
            }
            finally
            {
                // If opening the FileStream failed, writer is still null and nothing is closed;
                // closing the StreamWriter also closes the FileStream it wraps.
                if (null != writer)
                {
                    // ファイルクローズ
                    writer.Close();
                    writer = null;
                    GC.Collect();
                }
            }
        }
        /// <summary>
        /// ディレクトリ出力処理
        /// </summary>
        /// <param name="iBuilding2Seq">第二建物全体ノードのシーケンス番号</param>
        /// <param name="cPostalSeq">ポステルシーケンス文字列</param>
        /// <param name="iFirstRelagSeq">最初relagシーケンス番号</param>
        private void ifcOutModel(
            int iBuilding2Seq, string cPostalSeq, int iFirstRelagSeq, int iSiteLocalSeq,
            tTree tree,
            string cOwner, ref int ic,
            StreamWriter writer)
        {
            // 出力
            foreach (tnode node in tree.tList)
            {
                // Only three node kinds produce output; nodes of any other type write nothing.
                if (node.nodeType == tnode.IFCDATA)
                {                           // IfcData
                    // Plain data nodes are sorted and their stored lines written as-is, each label
                    // made by getSeq from the stored number.
                    node.sortSeq();
                    foreach (ifcData data in node.dataList)
                    {               // out
                        // Each stored entity is written as "#n = text", so the text held in the
                        // node must already include the entity name and its closing ");".
                        writer.WriteLine(getSeq(data.getSeq()) + " = " + data.getData());
                    }
                }
                else if (node.nodeType == tnode.IFCLOCAL)
                {                      // ローカル座標系
                    // For node.iSeq = 50: proxy 50, placement 51, relation 56; the four numbers
                    // between follow the same five-number placement span used elsewhere.
                    int localSeq = node.iSeq;
                    int localset = localSeq++;
                    int upperNode = node.topNode;
                    // The placement's parent is the number the tree holds for the node's parent.
                    int upperSeq = tree.getSeq(upperNode);

                    int frameLocalSeq = localset + 1;

                    // 類似IFCツリー
                    Guid _guid20 = Guid.NewGuid();
                    // The GlobalId is the first 22 characters of the 32-digit hexadecimal "N" form
                    // of a fresh GUID, so each run gives new ids.
                    string _Guid20 = _guid20.ToString("N").Substring(0, 22);
                    setBuildingElementProxyTree(node, localset, cOwner, _Guid20,
                           node.cFullPath, node.cName, "", frameLocalSeq);
                    setLocalAxis(node, upperSeq, frameLocalSeq);

                    localSeq += 5;

                    // 類似IFCツリーの関係（１つの構造体プロダクト）
                    int releseSeq = localSeq++;
                    List<int> aRelease = new List<int>(); // 形状モデルのツリーを作成

                    foreach (int sub in node.childList)
                    {
                        // Each child index from the node is turned into that child's entity
                        // number, and the relation links all of them to the proxy at localset.
                        aRelease.Add(tree.getSeq(sub));
                    }
                    Guid _guid211 = Guid.NewGuid();
                    string _Guid211 = _guid211.ToString("N").Substring(0, 22);
                    setRelag(node, releseSeq, cOwner, _Guid211,
                        node.cFullPath, "", "", localset, aRelease);

                    // The lines are written after the proxy, placement and relation above are
                    // added, so they appear in the same output.
                    foreach (ifcData data in node.dataList)
                    {               // out
                        writer.WriteLine(getSeq(data.getSeq()) + " = " + data.getData());
                    }
                }
                else if (node.nodeType == tnode.IFCBUILDINGSTOREY)
                {
                    // For node.iSeq = 30: storey 30, placement 31, relation 36.
                    int storeySeq = node.iSeq;                                  // IFCBUIDLINGSTOREY文字列開始シーケンス
                    int outStorey = storeySeq++;
                    int outFBuilding = iBuilding2Seq;

                    int storeyLocalSeq = storeySeq++;

                    string element = ".ELEMENT.";
                    // BUILDING出力（第一建物ノード）
                    Guid _guid10 = Guid.NewGuid();
                    string _Guid10 = _guid10.ToString("N").Substring(0, 22);
                    // Written directly to the file, ahead of the storey node's own lines, linking
                    // building iBuilding2Seq to the storey at outStorey.
                    dataFirstRegOut(writer, iFirstRelagSeq, cOwner, iBuilding2Seq,
                        outStorey, _Guid10);

                    // BUILDING出力（第二建物ノード）
                    Guid _guid2 = Guid.NewGuid();
                    string _Guid2 = _guid2.ToString("N").Substring(0, 22);
                    setBuildingStorey(node, outStorey, cOwner, _Guid2,
                        node.cFullPath, node.cName, "モデル名", storeyLocalSeq, element);
                    // The storey placement is set under the building number given by the caller.
                    setLocalAxis(node, outFBuilding, storeyLocalSeq);

                    storeySeq += 4;
                    int storeyRel = storeySeq++;
                    List<int> childPro = new List<int>();
                    foreach (int upperpairSeq in node.childList)
                    {
                        // Child indexes become entity numbers, and setRelStructures relates them
                        // to the storey at outStorey.
                        childPro.Add(tree.getSeq(upperpairSeq));         // 形状モデルのツリーを作成
                    }

                    string Guid3 = Guid.NewGuid().ToString("N").Substring(0, 22);
                    // Both branches make the same setRelStructures call.
                    if (node.nodeType == tnode.IFCLOCAL)
                    {
                        setRelStructures(node, storeyRel, cOwner, Guid3,
                            node.cFullPath, node.cName, "", outStorey, childPro);        // コレクション *
                    }
                    else
                    {
                        setRelStructures(node, storeyRel, cOwner, Guid3,
                            node.cFullPath, node.cName, "", outStorey, childPro);        // コレクション *
                    }

                    // Written only after the storey, placement and relation have been added to the
                    // node.
                    foreach (ifcData data in node.dataList)
                    {               // out
                        writer.WriteLine(getSeq(data.getSeq()) + " = " + data.getData());
                    }
                }
            }
        }
        /// <summary>
        /// SITE出力
        /// </summary>
        private void outSite(StreamWriter writer, int iSiteSeq,
        string cOwner, string gid, string cv2, string cv3, int iLocalSeq,
        int iLatitude1, int iLatitude2, int iLatitude3, int iLatitude4,
        int iLongitude1, int iLongitude2, int iLongitude3, int iLongitude4,
        double rElevation)
        {
            // Writes one IFCSITE line straight to the file; the id and the two name texts are
            // passed through sJisToUnicode first.
            string _gid = sJisToUnicode(gid);
            string cv_2 = sJisToUnicode(cv2);
            string cv_3 = sJisToUnicode(cv3);
            string _iLocalSeq = "#" + iLocalSeq.ToString();

            string cLatitude = "$";
            // A latitude is written only when its first part is above -360; a fourth part is added
            // only when positive, so (35, 40, 12, 0) gives "(35,40,12)".
            if (iLatitude1 > -360)
            {
                cLatitude = "(" + iLatitude1.ToString() + "," + iLatitude2.ToString() + "," + iLatitude3.ToString();
                if (iLatitude4 > 0)
                {
                    cLatitude += "," + iLatitude4.ToString();
                }
                cLatitude += ")";
            }
            string cLongitude = "$";
            // The same pattern for longitude, with -90 as the limit for the first part.
            if (iLongitude1 > -90)
            {
                cLongitude = "(" + iLongitude1.ToString() + "," + iLongitude2.ToString() + "," + iLongitude3.ToString();
                if (iLongitude4 > 0)
                {
                    cLongitude += "," + iLongitude4.ToString();
                }
                cLongitude += ")";
            }
            string cElevation = "$";
            // Elevation is written with four decimals when positive and as "$" for zero or below.
            if (rElevation > 0)
            {
                cElevation = rElevation.ToString("F4");
            }

            string _iSiteSeq = "#" + iSiteSeq.ToString();
            writer.WriteLine(_iSiteSeq + " = IFCSITE('" + _gid + "'," + cOwner + ",'" + cv_2 + "','" + cv_3 + "',$," + _iLocalSeq + ",$, $, .ELEMENT.," +
                cLatitude + "," + cLongitude + "," + cElevation + ", $, $);");
        }
        /// <summary>
        /// BUIDLING出力（第一建物モデル）
        /// </summary>
        private void outBuilding1(StreamWriter writer, int iBuilding1Seq,
           string cOwner, string gid, string cv2, string cv3, string cPostalSeq, int iLocalSeq)
        {
            // Writes one IFCBUILDING line straight to the file with the placement reference and
            // cPostalSeq in the last slot.
            string _gid = sJisToUnicode(gid);
            string cv_2 = sJisToUnicode(cv2);
            string cv_3 = sJisToUnicode(cv3);
            string _iLocalSeq = "#" + iLocalSeq.ToString();

            string _iBuilding1Seq = "#" + iBuilding1Seq.ToString();
            string element = ".ELEMENT.";
            writer.WriteLine(_iBuilding1Seq + " = IFCBUILDING('" + _gid + "'," + cOwner + ",'" + cv_2 + "','" + cv_3 + "',$," + _iLocalSeq + ",$, $," +
                element + ",$,$," + cPostalSeq + ");");
        }
        /// <summary>
        /// BUIDLING出力（第二建物モデル）
        /// </summary>
        private void outBuilding2(StreamWriter writer, int iBuilding2Seq,
            string cOwner, string gid, string cv2, string cv3, string cPostalSeq, int iLocalSeq)
        {
            // Writes the same IFCBUILDING format as outBuilding1, under the number iBuilding2Seq.
            string _gid = sJisToUnicode(gid);
            string cv_2 = sJisToUnicode(cv2);
            string cv_3 = sJisToUnicode(cv3);
            string _iLocalSeq = "#" + iLocalSeq.ToString();

            string _iBuilding2Seq = "#" + iBuilding2Seq.ToString();
            string element = ".ELEMENT.";
            writer.WriteLine(_iBuilding2Seq + " = IFCBUILDING('" + _gid + "'," + cOwner + ",'" + cv_2 + "','" + cv_3 + "',$," + _iLocalSeq + ",$, $," +
                element + ",$,$," + cPostalSeq + ");");
        }
        /// <summary>
        /// SITE配置の出力
        /// </summary>
        private void outSiteAxis(StreamWriter writer, int iTopLocalSeq, int iLocalSeq,
                            double y1, double x1, double z1, double y2, double x2)
        {

            // Slot 0 names the parent placement, one past iTopLocalSeq, or "$" when iTopLocalSeq
            // is 0 or below.
            string[] localPoint = new string[5];
            string _Local = "#" + iLocalSeq.ToString();
            if (iTopLocalSeq > 0)
            {
                localPoint[0] = "#" + (iTopLocalSeq + 1).ToString();
            }
            else
            {
                localPoint[0] = "$";
            }

            // For iLocalSeq = 20: placement #20, axis #21, point #22, z direction #23, x direction
            // #24.
            for (int i = 1; i < 5; i++)
            {
                localPoint[i] = "#" + (++iLocalSeq).ToString();
            }
            writer.WriteLine(_Local + " = IFCLOCALPLACEMENT(" + localPoint[0] + "," + localPoint[1] + ");");
            writer.WriteLine(localPoint[1] + " = IFCAXIS2PLACEMENT3D(" + localPoint[2] + "," + localPoint[3] + "," + localPoint[4] + ");");

            // Plan length between (x1, y1) and (x2, y2); z is not part of it.
            double edgeLen = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));

            // With both points equal, the origin and the default axes are written and x1, y1 and
            // z1 are not used.
            if (edgeLen == 0)
            {
                writer.WriteLine(localPoint[2] + " = IFCCARTESIANPOINT((0., 0., 0.));");
                writer.WriteLine(localPoint[3] + " = IFCDIRECTION((0., 0., 1.));");
                writer.WriteLine(localPoint[4] + " = IFCDIRECTION((1., 0., 0.));");
            }
            else
            {
                string _x1 = x1.ToString("F4");
                string _y1 = y1.ToString("F4");
                string _z1 = z1.ToString("F4");
                writer.WriteLine(localPoint[2] + " = IFCCARTESIANPOINT((" + _x1 + "," + _y1 + "," + _z1 + "));");

                double xlen = x2 - x1;
                double ylen = y2 - y1;
                // Unit x direction in plan: from (0, 0) to (3, 4) the length is 5, giving
                // "0.60000000" and "0.80000000".
                double xw1 = xlen / edgeLen;
                double xw2 = ylen / edgeLen;

                string cxw1 = xw1.ToString("F8");
                string cxw2 = xw2.ToString("F8");

                // The z axis stays vertical; only the x direction turns with the two points.
                writer.WriteLine(localPoint[3] + " = IFCDIRECTION((0., 0., 1.));");
                writer.WriteLine(localPoint[4] + " = IFCDIRECTION((" + cxw1 + "," + cxw2 + ", 0.));");
            }
        }
        /// <summary>
        /// ディレクトリ出力処理（また、共用建築物コード）
        /// </summary>
        private void setBuildingTreesetBuilding(tnode node, int iBuildingSeq,
            string cOwner, string gid, string cv1, string cv2, string cv3, int iLocalSeq,
            string cElement,
            string cPostalSeq)
        {
            // Stores an IFCBUILDING line in the node under iBuildingSeq instead of writing it, so
            // it is output with that node.
            string _gid = sJisToUnicode(gid);
            string cv_2 = sJisToUnicode(cv2);
            string cv_3 = sJisToUnicode(cv3);
            string _iLocalSeq = "#" + iLocalSeq.ToString();

            node.setData(iBuildingSeq, "IFCBUILDING('" + _gid + "'," + cOwner + ",'" + cv_2 + "','" + cv_3 + "',$," + _iLocalSeq + ",$, $," +
                cElement + ",$,$," + cPostalSeq + ");");
        }
        /// <summary>
        /// ディレクトリ出力処理（また、共用建築物コード）
        /// </summary>
        private void setBuildingTree(tTree tree, int iBuildingSeq,
            string cOwner, ref int ic,
            string cv1, string cv2, string cv3, int iLocalSeq,
            string cElement,
            string cPostalSeq)
        {
            // Like the node version but with a fresh 22-character GUID, stored in the tree under
            // iBuildingSeq.
            Guid _guid =
                       Guid.NewGuid();
            string _Guid = _guid.ToString("N").Substring(0, 22);
            string _gid = sJisToUnicode(_Guid);
            string cv_2 = sJisToUnicode(cv2);
            string cv_3 = sJisToUnicode(cv3);
            string _iLocalSeq = "#" + iLocalSeq.ToString();

            tree.setData(iBuildingSeq, "IFCBUILDING('" + _gid + "'," + cOwner + ",'" + cv_2 + "','" + cv_3 + "',$," + _iLocalSeq + ",$, $," +
                cElement + ",$,$," + cPostalSeq + ");");
        }
        /// <summary>
        /// 建築物出力処理（IFCBUILDINGSTOREY）
        /// </summary>
        private void setBuildingStoreyTree(tTree tree, int iBuildingSeq,
            string cOwner, ref int ic,
            string cv1, string cv2, string cv3, int iLocalSeq, string cElement)
        {
            // Stores an IFCBUILDINGSTOREY line in the tree, with a fresh 22-character GUID and
            // cElement as the composition type.
            Guid _guid =
                       Guid.NewGuid();
            string _Guid = _guid.ToString("N").Substring(0, 22);
            string _gid = sJisToUnicode(_Guid);
            string cv_2 = sJisToUnicode(cv2);
            string cv_3 = sJisToUnicode(cv3);
            string _iLocalSeq = "#" + iLocalSeq.ToString();

            tree.setData(iBuildingSeq, "IFCBUILDINGSTOREY('" + _gid + "'," + cOwner + ",'" + cv_2 + "','" + cv_3 + "',$," + _iLocalSeq + ",$, $," +
                cElement + ",$);");
        }
        /// <summary>
        /// ディレクトリ出力処理
        /// </summary>
        private void setBuildingElementProxyTree(tTree tree, int iBuildingSeq, string cOwner, ref int ic,
             string cv1, string cv2, string cv3,
            int iLocalSeq, int iBoltSeq)
        {
            // Proxy with a shape: the seventh slot references iBoltSeq, and the placement slot
            // references iLocalSeq.
            string cdv1 = sJisToUnicode(cv1);
            string cd_2 = sJisToUnicode(cv2);
            string cd_3 = sJisToUnicode(cv3);
            string _iLocalSeq = "#" + iLocalSeq.ToString();
            string _iBoltSeq = "#" + iBoltSeq.ToString();

            string cGID;

            Guid _guid =
            Guid.NewGuid();
            cGID =
                _guid.ToString("N").Substring(0, 22);

            tree.setData(iBuildingSeq, "IFCBUILDINGELEMENTPROXY('" + cGID + "'," + cOwner + ",'" + cd_2 + "','" + cd_3 + "',$," + _iLocalSeq + "," + _iBoltSeq + ",$,$);");
        }
        /// <summary>
        /// ディレクトリ出力処理
        /// </summary>
        private void setBuildingElementProxyTree(tTree tree, int iBuildingSeq, string cOwner, ref int ic,
             string cv1, string cv2, string cv3,
            int iLocalSeq)
        {
            // Proxy without a shape: the representation slot is "$" and only the placement is
            // referenced.
            string cdv1 = sJisToUnicode(cv1);
            string cd_2 = sJisToUnicode(cv2);
            string cd_3 = sJisToUnicode(cv3);
            string _iLocalSeq = "#" + iLocalSeq.ToString();

            string cGID;

            Guid _guid =
            Guid.NewGuid();
            cGID =
                _guid.ToString("N").Substring(0, 22);

            tree.setData(iBuildingSeq, "IFCBUILDINGELEMENTPROXY('" + cGID + "'," + cOwner + ",'" + cd_2 + "','" + cd_3 + "',$," + _iLocalSeq + ",$,$,$);");
        }
        /// <summary>
        /// ディレクトリ出力処理
        /// </summary>
        private void setBuildingElementProxyTree(tnode node, int iBuildingSeq, string cOwner, string gid,
             string cv1, string cv2, string cv3,
            int iLocalSeq)
        {
            // Node version: the caller supplies the GlobalId, which is written as given while the
            // two names are converted first.
            string cdv1 = sJisToUnicode(cv1);
            string cd_2 = sJisToUnicode(cv2);
            string cd_3 = sJisToUnicode(cv3);
            string _iLocalSeq = "#" + iLocalSeq.ToString();

            node.setData(iBuildingSeq, "IFCBUILDINGELEMENTPROXY('" + gid + "'," + cOwner + ",'" + cd_2 + "','" + cd_3 + "',$," + _iLocalSeq + ",$,$,$);");
        }
        /// <summary>
        /// 建築物出力処理（IFCBUILDINGSTOREY）
        /// </summary>
        private void setBuildingStorey(tnode node, int iBuildingSeq, string cOwner, string gid, string cv1, string cv2, string cv3, int iLocalSeq, string cElement)
        {
            // Stores an IFCBUILDINGSTOREY line in the node; ifcOutModel calls this with the storey
            // number and its placement number.
            string _gid = sJisToUnicode(gid);
            string cv_2 = sJisToUnicode(cv2);
            string cv_3 = sJisToUnicode(cv3);
            string _iLocalSeq = "#" + iLocalSeq.ToString();

            node.setData(iBuildingSeq, "IFCBUILDINGSTOREY('" + _gid + "'," + cOwner + ",'" + cv_2 + "','" + cv_3 + "',$," + _iLocalSeq + ",$, $," +
                       cElement + ",$);");
        }
    }
}
