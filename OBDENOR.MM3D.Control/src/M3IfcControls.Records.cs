/*
 * Writes the entities of an IFC model in ISO 10303-21 text form. Small methods each format one
 * entity, such as a placement, point, curve, swept or extruded solid, reinforcing bar, style chain
 * or property set, and hand it to a tTree with its #number. The file framing, the header and the
 * project, site and building entries are written straight to a StreamWriter instead. Methods that
 * create entities take their numbers from a shared counter passed by ref as iCount, and they
 * reserve all the numbers they need before writing, so an entry can refer to a number whose entity
 * comes later. References between entities are built as "#n" text by getSeq and getChildList. The
 * site and building methods chain through dataFirstRegOut, which ties each new object to the one
 * above it: project to site, site to first building, and first building to second.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using System.IO;

using OBDENOR.Common;
using OBDENOR.Common.Mathematics;
using OBDENOR.MM3D.Interference.Entity;
using OBDENOR.MM3D.Model.Entity;

using OBDENOR.MM3D.Venus.Entity;

namespace OBDENOR.MM3D.Control
{
    public partial class M3IfcControls : M3OutputControl
    {
        #region まるめ
        /// <summary>
        /// Writes the five-entity style chain that colours the solid #iSweptSeq: styled item, style
        /// assignment, surface style, shading and RGB colour, each pointing at the next. All five
        /// numbers are taken from iCount in a row before any entry is written, so each entry can
        /// name its successor. With iCount at 40, the chain is #40 to #44 and iCount leaves at 45.
        /// </summary>
        void setPcSize(tTree tree, int id, int iSweptSeq, string cFullName, string cOwner, ref int ic, VnWireMember member, ref int iCount)
        {
            M3PcSizeControl pcc = new M3PcSizeControl();
            // 講義資料をもとに、マルメ鋼の座標登録
            List<int> iStyleTable = new List<int>(); // スタイル登録

            // 次にする工程で使う変数の初期化
            int iStyle1, iStyle2, iStyle3, iStyle4, iStyle5;
            double dRed, dGreen, dBlue;

            iStyle1 = iCount++;
            iStyle2 = iCount++;
            iStyle3 = iCount++;
            iStyle4 = iCount++;
            iStyle5 = iCount++;

            // ここからスタイル
            // スタイル登録
            iStyleTable.Add(iStyle1);
            // The styled item ties the geometry #iSweptSeq to the assignment; the trailing $
            // leaves the style name unset.
            tree.setData(id, iStyle1, "IFCSTYLEDITEM(#" + iSweptSeq.ToString() + ",(#" + iStyle2.ToString() + "),$);");
            // アサインメント
            iStyleTable.Add(iStyle2);
            tree.setData(id, iStyle2, "IFCPRESENTATIONSTYLEASSIGNMENT((#" + iStyle3.ToString() + "));");
            // 課題作成要領を参考にステイン表記訂正
            iStyleTable.Add(iStyle3);
            // .POSITIVE. applies the surface style to the positive side of the surface.
            tree.setData(id, iStyle3, "IFCSURFACESTYLE($, .POSITIVE., (#" + iStyle4.ToString() + "));");
            // シェーディング
            iStyleTable.Add(iStyle4);
            tree.setData(id, iStyle4, "IFCSURFACESTYLESHADING(#" + iStyle5 + ");");
            // カラーはパイプのものに準ずる
            iStyleTable.Add(iStyle5);
            // Colour channels are bytes from 0 to 255, scaled to 0..1 and written with three
            // decimals; for example R=255, G=128, B=0 gives 1.000, 0.502, 0.000.
            dRed = member.Color.R / 255.0;
            dGreen = member.Color.G / 255.0;
            dBlue = member.Color.B / 255.0;
            tree.setData(id, iStyle5, "IFCCOLOURRGB($," + dRed.ToString("0.000") + "," + dGreen.ToString("0.000") + "," + dBlue.ToString("0.000") + ");");
            // ここまでスタイル
        }
        #endregion
        #region pcプロパティ
        /// <summary>
        /// Attaches the member's properties to the solid #iSweptSeq through a relation entity, one
        /// single-value entity per property and a property set gathering them. The relation and set
        /// numbers are taken first so the relation can name the set before it exists. With iCount
        /// at 30 and two properties, the relation is #30, the set #31 and the values #32 and #33,
        /// and iCount leaves at 34.
        /// </summary>
        void setPcProperties(tTree tree, int id, int iSweptSeq, string cFullName, string cOwner, ref int ic, VnWireMember member, ref int iCount)
        {
            M3PcSizeControl pcc = new M3PcSizeControl();
            string cFullNameTmp = cFullName + "-属性";
            string cFullName_jis = sJisToUnicode(cFullNameTmp);

            // 関連付けの情報
            int iProperty, iProperty2;
            string cSeqName1, cSeqName2, cGuid;
            {
                // 鋼材識別子　収集数　面積　幅　重量　長さ　周面積
                iProperty = iCount++;
                iProperty2 = iCount++;
                cSeqName1 = getSeq(iSweptSeq);
                cSeqName2 = getSeq(iProperty2);
                // The global id is the first 22 of the 32 hex digits of a new GUID in "N" format.
                cGuid = System.Guid.NewGuid().ToString("N").Substring(0, 22);
                tree.setData(id, iProperty, "IFCRELDEFINESBYPROPERTIES('" + cGuid + "'," + cOwner + ",$,$,(" + cSeqName1 + ")," + cSeqName2 + ");");
            }
            // 細分識別子
            List<int> iPropertyTable = new List<int>();
            foreach (VnProperty p in member.Properties)
            {
                string nameTmp = p.Name;
                // The "memberType" entry is skipped, so it gets neither a number nor a value
                // entity.
                if (nameTmp != "memberType")
                {
                    string name = sJisToUnicode(nameTmp);
                    string valueTmp = p.Value;
                    string value = sJisToUnicode(valueTmp);

                    int iPropertyValue;
                    iPropertyValue = iCount++;
                    iPropertyTable.Add(iPropertyValue);
                    // The name is written as the property name and again, with "+" appended, as
                    // its description; the value goes out wrapped in IFCLABEL.
                    tree.setData(id, iPropertyValue, "IFCPROPERTYSINGLEVALUE('" + name + "','" + name + "+',IFCLABEL('" + value + "'),$);");
                }
            }
            // PCプロパティー
            {
                string cName, cName_jis, cGuid3;
                // With no usable properties getChildList returns null, which the concatenation
                // below turns into empty text, giving "()" as the property list.
                cName = getChildList(iPropertyTable);
                cName_jis = cFullName + "PC鋼材属性";
                sJisToUnicode(cName_jis);
                {
                    cGuid3 = System.Guid.NewGuid().ToString("N").Substring(0, 22);
                    // The set fills the number reserved before the loop, now that its child values
                    // have numbers.
                    tree.setData(id, iProperty2, "IFCPROPERTYSET('" + cGuid3 + "'," + cOwner + ",'Pc Quantities',$,(" + cName + "));");
                }
            }
        }
        #endregion
        #region パイプ
        /// <summary>
        /// Writes the same style chain as setPcSize for a pipe member: five consecutive numbers
        /// from iCount, each entry referring to the next, with the colour taken from member.Color.
        /// </summary>
        void setPipeSize(tTree tree, int id, int iSweptSeq, string cFullName, string cOwner, ref int ic, VnPipeMember member, ref int iCount)
        {
            M3PcSizeControl pcc = new M3PcSizeControl();
            // 講義資料をもとに、丸鋼の座標登録
            List<int> iStyleTable = new List<int>(); // スタイル登録

            // 次にする工程で使う変数の初期化
            int iStyle1, iStyle2, iStyle3, iStyle4, iStyle5;
            double dRed, dGreen, dBlue;

            iStyle1 = iCount++;
            iStyle2 = iCount++;
            iStyle3 = iCount++;
            iStyle4 = iCount++;
            iStyle5 = iCount++;

            // ここからスタイル
            // スタイル登録
            iStyleTable.Add(iStyle1);
            tree.setData(id, iStyle1, "IFCSTYLEDITEM(#" + iSweptSeq.ToString() + ",(#" + iStyle2.ToString() + "),$);");
            // アサインメント
            iStyleTable.Add(iStyle2);
            tree.setData(id, iStyle2, "IFCPRESENTATIONSTYLEASSIGNMENT((#" + iStyle3.ToString() + "));");
            // 課題作成要領を参考にステイン表記訂正
            iStyleTable.Add(iStyle3);
            tree.setData(id, iStyle3, "IFCSURFACESTYLE($, .POSITIVE., (#" + iStyle4.ToString() + "));");
            // シェーディング
            iStyleTable.Add(iStyle4);
            tree.setData(id, iStyle4, "IFCSURFACESTYLESHADING(#" + iStyle5 + ");");
            // カラー(色変数)
            iStyleTable.Add(iStyle5);
            dRed = member.Color.R / 255.0;
            dGreen = member.Color.G / 255.0;
            dBlue = member.Color.B / 255.0;
            tree.setData(id, iStyle5, "IFCCOLOURRGB($," + dRed.ToString("0.000") + "," + dGreen.ToString("0.000") + "," + dBlue.ToString("0.000") + ");");
        }
        #endregion
        #region パイププロパティ
        /// <summary>
        /// Uses the same relation, value and set layout as setPcProperties, reading the properties
        /// of a pipe member; the relation and set numbers come first, then one number per kept
        /// property.
        /// </summary>
        void setPipeProperties(tTree tree, int id, int iSweptSeq, string cFullName, string cOwner, ref int ic, VnPipeMember member, ref int iCount)
        {
            string cFullNameTmp = cFullName + "-属性";
            string cFullName_jis = sJisToUnicode(cFullNameTmp);

            // 関連付けの情報
            int iProperty, iProperty2;
            string cSeqName1, cSeqName2, cGuid;
            {
                // 鋼材識別子　収集数　面積　幅　重量　長さ　周面積
                iProperty = iCount++;
                iProperty2 = iCount++;
                cSeqName1 = getSeq(iSweptSeq);
                cSeqName2 = getSeq(iProperty2);
                cGuid = System.Guid.NewGuid().ToString("N").Substring(0, 22);
                tree.setData(id, iProperty, "IFCRELDEFINESBYPROPERTIES('" + cGuid + "'," + cOwner + ",$,$,(" + cSeqName1 + ")," + cSeqName2 + ");");
            }
            // 細分識別子
            List<int> iPropertyTable = new List<int>();
            // Each kept property takes the next counter value, in the order member.Properties
            // yields them.
            foreach (VnProperty p in member.Properties)
            {
                string nameTmp = p.Name;
                if (nameTmp != "memberType")
                {
                    string name = sJisToUnicode(nameTmp);
                    string valueTmp = p.Value;
                    string value = sJisToUnicode(valueTmp);

                    int iPropertyValue;
                    iPropertyValue = iCount++;
                    iPropertyTable.Add(iPropertyValue);
                    tree.setData(id, iPropertyValue, "IFCPROPERTYSINGLEVALUE('" + name + "','" + name + "+',IFCLABEL('" + value + "'),$);");
                }
            }
            // パイププロパティー
            {
                string cName, cName_jis, cGuid3;
                cName = getChildList(iPropertyTable);
                cName_jis = cFullName + "パイプ属性";
                sJisToUnicode(cName_jis);
                {
                    cGuid3 = System.Guid.NewGuid().ToString("N").Substring(0, 22);
                    tree.setData(id, iProperty2, "IFCPROPERTYSET('" + cGuid3 + "'," + cOwner + ",'Pc Quantities',$,(" + cName + "));");
                }
            }
        }
        #endregion
        #region 鉄筋ヘッダー
        /// <summary>
        /// Writes one IFCREINFORCINGBAR at #iBarSeq, placed by #iLocalSeq and shaped by #iShapeSeq.
        /// Its name is the converted text of a fresh 22-digit GUID, its description is cv2, and its
        /// tag is cv3 with the length appended.
        /// </summary>
        void setBarData(tTree tree, int id, ref int ic, int iBarSeq, string cOwner, string cv1, string cv2, string cv3, int iLocalSeq, int iShapeSeq, string cBarGrade, double rKei, double rArea, double rLength)
        {
            string cPlaceSeq = "#" + iLocalSeq.ToString();
            string cGuid, cName, cDescription, cBarGrade_jis, cKei, cArea, cLength, cShapeSeq, cMark;
            // fixedパラメータ
            // objectType,PredefeindType,SteelGrade,NominalDiameter
            cGuid = System.Guid.NewGuid().ToString("N").Substring(0, 22);
            cName = sJisToUnicode(cGuid);
            cDescription = sJisToUnicode(cv2);
            cBarGrade_jis = sJisToUnicode(cBarGrade);
            // Diameter and length keep one decimal while area keeps ten; for example rKei 12.7
            // gives "12.7" and rArea 126.68 gives "126.6800000000".
            cKei = rKei.ToString("F1");
            cArea = rArea.ToString("F10"); // まるめ鋼では10桁でないといけない
            cLength = rLength.ToString("F1");
            cShapeSeq = "#" + iShapeSeq.ToString();

            // ★　推測　MarkにmemberIDの値を入れておく
            string cMark1 = cv3 + "/L=" + cLength;
            cMark = sJisToUnicode(cMark1);
            tree.setData(id, iBarSeq, "IFCREINFORCINGBAR('" + cName + "'," + cOwner + ",'" + cDescription + "',$,'" + cMark + "'," + cPlaceSeq + "," + cShapeSeq + ",'224875','" + cBarGrade_jis + "'," + cKei + "," + cArea + "," + cLength + ",.NOTDEFINED.,$);");
        }
        #endregion
        #region ジオメトリクスヘッダー
        /// <summary>
        /// Writes the product shape at #iShapeSeq holding the single representation
        /// #iShapePresenSeq, through the setData form that takes no id.
        /// </summary>
        void setDefinitionShape(tTree tree, int id, int iShapeSeq, int iShapePresenSeq)
        {
            tree.setData(iShapeSeq, "IFCPRODUCTDEFINITIONSHAPE($, $, (" + getSeq(iShapePresenSeq) + "));");
        }
        #endregion
        #region シェイププリゼン
        /// <summary>
        /// Writes a Body representation labelled SweptDiskSolid in the context cGeometricSeq, which
        /// must already be "#n" text, whose one item is #iSweptSeq.
        /// </summary>
        void setBarShapePresen(tTree tree, int id, int iShapePresenSeq, string cGeometricSeq, int iSweptSeq)
        {
            tree.setData(iShapePresenSeq, "IFCSHAPEREPRESENTATION(" + cGeometricSeq + ", 'Body', 'SweptDiskSolid', (" + getSeq(iSweptSeq) + "));");
        }
        #endregion
        #region シェイププリゼン２
        /// <summary>
        /// Writes a Body representation listing every solid in iSweptSeqs; for example [70, 75]
        /// gives "(#70,#75)".
        /// </summary>
        void setBoltShapePresen(tTree tree, int id, int iShapePresenSeq, string cGeometricSeq, List<int> iSweptSeqs)
        {
            tree.setData(iShapePresenSeq, "IFCSHAPEREPRESENTATION(" + cGeometricSeq + ", 'Body', 'ExtrudeAreaSolid', (" + getChildList(iSweptSeqs) + "));");
        }
        #endregion
        #region エリア
        /// <summary>
        /// Extrudes profile #iColsedProfileSeq, placed by #iAxisSeq, along #iDirectionSeq; depth sl
        /// keeps one decimal, so 250.04 becomes "250.0".
        /// </summary>
        void setAreaSolid(tTree tree, int iSolidSeq, int iColsedProfileSeq, int iAxisSeq, int iDirectionSeq, double sl)
        {
            string cSolidLengh = sl.ToString("F1");
            // しゅつりょく
            tree.setData(iSolidSeq, "IFCEXTRUDEDAREASOLID(" + getSeq(iColsedProfileSeq) + "," + getSeq(iAxisSeq) + "," + getSeq(iDirectionSeq) + "," + cSolidLengh + ");");
        }
        #endregion
        #region バースウェプ
        /// <summary>
        /// Sweeps a disk along #iCurveSeq with radius half of rKei at one decimal, so rKei 13 gives
        /// "6.5". When rKei2 is exactly 0 the inner radius is $; otherwise it is half of rKei2, so
        /// 8 gives "4.0". The start and end parameters are fixed at 0. and 365.
        /// </summary>
        void setBarSwept(tTree tree, int id, int iSweptSeq, int iCurveSeq, double rKei, double rKei2)
        {
            string cRadius;
            string cRadius2;
            double cRadius_tmp = rKei * 0.5;// 半分の直径とする
            cRadius = cRadius_tmp.ToString("F1");
            if (rKei2 == 0)
            {
                // 異形版tureだったら
                tree.setData(iSweptSeq, "IFCSWEPTDISKSOLID(" + getSeq(iCurveSeq) + "," + cRadius + ",$,0.,365.);");
            }
            else
            {
                // 異形版falseの時
                double cRadius_tmp2 = rKei2 * 0.5; //異形の直径の半分
                cRadius2 = cRadius_tmp2.ToString("F1");
                tree.setData(iSweptSeq, "IFCSWEPTDISKSOLID(" + getSeq(iCurveSeq) + "," + cRadius + "," + cRadius2 + ",0.,365.);");
            }
        }
        #endregion
        #region ボルトのスウェプト
        /// <summary>
        /// Writes the same swept disk as the first branch of setBarSwept: the radius is half of
        /// rKei and the inner radius is always $.
        /// </summary>
        void setBoltSwept(tTree tree, int iSweptSeq, int iCurveSeq, double rKei)
        {
            string cRadius;
            double cRadius_tmp = rKei * 0.5;// 半分の直径とする
            cRadius = cRadius_tmp.ToString("F1");
            tree.setData(iSweptSeq, "IFCSWEPTDISKSOLID(" + getSeq(iCurveSeq) + "," + cRadius + ",$,0.,365.);");
        }
        #endregion
        #region セーブカーブ
        /// <summary>
        /// Joins the segments into a composite curve in list order; .F. marks it as not
        /// self-intersecting, and an empty list writes "()".
        /// </summary>
        void setSweptCurve(tTree tree, int id, int iCurveSeq, List<int> iSegmentSeq)
        {
            // まずはここにベースを作る。
            tree.setData(iCurveSeq, "IFCCOMPOSITECURVE((" + getChildList(iSegmentSeq) + "),.F.);");
        }
        #endregion
        #region セグメント
        /// <summary>
        /// A segment with continuous transition to the next one and .T. for the same sense as its
        /// parent curve #iPolySeq.
        /// </summary>
        void setCurveSegment(tTree tree, int id, int iSegmentSeq, int iPolySeq)
        {
            // ポリラインから構成される曲線
            tree.setData(iSegmentSeq, "IFCCOMPOSITECURVESEGMENT(.CONTINUOUS.,.T.," + getSeq(iPolySeq) + ");");
        }
        #endregion
        #region バートリム
        /// <summary>
        /// Trims circle #iCircleSeq between parameters ts and te, each written with five decimals;
        /// .PARAMETER. marks the trims as parameter values rather than points. sCurve lands in the
        /// sense-agreement slot, so it must be STEP logical text such as ".T." or ".F.".
        /// </summary>
        void setBarTrimmedCurve(tTree tree, int id, int iTrimmedSeq, int iCircleSeq, double ts, double te, string sCurve)
        {
            // センターラインの直線部は用意できた。
            // つぎは曲線の部分。
            string cSense = getSeq(iCircleSeq);
            // For example ts 1.5708 gives "(IFCPARAMETERVALUE(1.57080))".
            string cTs = "(IFCPARAMETERVALUE(" + ts.ToString("F5") + "))"; // t方向で始まる
            string cTe = "(IFCPARAMETERVALUE(" + te.ToString("F5") + "))";// t方向で終わる
            tree.setData(iTrimmedSeq, "IFCTRIMMEDCURVE(" + cSense + "," + cTs + "," + cTe + "," + sCurve + ",.PARAMETER.);");
        }
        #endregion
        #region バーサークル
        /// <summary>
        /// Writes a circle placed by #iAxisSeq; radius rr keeps three decimals, so 45.5 becomes
        /// "45.500".
        /// </summary>
        void setBarCircle(tTree tree, int id, int iCircleSeq, int iAxisSeq, double rr)
        {
            string cCircleAxis = getSeq(iAxisSeq);
            string cCircleRad = rr.ToString("F3");
            tree.setData(iCircleSeq, "IFCCIRCLE(" + cCircleAxis + "," + cCircleRad + ");");
        }
        #endregion
        #region バーアクシス
        /// <summary>
        /// Arguments are written in the order origin point, Z axis, X reference direction;
        /// setAxis2Place writes the same entity.
        /// </summary>
        void setBarAxis(tTree tree, int id, int iAxisSeq, int iPointSeq, int iDirectionZSeq, int iDirectionXSeq)
        {
            string cPoint = getSeq(iPointSeq);
            string cDirectionZ = getSeq(iDirectionZSeq);
            string cDirectionX = getSeq(iDirectionXSeq);

            tree.setData(iAxisSeq, "IFCAXIS2PLACEMENT3D(" + cPoint + "," + cDirectionZ + "," + cDirectionX + ");");
        }
        #endregion
        #region ポイント
        void setPoint(tTree tree, int id, int iPointSeq, OBDENORPoint3D p1)
        {
            // The entity text comes entirely from getPointData.
            tree.setData(iPointSeq, getPointData(p1));
        }
        #endregion
        #region ディレクション
        void setDirection(tTree tree, int id, int iDirectionSeq, OBDENORPoint3D p1)
        {
            // 正規化されているものでなければならない##
            tree.setData(iDirectionSeq, getDirectionData(p1));
        }
        #endregion
        #region ポリライン
        void setPolyLine(tTree tree, int iPolySeq, List<int> iPolyTable)
        {
            // Lists the polyline points in list order.
            tree.setData(iPolySeq, "IFCPOLYLINE((" + getChildList(iPolyTable) + "));");
        }
        #endregion
        #region チャイロドリスト
        /// <summary>
        /// Turns numbers into a comma-separated reference list, so [5, 7, 9] gives "#5,#7,#9". An
        /// empty list returns null rather than an empty string.
        /// </summary>
        string getChildList(List<int> iChildID)
        {
            if (iChildID.Count == 0)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("#");    //先頭
            sb.Append(iChildID[0].ToString());
            for (int i = 1; i < iChildID.Count; i++)
            {
                sb.Append(",");
                sb.Append("#");
                sb.Append(iChildID[i].ToString());
            }
            return sb.ToString();
        }
        #endregion
        #region  セック
        string getSeq(int iSeq)
        {
            // For example 12 gives "#12".
            return "#" + iSeq.ToString();
        }
        /// <summary>
        /// Reads one degree, minute or second field. A missing index or blank text gives 0;
        /// otherwise the trimmed text goes to double.Parse, which throws on non-numeric text and
        /// follows the current culture.
        /// </summary>
        private static double parseDmsPart(string[] parts, int index)
        {
            if (index >= parts.Length || parts[index].Trim().Length == 0)
            {
                return 0;
            }
            return double.Parse(parts[index].Trim());
        }
        #endregion

        #region ローカル座標メンバ
        void setlocalAxis(tTree tree, int id, ref int iCount)
        {
            // The parent of the new placement is always the number right after tree's top number
            // for id.
            int iTopSeq = tree.getTopSeq(id);

            setlocalAxisMember(tree, id, iTopSeq, ref iCount);
        }
        /// <summary>
        /// Takes five numbers from iCount and writes three entries: the placement at the first
        /// number, its axis at the second and the origin point at the third. With iCount 50 and
        /// iTopSeq 7, #50 = IFCLOCALPLACEMENT(#8,#51), #51 = IFCAXIS2PLACEMENT3D(#52,$,$) and #52
        /// is the origin; iCount leaves at 55, and #53 and #54 get no entry here.
        /// </summary>
        void setlocalAxisMember(tTree tree, int id, int iTopSeq, ref int iCount)
        {
            int iLocalSeq;
            string[] cLocalSeqs = new string[5];

            cLocalSeqs[0] = "#" + (iTopSeq + 1).ToString();

            iLocalSeq = iCount++;
            for (int i = 1; i < 5; i++)
            {
                cLocalSeqs[i] = "#" + iCount.ToString();
                iCount++;
            }

            tree.setData(id, iLocalSeq, "IFCLOCALPLACEMENT(" + cLocalSeqs[0] + "," + cLocalSeqs[1] + ");");

            tree.setData(id, iLocalSeq + 1, "IFCAXIS2PLACEMENT3D(" + cLocalSeqs[2] + ",$,$);");

            tree.setData(id, iLocalSeq + 2, "IFCCARTESIANPOINT((0., 0., 0.));");
        }
        /// <summary>
        /// Writes the same three entries, numbered from id itself without touching any counter.
        /// With id 20, #20 is the placement referring to #(iTopSeq+1) and #21, #21 is the axis
        /// referring to #22, and #22 is the origin point.
        /// </summary>
        void setlocalAxisMember(tTree tree, int id, int iTopSeq)
        {

            int iLocalSeq;
            string[] cLocalSeqs = new string[5];

            cLocalSeqs[0] = "#" + (iTopSeq + 1).ToString();

            iLocalSeq = id + 1;
            for (int i = 1; i < 5; i++)
            {
                cLocalSeqs[i] = "#" + iLocalSeq.ToString();
                iLocalSeq++;
            }

            tree.setData(id, "IFCLOCALPLACEMENT(" + cLocalSeqs[0] + "," + cLocalSeqs[1] + ");");

            tree.setData(id + 1, "IFCAXIS2PLACEMENT3D(" + cLocalSeqs[2] + ",$,$);");

            tree.setData(id + 2, "IFCCARTESIANPOINT((0., 0., 0.));");
        }
        #endregion
        #region プレイス
        void setAxis2Place(tTree tree, int iAxisSeq, int iPointSeq, int iDirectZSeq, int iDirectXSeq)
        {
            tree.setData(iAxisSeq, "IFCAXIS2PLACEMENT3D(" + getSeq(iPointSeq) + "," + getSeq(iDirectZSeq) + "," + getSeq(iDirectXSeq) + ");");
        }
        #endregion
        #region クローズド
        void setClosedProfile(tTree tree, int iClosedProfileSeq, int iPolyLineSeq)
        {
            // .AREA. marks the profile as a filled area whose outline is the polyline
            // #iPolyLineSeq.
            tree.setData(iClosedProfileSeq, "IFCARBITRARYCLOSEDPROFILEDEF(.AREA.,$," + getSeq(iPolyLineSeq) + ");");
        }
        #endregion

        #region イソスタート
        void isoStart(StreamWriter writer)
        {
            // First line of the exchange file; isoEnd writes the matching last line.
            writer.WriteLine("ISO-10303-21;");
        }
        #endregion
        #region イソエンド
        void isoEnd(StreamWriter writer)
        {
            writer.WriteLine("END-ISO-10303-21;");
        }
        #endregion

        #region ヘッダーおわり
        void endSec(StreamWriter writer)
        {
            // headOut leaves the HEADER section open, so endSec must follow it.
            writer.WriteLine("ENDSEC;");
            
        }
         #endregion
        #region headOut
        /// <summary>
        /// Writes a constant header: view definition, file name record and the IFC2X3 schema, all
        /// independent of the model.
        /// </summary>
        void headOut(StreamWriter writer)
        {
            writer.WriteLine("HEADER;");
             writer.WriteLine("FILE_DESCRIPTION (('ViewDefinition [CoordinationView]'), '2;1');");
            writer.WriteLine("FILE_NAME ('example_small.ifc', '2014-05-18T19:42:21', ('Architect'), ('Building Designer Office'), 'IFC Engine DLL version 1.02 beta', 'IFC Engine DLL version 1.02 beta', 'The authorising person');");
            writer.WriteLine("FILE_SCHEMA (('IFC2X3'));");
        }
        #endregion
        #region FirstReg
        /// <summary>
        /// Writes the aggregation entry #iRelagSeq, which ties one parent (iProjectSeq) to one
        /// child (iSiteSeq) and uses gid as its id, with a fixed name and description. The site and
        /// building methods pass their own parent and child numbers through these two parameters.
        /// </summary>
        void dataFirstRegOut(StreamWriter writer, int iRelagSeq, string cOwner, int iProjectSeq, int iSiteSeq, string gid)
        {
            string cFirstReg_gid = sJisToUnicode(gid);
            string cFirstReg_name;
            string cFirstReg_description;
            cFirstReg_name = "IFC-BRDIGE PROJECT"; // 確認の結果、JIS変換は日本語という意味らしい
            cFirstReg_name = sJisToUnicode(cFirstReg_name);
            cFirstReg_description = "IAI IFC-BRDIGE PROJECT";
            cFirstReg_description = sJisToUnicode(cFirstReg_description);
            string cRelSeq, cProjectSeq, cSiteSeq;
            cProjectSeq = "#" + iProjectSeq.ToString();
            cSiteSeq = "#" + iSiteSeq.ToString();
            cRelSeq = "#" + iRelagSeq.ToString();
            writer.WriteLine(cRelSeq + " = IFCRELAGGREGATES('" + cFirstReg_gid + "'," + cOwner + ",'" + cFirstReg_name + "','" + cFirstReg_description + "'," + cProjectSeq + ",(" + cSiteSeq + "));");
        }
        #endregion
        
        #region geometric(でーた)
        /// <summary>
        /// Writes three consecutive entries numbered from iCount: a 3D model context with precision
        /// 1.000E-5, its world placement and the origin point. With iCount 10, #10 refers to #11,
        /// #11 refers to #12, and iCount leaves at 13.
        /// </summary>
        void dataGeometricOut(StreamWriter writer, ref int iCount)
        {
            string[] cData = new string[3]; ;
            int iTmpCount = iCount;
            for (int i = 0; i < 3; i++)
            {
                cData[i] = "#" + iTmpCount.ToString();
                iTmpCount++;
            }
            iCount = iCount + 3;

            writer.WriteLine(cData[0] + " = IFCGEOMETRICREPRESENTATIONCONTEXT($, 'Model', 3, 1.000E-5," + cData[1] + ", $);");
            writer.WriteLine(cData[1] + " = IFCAXIS2PLACEMENT3D(" + cData[2] + ", $, $);");
            writer.WriteLine(cData[2] + " = IFCCARTESIANPOINT((0., 0., 0.));");
        }
        #endregion
        #region 郵便情報(でーた)
        /// <summary>
        /// Writes one postal address at the current counter value, filled with fixed text, and
        /// advances the counter by one. The number is not returned, so a caller that refers to it
        /// must read iCount before the call.
        /// </summary>
        void dataPostalOut(StreamWriter writer, ref int iCount)
        {
            string cPostalSeq;
            cPostalSeq = "#" + iCount.ToString();
            iCount = iCount + 1;
            writer.WriteLine(cPostalSeq + " = IFCPOSTALADDRESS($,'Description','UserDefinePurpose','InternalLocation',('AddressLines'),'PostalBox','Town','Region','PostalCode','Country');");
        }
        #endregion

        #region サイト
        /// <summary>
        /// Takes numbers for the site and its axis, then writes the project-to-site aggregation at
        /// #iFirsrtRegSeq. The site itself is written through outSite with the parsed coordinates,
        /// and its axis through outSiteAxis with no parent (-1).
        /// </summary>
        void dataSiteOut(StreamWriter writer, ref int iCount, ref int ic, int iProjectSeq, string cPostalSeq, int iFirsrtRegSeq, string cOwner, string cSite, bool bTrans, int iLocate, string sIdo, string sKeido, double x1, double y1, double z1, double x2, double y2, ref int iSiteSeq)
        {
            int iParent = -1;
            int iSiteAxis;
            string cSite_gid;
            iSiteSeq = iCount++;
            iSiteAxis = iCount++;
            // IsDecomposedByのポインタからSiteのポインタ
            cSite_gid = System.Guid.NewGuid().ToString("N").Substring(0, 22);
            dataFirstRegOut(writer, iFirsrtRegSeq, cOwner, iProjectSeq, iSiteSeq, cSite_gid);
            // サイトモデル部分
            string cSite_LocalGid;
            int iMap_lonHour, iMap_lonMinut, iMap_lonSeconds, iMap_lonSubSeconds;
            int iMap_latHour, iMap_latMinut, iMap_latSeconds, iMap_latSubSeconds;

            cSite_LocalGid = System.Guid.NewGuid().ToString("N").Substring(0, 22);

            // 一旦度分秒に切る
            StringBuilder sb1 = new StringBuilder(sIdo);
            sb1.Replace("度", ",");
            sb1.Replace("分", ",");
            sb1.Replace("秒", "");
            string sDido = sb1.ToString();

            string[] sDidoList = sDido.Split(',');

            #region 緯度
            iMap_lonHour = -999;
            iMap_lonMinut = 0;
            iMap_lonSeconds = 0;
            iMap_lonSubSeconds = 0;
            // These values are parsed only when bTrans is set and iLocate is positive. In that
            // case a missing part counts as 0, and a fraction of a second is kept in millionths.
            // Otherwise the hour stays at -999 and the rest at 0.
            if (bTrans && iLocate > 0)
            {
                iMap_lonHour = (int)parseDmsPart(sDidoList, 0);
                iMap_lonMinut = (int)parseDmsPart(sDidoList, 1);
                double lonSeconds = parseDmsPart(sDidoList, 2);
                iMap_lonSeconds = (int)lonSeconds;
                // The fraction of a second is kept in millionths, so 12.5 gives seconds 12 and
                // 500000.
                iMap_lonSubSeconds = (int)Math.Round((lonSeconds - iMap_lonSeconds) * 1000000);
            }
            #endregion
            #region 経度
            // 一旦度分秒に切る
            StringBuilder sb = new StringBuilder(sKeido);
            sb.Replace("度", ",");
            sb.Replace("分", ",");
            sb.Replace("秒", "");
            string sDo = sb.ToString();
            string[] sDoList = sDo.Split(',');
            // sKeido goes through the same split and parsing, filling the lat fields under the
            // same bTrans and iLocate condition.
            iMap_latHour = -999;
            iMap_latMinut = 0;
            iMap_latSeconds = 0;
            iMap_latSubSeconds = 0;
            if (bTrans && iLocate > 0)
            {
                iMap_latHour = (int)parseDmsPart(sDoList, 0);
                iMap_latMinut = (int)parseDmsPart(sDoList, 1);
                double latSeconds = parseDmsPart(sDoList, 2);
                iMap_latSeconds = (int)latSeconds;
                iMap_latSubSeconds = (int)Math.Round((latSeconds - iMap_latSeconds) * 1000000);
            }
            #endregion
            #region その他項目
            // The elevation given to outSite is always 0.
            double ele = 0;
            #endregion
            outSite(writer, iSiteSeq, cOwner, cSite_LocalGid, cSite, "場所", iSiteAxis, iMap_lonHour, iMap_lonMinut, iMap_lonSeconds, iMap_lonSubSeconds,
                iMap_latHour, iMap_latMinut, iMap_latSeconds, iMap_latSubSeconds, ele);

            // サイトの軸設定
            double LocalX, LocalY, LocalZ,LocalX2,LocalY2;
            // With bTrans set, the offsets are scaled by 1000, so x1 1.25 becomes 1250; otherwise
            // the axis sits at zero.
            if (bTrans)
            {
                LocalX = x1 * 1000;
                LocalY = y1 * 1000;
                LocalZ = z1 * 1000;
                LocalX2 = x2 * 1000;
                LocalY2 = y2 * 1000;
            }
            else
            {
                LocalX = 0;
                LocalY = 0;
                LocalZ = 0;
                LocalX2 = 0;
                LocalY2 = 0;
            }
            // After the axis is written, four more numbers are skipped: with iCount 100 on entry,
            // the site is #100, its axis #101, and iCount leaves at 106.
            outSiteAxis(writer, iParent, iSiteAxis, LocalX, LocalY, LocalZ,LocalX2,LocalY2);

            // 連番に入る数字を作る
            iCount += 4;
        }
        #endregion
        
        #region 建物１
        /// <summary>
        /// Writes the first building level under the site: the site-to-building aggregation at
        /// #iBuilding1RegSeq, the object named by cKouji with the postal reference, and its axis
        /// relative to the site with zero offsets. It takes two numbers and skips four, as
        /// dataSiteOut does.
        /// </summary>
        void dataBuilding1Out(StreamWriter writer, ref int iCount, ref int ic, int iSiteSeq, int iBuilding1RegSeq, string cOwner, string cPostalSeq, string cKouji, ref int iBuilding1Seq)
        {
            // 都市全体モデル
            int iParent, iBuilding1Axis;
            string cBuilding1_gid;
            iBuilding1Seq = iCount++;
            iParent = iSiteSeq;
            iBuilding1Axis = iCount++;

            // ForFirstRegと連動
            cBuilding1_gid = System.Guid.NewGuid().ToString("N").Substring(0, 22);
            // Here the site number fills the parent slot of the aggregation and the new building
            // fills the child slot.
            dataFirstRegOut(writer, iBuilding1RegSeq, cOwner, iSiteSeq, iBuilding1Seq, cBuilding1_gid);
            // 非空間構造１（工事名）の部分
            string cBuilding1_LocalGid;
            cBuilding1_LocalGid = System.Guid.NewGuid().ToString("N").Substring(0, 22);

            outBuilding1(writer, iBuilding1Seq, cOwner, cBuilding1_LocalGid, cKouji, "工事名", cPostalSeq, iBuilding1Axis);

            // Building1の軸登録
            // BuildingModelの座標軸を決定する
            outSiteAxis(writer, iParent, iBuilding1Axis, 0, 0, 0,0,0);
            iCount += 4;
        }
        #endregion

        #region 建物２
        /// <summary>
        /// Writes the second building level under the first in the same way, naming it cModel, and
        /// leaves iCount six past its entry value.
        /// </summary>
        void dataBuilding2Out(StreamWriter writer, ref int iCount, ref int ic, int iBuilding1Seq, int iBuilding2RegSeq, string cOwner, string cPostalSeq, string cModel, ref int iBuilding2Seq)
        {
            // 建物全体モデル
            int iParent, iBuilding2Axis;
            string cBuilding2_gid;
            iBuilding2Seq = iCount++;
            iParent = iBuilding1Seq;
            iBuilding2Axis = iCount++;

            // ForFirstRegと連動
            cBuilding2_gid = System.Guid.NewGuid().ToString("N").Substring(0, 22);
            dataFirstRegOut(writer, iBuilding2RegSeq, cOwner, iBuilding1Seq, iBuilding2Seq, cBuilding2_gid);
            // 非空間構造１（モデル名）の部分
            string cBuilding2_LocalGid;
            cBuilding2_LocalGid = System.Guid.NewGuid().ToString("N").Substring(0, 22);
            outBuilding2(writer, iBuilding2Seq, cOwner, cBuilding2_LocalGid, cModel, "モデル名", cPostalSeq, iBuilding2Axis);

            outSiteAxis(writer, iParent, iBuilding2Axis, 0, 0, 0,0,0);
            iCount += 4;
        }
        #endregion
    }
}
