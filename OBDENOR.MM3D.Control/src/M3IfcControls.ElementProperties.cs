/*
 * Builds the IFC entity records for one exported element and stores them as text in a tTree. The
 * records cover faceted Brep geometry from a member's meshes, proxy and aggregation records, and
 * the property sets, base quantities and surface colours for plates, concrete, bolts and bars.
 * Most writers reserve record numbers by advancing the shared ref counter iCount, then store each
 * record with tree.setData. A parent record is often written naming child numbers that are filled
 * in later. setBrepMeshData passes the Brep number back through iMeshSeq, and the size methods use
 * it as the IFCSTYLEDITEM target.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OBDENOR.MM3D;
using OBDENOR.MM3D.Venus;
using OBDENOR.MM3D.Venus.Entity;
using OBDENOR.Common.Mathematics;

namespace OBDENOR.MM3D.Control
{
	public partial class M3IfcControls : M3OutputControl
	{
		#region IFCの文言を作成
		///****************************************************************
		/// <summary>
		/// brepの面取りデータ作成
		/// </summary>
		///****************************************************************
		private int setBrepMeshData(tTree tree, int id, ref int iCount, string cGeometricSeq, VnMember member, ref int iMeshSeq)
		{
			// Numbers come from iCount += 1, which advances the counter and yields the new value.
			// With iCount at 100, the representation, Brep and shell get 101, 102 and 103, and
			// each triangle written later adds six more.
			int iMeshNo        = member.Meshes.Count;
			int iOpSeq         = iCount += 1;
			int iManifoldSeq   = iCount += 1;
			int iShellSeq      = iCount += 1;
			// The representation, Brep and shell are fixed before any face so the chain
			// IFCSHAPEREPRESENTATION → IFCFACETEDBREP → IFCCLOSEDSHELL can name its numbers. The
			// shell text is written after the loop because its face list is only known then.
			tree.setData(iOpSeq,
						"IFCSHAPEREPRESENTATION(" + cGeometricSeq + ", 'Body', 'Brep', (" + getSeq(iManifoldSeq) + "));");
			tree.setData(iManifoldSeq, "IFCFACETEDBREP(" + getSeq(iShellSeq) + ");");
			// The Brep number, not the representation number, is handed back, so the size methods
			// attach the colour to the solid itself.
			iMeshSeq = iManifoldSeq;

			// Collects face record numbers in creation order; this becomes the shell's face list.
			List<int> shell = new List<int>();
			for (int i = 0; i < iMeshNo; i++)
			{
				int iPointNo    = member.Meshes[i].Points.Count;
				// Six slots are filled from the mesh points, but only p0 to p2 are read, plus p3
				// for a four-point mesh.
				OBDENORPoint3D[] p  = new OBDENORPoint3D[6];
				for (int j = 0; j < iPointNo; j++)
				{
					p[j] = new OBDENORPoint3D(member.Meshes[i].Points[j].X, member.Meshes[i].Points[j].Y, member.Meshes[i].Points[j].Z);
				}
				//'1枚目
				OBDENORPoint3D vSS = M3Basic.shozhx(p[0], p[2], p[1], -1, p[1]);
				// vSS comes from M3Basic.shozhx over p0, p2, p1 with p1 as the last argument. The
				// first triangle is written only when the magnitude of its Y is at least 0.1. A
				// mesh failing this test contributes no face, not even its second triangle.
				if(Math.Abs(vSS.Y) >= 0.1)
				{
					// Holds the point record numbers of the current triangle; it is cleared and
					// reused for the second triangle.
					List<int> seqPointID = new List<int>();
					// Face, bound and polyloop are reserved before their points. Continuing the
					// example with iCount at 103, the face takes 104, the bound 105, the loop 106
					// and its points 107 to 109.
					int iFaceSeq         = iCount += 1;
					shell.Add(iFaceSeq);
					int iLoopSeq = iCount += 1;
					int iCPSeq   = iCount += 1;
					tree.setData(iFaceSeq, "IFCFACE((" + getSeq(iLoopSeq) + "));");
					// .T. is the STEP true value for the bound's orientation flag.
					tree.setData(iLoopSeq, "IFCFACEOUTERBOUND(" + getSeq(iCPSeq) + ",.T.);");

					// Each triangle writes fresh point records; vertices shared with another
					// triangle are not reused, so a quad writes six points.
					for (int k = 0; k < 3; k++)
					{
						// The += 1 inside the call reserves the number, and the Add that follows
						// reads iCount again to record that same number.
						tree.setData(iCount += 1, getPointData(p[k]));
						seqPointID.Add(iCount);
					}
					tree.setData(iCPSeq, "IFCPOLYLOOP((" + getChildList(seqPointID) + "));");

					//'4点の場合のみ
					if(iPointNo == 4)
					{
						// The second triangle is considered only for four-point meshes. vVM uses
						// the same three points with p3 as the last argument, and the triangle is
						// kept only when its Y is strictly above 0.1. That test is signed, unlike
						// the absolute test on the first triangle.
						OBDENORPoint3D vVM = M3Basic.shozhx(p[0], p[2], p[1], -1, p[3]);
						if(vVM.Y > 0.1)
						{
							iFaceSeq = iCount += 1;
							shell.Add(iFaceSeq);
							iLoopSeq = iCount += 1;
							iCPSeq = iCount += 1;
							tree.setData(iFaceSeq, "IFCFACE((" + getSeq(iLoopSeq) + "));");
							tree.setData(iLoopSeq, "IFCFACEOUTERBOUND(" + getSeq(iCPSeq) + ",.T.);");
							// Reuses the list for the new triangle; the first polyloop text has
							// already been built from it.
							seqPointID.Clear();
							for (int k = 0; k < 3; k++)
							{
								// Maps k = 0, 1, 2 to points 0, 2, 3, giving triangle p0, p2, p3.
								// Together with p0, p1, p2, this splits the quad along the p0–p2
								// diagonal. In the example it takes face 110, bound 111, loop 112
								// and points 113 to 115.
								int n = k + 1;
								if(k == 0)
								{
									n = 0;
								}
								tree.setData(iCount += 1, getPointData(p[n]));
								seqPointID.Add(iCount);
							}
							tree.setData(iCPSeq, "IFCPOLYLOOP((" + getChildList(seqPointID) + "));");
						}
					}
				}
			}
			// When there are no meshes, or none pass the tests, getChildList receives an empty
			// list.
			tree.setData(iShellSeq, "IFCCLOSEDSHELL((" + getChildList(shell) + "));");
			// Returns the representation number for the caller to reference, while iCount now
			// holds the last number reserved here.
			return iOpSeq;
		}
		///****************************************************************
		/// <summary>
		/// 点文言
		/// </summary>
		///****************************************************************
		private string getPointData(OBDENORPoint3D p1)
		{
			// Writes each coordinate with three decimals, so (1.23456, 0, -2) becomes
			// IFCCARTESIANPOINT((1.235, 0.000, -2.000));
			return "IFCCARTESIANPOINT((" + p1.X.ToString("F3") + ", " + p1.Y.ToString("F3") + ", " + p1.Z.ToString("F3") + "));";
		}
		///****************************************************************
		/// <summary>
		/// 点文言（2D）
		/// </summary>
		///****************************************************************
		private string getPointData2D(OBDENORPoint3D p1)
		{
			// Same three-decimal point format with the Z coordinate dropped.
			return "IFCCARTESIANPOINT((" + p1.X.ToString("F3") + ", " + p1.Y.ToString("F3") + "));";
		}

		///****************************************************************
		/// <summary>
		/// 方向文言
		/// </summary>
		///****************************************************************
		private string getDirectionData(OBDENORPoint3D p1)
		{
			// Uses the point format under IFCDIRECTION. The vector is written as given, with no
			// normalisation here.
			return "IFCDIRECTION((" + p1.X.ToString("F3") + ", " + p1.Y.ToString("F3") + ", " + p1.Z.ToString("F3") + "));";
		}
		///****************************************************************
		/// <summary>
		/// コンテナ文言作成
		/// </summary>
		///****************************************************************
		private void setcontainer(tTree tree, int id, ref int iCount, string cOwner, string cv1, string cv2, string cv3, int iTopSeq, List<int> iChildID)
		{
			// Name, long name and description are each passed through sJisToUnicode before being
			// quoted into the record.
			string cName    = sJisToUnicode(cv1);
			string cLongNam = sJisToUnicode(cv2);
			string cDesc    = sJisToUnicode(cv3);
			string cRelObj  = "#" + iTopSeq.ToString();
			string cElement = getChildList(iChildID);

			// Written at the current iCount, which then advances by one; this is post-increment,
			// unlike the += 1 used elsewhere. The record relates #iTopSeq to every number in
			// iChildID.
			tree.setData(id, iCount++, "IFCRELAGGREGATES('" + cName + "'," + cOwner + ",'" + cLongNam + "','" + cDesc + "'," + cRelObj + ",(" + cElement + "));");
		}
		///****************************************************************
		/// <summary>
		/// 要素文言作成
		/// </summary>
		///****************************************************************
		private void setBuildingElementProxy(tTree tree, int id, int iWallSeq, string cOwner, ref int ic, string cv1, string cv2, string cv3, int iLocalSeq, int iShapeSeq)
		{
			sJisToUnicode(cv1);
			string cLongNam = sJisToUnicode(cv2);
			string cDesc    = sJisToUnicode(cv3);
			string cLocSeq  = "#" + iLocalSeq.ToString();
			string cShapSeq = "#" + iShapeSeq.ToString();
			string cGui;
			// Takes a new GUID per call and keeps the first 22 of its 32 "N"-format hex digits as
			// the record id, so every export run writes different ids.
			System.Guid guid = Guid.NewGuid();
			cGui = (guid.ToString("N")).Substring(0, 22);
			// Written at the caller's iWallSeq without touching the counter. Placement and shape
			// are referenced as #iLocalSeq and #iShapeSeq, and the other optional fields are left
			// unset with $.
			tree.setData(id, iWallSeq, "IFCBUILDINGELEMENTPROXY('" + cGui + "'," + cOwner + ",'" + cLongNam + "','" + cDesc + "',$," + cLocSeq + "," + cShapSeq + ",$,$);");
		}
		///****************************************************************
		/// <summary>
		/// 要素文言作成
		/// </summary>
		///****************************************************************
		private void setKan(tTree tree, int id, int iWallSeq, string cOwner, ref int ic, string cv1, string cv2, string cv3, int iLocalSeq, int iShapeSeq)
		{
			sJisToUnicode(cv1);
			string cLongNam = sJisToUnicode(cv2);
			string cDesc    = sJisToUnicode(cv3);
			string cLocSeq  = "#" + iLocalSeq.ToString();
			string cShapSeq = "#" + iShapeSeq.ToString();
			string cGui;
			// Builds the same IFCBUILDINGELEMENTPROXY text as setBuildingElementProxy, with its
			// own 22-character id from a new GUID.
			System.Guid guid = Guid.NewGuid();
			cGui = (guid.ToString("N")).Substring(0, 22);
			tree.setData(id, iWallSeq, "IFCBUILDINGELEMENTPROXY('" + cGui + "'," + cOwner + ",'" + cLongNam + "','" + cDesc + "',$," + cLocSeq + "," + cShapSeq + ",$,$);");
		}
		///****************************************************************
		/// <summary>
		/// プレートのサイズ,材料色の設定
		/// </summary>
		///**********************************************************************
		private void setPlateSize(tTree tree, int id, int iWallSeq, int iMeshSeq, string cFullName, string cOwner, ref int ic, VnMember member, ref int iCount)
		{
            // Supplies the area and volume figures written below.
            M3PcSizeControl M3PSC   = new M3PcSizeControl();
			string cQuantitySetName = cFullName + "-物理属性";
			sJisToUnicode(cQuantitySetName);
			// Reserves the relationship and the quantity set it points to. The relationship is
			// written at once, while the set's own record follows after its area and volume
			// children.
			int iPropertyDefine = iCount += 1;
			int iElementQuantity = iCount += 1;
			string cRelDefineJoinString  = getSeq(iWallSeq);
			string cElementQuantityString = getSeq(iElementQuantity);
			string cRelDefine;
			System.Guid guid = Guid.NewGuid();
			cRelDefine = (guid.ToString("N")).Substring(0, 22);

			// Links the element at iWallSeq to the set at iElementQuantity; a fresh GUID-derived
			// id is used for the relationship.
			tree.setData(id, iPropertyDefine, "IFCRELDEFINESBYPROPERTIES('" + cRelDefine + "'," + cOwner + ",$,$,(" + cRelDefineJoinString + ")," + cElementQuantityString + ");");

			//--数値属性
			List<int> iChildID = new List<int>();
			double dArea;
			string dArea2;
			double dVol;
			string dVol2;

			int iQuantityAreaIID = iCount += 1;
			iChildID.Add(iQuantityAreaIID);
			//'正味側面積
			dArea  = Math.Abs(M3PSC.getConcArea(member));
			// Takes the absolute value before formatting, so a getConcArea result of -12.3456 is
			// written as 12.346.
			dArea2 = dArea.ToString("F3");
			tree.setData(id, iQuantityAreaIID, "IFCQUANTITYAREA('NetSideArea', 'NetSideArea', $," + dArea2 + ");");

			int iQuantityVolumeIID = iCount += 1;
			iChildID.Add(iQuantityVolumeIID);
			//'正味体積
			dVol  = Math.Abs(M3PSC.getConcVolume(member));
			// Volume is also made positive and written with three decimals.
			dVol2 = dVol.ToString("F3");
			tree.setData(id, iQuantityVolumeIID, " IFCQUANTITYVOLUME('NetVolume', 'NetVolume', $," + dVol2 + ");");
			// The id list is read here, so the element quantity lists only the area and volume
			// records; numbers added to iChildID afterwards do not reach it.
			string cIDS = getChildList(iChildID);
			//--PropertySetDefinition生成
			string cStrPros = cFullName + "基本寸法";
			sJisToUnicode(cStrPros);
			string cStrProsGui;

			System.Guid guid2 = Guid.NewGuid();
			cStrProsGui = (guid2.ToString("N")).Substring(0, 22);
			// Writes the quantity set under the name 'BaseQuantities', with its children taken
			// from the list read above.
			tree.setData(id, iElementQuantity, "IFCELEMENTQUANTITY('" + cStrProsGui + "'," + cOwner + ",'BaseQuantities',$,$," + "(" + cIDS + "));");

			//-材料属性生成
			int iOpStyleID = iCount += 1;
			// Five consecutive numbers form the style chain: styled item, style assignment,
			// surface style, shading and colour. Each record names the next, so the reservation
			// order fixes the references.
			int iOpRefID = iCount += 1;
			int iRGBColorID = iCount += 1;
			int iRGBColorID2 = iCount += 1;
			int iRGBColorID3 = iCount += 1;
			iChildID.Add(iOpStyleID);
			// Targets iMeshSeq, the Brep number returned by setBrepMeshData, so the colour is
			// attached to that geometry.
			tree.setData(id, iOpStyleID, "IFCSTYLEDITEM(#" + iMeshSeq.ToString() + ",(#" + iOpRefID.ToString() + "),$);");

			iChildID.Add(iOpRefID);
			tree.setData(id, iOpRefID, "IFCPRESENTATIONSTYLEASSIGNMENT((#" + iRGBColorID.ToString() + "));");

			iChildID.Add(iRGBColorID);
			tree.setData(id, iRGBColorID, "IFCSURFACESTYLE($, .POSITIVE., (#" + iRGBColorID2.ToString() + "));");

			iChildID.Add(iRGBColorID2);
			tree.setData(id, iRGBColorID2, "IFCSURFACESTYLESHADING(#" + iRGBColorID3.ToString() + ");");

			iChildID.Add(iRGBColorID3);
			//'材料の色設定を行う
			double dR = member.Color.R / 255d;

			// Each 0–255 channel is divided by 255 and written with three decimals. For example, R
			// 255, G 128, B 0 gives 1.000, 0.502, 0.000.
			double dG = member.Color.G / 255d;
			double dB = member.Color.B / 255d;
			tree.setData(id, iRGBColorID3, "IFCCOLOURRGB($," + dR.ToString("0.000") + "," + dG.ToString("0.000") + "," + dB.ToString("0.000") + ");");
		}
		///****************************************************************
		/// <summary>
		/// プレートの各種プロパティの設定
		/// </summary>
		///**********************************************************************
		private void setPlateProperties(tTree tree, int id, int iWallSeq, int iMeshSeq, string cFullName, string cOwner, ref int ic, VnMember member, ref int iCount)
		{
            M3PcSizeControl M3PSC = new M3PcSizeControl();
			string cQuantitySetName = cFullName + "-属性";
			sJisToUnicode(cQuantitySetName);

			// The relationship at iPropertyDefine links the element at iWallSeq to the property
			// set at iElementQuantity. That set's record is written last, after its children.
			int iPropertyDefine  = iCount += 1;
			int iElementQuantity = iCount += 1;
			string cRelDefineJoinString   = getSeq(iWallSeq);
			string cElementQuantityString = getSeq(iElementQuantity);
			string cRelDefine;
			System.Guid guid = Guid.NewGuid();
			cRelDefine = (guid.ToString("N")).Substring(0, 22);
			tree.setData(id, iPropertyDefine, "IFCRELDEFINESBYPROPERTIES('" + cRelDefine + "'," + cOwner + ",$,$,(" + cRelDefineJoinString + ")," + cElementQuantityString + ");");

			//--プロパティセットの作成
			List<int> iChildID = new List<int>();
			// Each property except the one named memberType becomes an IFCLABEL entry, in
			// member.Properties order. Repeated names are written as separate entries.
			foreach(VnProperty vnProp in member.Properties)
			{
				//--属性名
				string cName = vnProp.Name;
				if(cName == "memberType")
				{
				}
				else
				{
					string cNameIfc = sJisToUnicode(cName);
					//--属性値
					string cValue = vnProp.Value;
					string cValueIfc = sJisToUnicode(cValue);
					int iChildSeq = iCount += 1;
					iChildID.Add(iChildSeq);
					// The converted name fills the name field, and again with '+' appended in the
					// description field.
					tree.setData(id, iChildSeq, "IFCPROPERTYSINGLEVALUE('" + cNameIfc + "','" + cNameIfc + "+',IFCLABEL('" + cValueIfc + "'),$);");
				}
			}

			//--数値属性
			int iBoltHole = member.BoltHoles.Count;
			// A hole-count entry is added only when the member has bolt holes. With no holes and
			// no other properties, the set's child list is empty.
			if(iBoltHole > 0)
			{
				string cBoltHoleNo = sJisToUnicode("孔数");
				string cBoltHole = iBoltHole.ToString();
				int iQuantityAreaIID = iCount += 1;
				iChildID.Add(iQuantityAreaIID);
				tree.setData(id, iQuantityAreaIID, "IFCPROPERTYSINGLEVALUE('" + cBoltHoleNo + "','" + cBoltHoleNo + "+',IFCINTEGER(" + cBoltHole + "),$);");
			}
			string cIDS = getChildList(iChildID);
			string cStrPros = cFullName + "鋼板属性";
			sJisToUnicode(cStrPros);
			string cStrProsGui;
			System.Guid guid2 = Guid.NewGuid();
			cStrProsGui = (guid2.ToString("N")).Substring(0, 22);
			// Writes the set under the fixed name 'Steel Quantities'.
			tree.setData(id, iElementQuantity, "IFCPROPERTYSET('" + cStrProsGui + "'," + cOwner + ",'Steel Quantities',$,(" + cIDS + "));");
		}
		///****************************************************************
		/// <summary>
		/// ボルトのボルト孔プロパティの設定
		/// </summary>
		///**********************************************************************
		private void setBoltProperties(tTree tree, int id, int iElementSeq, string cFullName, string cOwner, ref int ic,
				List<int> nBolt, List<double> rBolt, ref int iCount)
		{
			string cQuantitySetName = cFullName + "-属性";
			sJisToUnicode(cQuantitySetName);
            int iPropertyDefine = iCount += 1;
			int iElementQuantity = iCount += 1;
			// The element being described is iElementSeq; the relationship and set numbers follow
			// the same order as the plate methods.
			string cRelDefineJoinString = getSeq(iElementSeq);
			string cElementQuantityString = getSeq(iElementQuantity);
			string cRelDefine;
			System.Guid guid = Guid.NewGuid();
			cRelDefine = (guid.ToString("N")).Substring(0, 22);
			tree.setData(id, iPropertyDefine, "IFCRELDEFINESBYPROPERTIES('" + cRelDefine + "'," + cOwner + ",$,$,(" + cRelDefineJoinString + ")," + cElementQuantityString + ");");

			//--ボルト孔数プロパティセットの作成
			List<int> iChildID = new List<int>();
			// nBolt and rBolt are read as parallel lists with the same index, so rBolt needs at
			// least as many entries as nBolt. Each pair becomes one integer property.
			for(int i = 0; i < nBolt.Count; i++)
			{
				// The diameter, with one decimal, is appended to the name. A diameter of 22.5 with
				// count 8 gives a name ending in 22.5 and the value IFCINTEGER(8).
				string cName    = "孔径" + rBolt[i].ToString("F1");
				string cNameIfc = sJisToUnicode(cName);
				string cValue   = nBolt[i].ToString();
				int iChildSeq   = iCount += 1;
				iChildID.Add(iChildSeq);
				tree.setData(id, iChildSeq, "IFCPROPERTYSINGLEVALUE('" + cNameIfc + "','" + cNameIfc + "+',IFCINTEGER(" + cValue + "),$);");
			}
            string cIDS = getChildList(iChildID);
			string cStrPros = cFullName + "ボルト孔数";
			sJisToUnicode(cStrPros);
			string cStrProsGui;
			System.Guid guid2 = Guid.NewGuid();
			cStrProsGui = (guid2.ToString("N")).Substring(0, 22);
			// Writes the set under the fixed name 'Bolt Hole Numbers'; with empty lists it has no
			// children.
			tree.setData(id, iElementQuantity, "IFCPROPERTYSET('" + cStrProsGui + "'," + cOwner + ",'Bolt Hole Numbers',$,(" + cIDS + "));");
		}
		///****************************************************************
		/// <summary>
		/// コンクリートサイズ,材料色の設定
		/// </summary>
		///**********************************************************************
        private void setConcSize(tTree tree, int id, int iWallSeq, int iMeshSeq, string cFullName, string cOwner,
				ref int ic, VnMember member, ref int iCount)
		{
            M3PcSizeControl M3PSC   = new M3PcSizeControl();
			string cQuantitySetName = cFullName + "-物理属性";
			string cQuantitySetNameIfc = sJisToUnicode(cQuantitySetName);
			// Uses the same numbering and record layout as setPlateSize: relationship, quantity
			// set, area, volume, then the five-record style chain.
			int iPropertyDefine = iCount += 1;
			int iElementQuantity = iCount += 1;
			string cRelDefineJoinString = getSeq(iWallSeq);
			string cElementQuantityString = getSeq(iElementQuantity);
			string cRelDefine;
			System.Guid guid = Guid.NewGuid();
			cRelDefine = (guid.ToString("N")).Substring(0, 22);
			tree.setData(id, iPropertyDefine, "IFCRELDEFINESBYPROPERTIES('" + cRelDefine + "'," + cOwner + ",$,$,(" + cRelDefineJoinString + ")," + cElementQuantityString + ");");

			//--数値属性
			List<int> iChildID = new List<int>();
			double dArea;
			string dArea2;
			double dVol;
			string dVol2;

			int iQuantityAreaIID = iCount += 1;
			iChildID.Add(iQuantityAreaIID);
			//'正味側面積
			dArea  = M3PSC.getConcArea(member);
			// Unlike the plate version, area and volume are written as returned, so a negative
			// value keeps its sign.
			dArea2 = dArea.ToString("F3");
			tree.setData(id, iQuantityAreaIID, "IFCQUANTITYAREA('NetSideArea', 'NetSideArea', $," + dArea2 + ");");

			int iQuantityVolumeIID = iCount += 1;
			iChildID.Add(iQuantityVolumeIID);
			//'正味体積
			dVol  = M3PSC.getConcVolume(member);
			dVol2 = dVol.ToString("F3");
			tree.setData(id, iQuantityVolumeIID, " IFCQUANTITYVOLUME('NetVolume', 'NetVolume', $," + dVol2 + ");");
			// Read before the style numbers are added, so the quantity set lists only area and
			// volume.
			string cIDS = getChildList(iChildID);
			//--PropertySetDefinition生成
			string cStrPros = cFullName + "基本寸法";
			string cStrProsJis = sJisToUnicode(cStrPros);
			string cStrProsGui;

			System.Guid guid2 = Guid.NewGuid();
			cStrProsGui = (guid2.ToString("N")).Substring(0, 22);
			tree.setData(id, iElementQuantity, "IFCELEMENTQUANTITY('" + cStrProsGui + "'," + cOwner + ",'BaseQuantities',$,$," + "(" + cIDS + "));");

			//-材料属性生成
			int iOpStyleID = iCount += 1;
			int iOpRefID = iCount += 1;
			int iRGBColorID = iCount += 1;
			int iRGBColorID2 = iCount += 1;
			int iRGBColorID3 = iCount += 1;
			iChildID.Add(iOpStyleID);
			// Styles the Brep number passed as iMeshSeq.
			tree.setData(id, iOpStyleID, "IFCSTYLEDITEM(#" + iMeshSeq.ToString() + ",(#" + iOpRefID.ToString() + "),$);");

			iChildID.Add(iOpRefID);
			tree.setData(id, iOpRefID, "IFCPRESENTATIONSTYLEASSIGNMENT((#" + iRGBColorID.ToString() + "));");

			iChildID.Add(iRGBColorID);
			tree.setData(id, iRGBColorID, "IFCSURFACESTYLE($, .POSITIVE., (#" + iRGBColorID2.ToString() + "));");

			iChildID.Add(iRGBColorID2);
			tree.setData(id, iRGBColorID2, "IFCSURFACESTYLESHADING(#" + iRGBColorID3.ToString() + ");");

			iChildID.Add(iRGBColorID3);
			//'材料の色設定を行う
			double dR = member.Color.R / 255d;

			// Channels are scaled from 0–255 to 0–1 as in setPlateSize.
			double dG = member.Color.G / 255d;
			double dB = member.Color.B / 255d;
			tree.setData(id, iRGBColorID3, "IFCCOLOURRGB($," + dR.ToString("0.000") + "," + dG.ToString("0.000") + "," + dB.ToString("0.000") + ");");
		}
		///****************************************************************
		/// <summary>
		/// コンクリートの各種プロパティの設定
		/// </summary>
		///**********************************************************************
		private void setConcProperties(tTree tree, int id, int iWallSeq, int iMeshSeq, string cFullName, string cOwner,
				ref int ic, VnMember member, ref int iCount)
		{
			M3PcSizeControl M3PSC = new M3PcSizeControl();

			string cQuantitySetName = cFullName + "-属性";
			sJisToUnicode(cQuantitySetName);

			int iPropertyDefine = iCount += 1;
			int iElementQuantity = iCount += 1;
			string cRelDefineJoinString = getSeq(iWallSeq);
			string cElementQuantityString = getSeq(iElementQuantity);
			string cRelDefine;
			System.Guid guid = Guid.NewGuid();
			cRelDefine = (guid.ToString("N")).Substring(0, 22);
			tree.setData(id, iPropertyDefine, "IFCRELDEFINESBYPROPERTIES('" + cRelDefine + "'," + cOwner + ",$,$,(" + cRelDefineJoinString + ")," + cElementQuantityString + ");");

			//--プロパティセットの作成
			List<int> iChildID = new List<int>();
			// The same property loop as setPlateProperties, skipping memberType; no bolt-hole
			// entry is added for concrete.
			foreach(VnProperty vnProp in member.Properties)
			{
				//--属性名
				string cName = vnProp.Name;
				if(cName == "memberType")
				{
				}
				else
				{
					string cNameIfc = sJisToUnicode(cName);
					//--属性値
					string cValue = vnProp.Value;
					string cValueIfc = sJisToUnicode(cValue);

					int iChildSeq = iCount += 1;
					iChildID.Add(iChildSeq);
					tree.setData(id, iChildSeq, "IFCPROPERTYSINGLEVALUE('" + cNameIfc + "','" + cNameIfc + "+',IFCLABEL('" + cValueIfc + "'),$);");
				}
			}

			string cIDS = getChildList(iChildID);
			string cStrPros = cFullName + "コンクリート属性";
			sJisToUnicode(cStrPros);
			string cStrProsGui;
			System.Guid guid2 = Guid.NewGuid();
			cStrProsGui = (guid2.ToString("N")).Substring(0, 22);
			// Writes the set under the fixed name 'Concrete Quantities'.
			tree.setData(id, iElementQuantity, "IFCPROPERTYSET('" + cStrProsGui + "'," + cOwner + ",'Concrete Quantities',$,(" + cIDS + "));");
		}
		///****************************************************************
		/// <summary>
		/// 鉄筋の材料色の設定
		/// </summary>
		///**********************************************************************
		private void setBarSize(tTree tree, int id, int iSweptSeq, string cFullName, string cOwner, ref int ic,
				VnWireMember member, ref int iCount)
		{
			M3PcSizeControl M3PSC = new M3PcSizeControl();
			List<int> iChildID = new List<int>();

			//-材料属性生成
			int iOpStyleID = iCount++;
			// Uses post-increment, so each id is the counter value before it advances. With iCount
			// at 200, the five style records take 200 to 204 and iCount ends at 205.
			int iOpRefID = iCount++;
			int iRGBColorID = iCount++;
			int iRGBColorID2 = iCount++;
			int iRGBColorID3 = iCount++;
			iChildID.Add(iOpStyleID);
			// The styled item targets the record number passed as iSweptSeq instead of a Brep
			// number.
			tree.setData(id, iOpStyleID, "IFCSTYLEDITEM(#" + iSweptSeq.ToString() + ",(#" + iOpRefID.ToString() + "),$);");

			iChildID.Add(iOpRefID);
			tree.setData(id, iOpRefID, "IFCPRESENTATIONSTYLEASSIGNMENT((#" + iRGBColorID.ToString() + "));");

			iChildID.Add(iRGBColorID);
			tree.setData(id, iRGBColorID, "IFCSURFACESTYLE($, .POSITIVE., (#" + iRGBColorID2.ToString() + "));");

			iChildID.Add(iRGBColorID2);
			tree.setData(id, iRGBColorID2, "IFCSURFACESTYLESHADING(#" + iRGBColorID3.ToString() + ");");

			iChildID.Add(iRGBColorID3);
			//'材料の色設定を行う
			double dR = member.Color.R / 255d;

			// Scales each 0–255 channel to 0–1 and writes it with three decimals, as in the other
			// size methods.
			double dG = member.Color.G / 255d;
			double dB = member.Color.B / 255d;
			tree.setData(id, iRGBColorID3, "IFCCOLOURRGB($," + dR.ToString("0.000") + "," + dG.ToString("0.000") + "," + dB.ToString("0.000") + ");");
		}
		///****************************************************************
		/// <summary>
		/// 各種プロパティの設定
		/// </summary>
		///**********************************************************************
		private void setBarProperties(tTree tree, int id, int iSweptSeq, string cFullName, string cOwner, ref int ic, 
				VnWireMember member, ref int iCount)
		{
		 	M3PcSizeControl M3PSC   = new M3PcSizeControl();
		 	string cQuantitySetName = cFullName + "-属性";
		 	string cQuantitySetNameIfc = sJisToUnicode(cQuantitySetName);

			// Also uses post-increment: the relationship takes the current iCount and the set the
			// next number, and it links the record at iSweptSeq.
			int iPropertyDefine = iCount++;
			int iElementQuantity = iCount++;
			string cRelDefineJoinString = getSeq(iSweptSeq);
			string cElementQuantityString = getSeq(iElementQuantity);
			string cRelDefine;
			System.Guid guid = Guid.NewGuid();
			cRelDefine = (guid.ToString("N")).Substring(0, 22);
			tree.setData(id, iPropertyDefine, "IFCRELDEFINESBYPROPERTIES('" + cRelDefine + "'," + cOwner + ",$,$,(" + cRelDefineJoinString + ")," + cElementQuantityString + ");");

			//--プロパティセットの作成
			List<int> iChildID = new List<int>();
			// Label properties are built as in the other property methods, skipping memberType,
			// and each child number is likewise taken by post-increment.
			foreach(VnProperty vnProp in member.Properties)
			{
				//--属性名
				string cName = vnProp.Name;
				if(cName == "memberType")
				{
				}
				else
				{
					string cNameIfc = sJisToUnicode(cName);
					//--属性値
					string cValue = vnProp.Value;
					string cValueIfc = sJisToUnicode(cValue);

					int iChildSeq = iCount++;
					iChildID.Add(iChildSeq);
					tree.setData(id, iChildSeq, "IFCPROPERTYSINGLEVALUE('" + cNameIfc + "','" + cNameIfc + "+',IFCLABEL('" + cValueIfc + "'),$);");
				}
			}
            string cIDS = getChildList(iChildID);

			string cStrPros = cFullName + "鉄筋属性";
			string cStrProsJis = sJisToUnicode(cStrPros);
			string cStrProsGui;
			System.Guid guid2 = Guid.NewGuid();
			cStrProsGui = (guid2.ToString("N")).Substring(0, 22);
			// Writes the set under the fixed name 'Bar Quantities', listing only the label
			// properties.
			tree.setData(id, iElementQuantity, "IFCPROPERTYSET('" + cStrProsGui + "'," + cOwner + ",'Bar Quantities',$,(" + cIDS + "));");
		}
		#endregion
	}
}
