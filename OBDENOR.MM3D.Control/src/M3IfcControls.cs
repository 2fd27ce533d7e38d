/*
 * Builds an in-memory VnModel from the selected members of an MdModel and passes it to SaveData
 * together with the IFC output settings. Output walks the members and branches on the member type.
 * Mesh-based MdMember and MdConcMember become VnMember mesh sets, pipes keep their base figure and
 * end faces, and bar and Pc members go through addWireBase. Each branch tags the source member
 * with a memberType property and merges its properties through AddProperties. Per-member
 * exceptions are caught and collected into the two-string message pair returned to the caller,
 * while progress is reported across a fixed step count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.MM3D.Venus.Entity;
using OBDENOR.Common.MeshCreator;
using OBDENOR.Common.DXF.Model;
using System.Drawing;

namespace OBDENOR.MM3D.Control
{
	public partial class M3IfcControls : M3OutputControl
	{
		public M3IfcControls()
		{
		}

		/// <summary>
		/// Performs no checks and returns the same pair of empty strings that Output returns when
		/// no member failed.
		/// </summary>
		public override string[] CheckError(M3InputData inputData)
		{
			return new string[2] { string.Empty, string.Empty };
		}

		public override string[] Output(M3InputData inputData)
		{
			int cnt = 0;
			// Reserves one progress step per member plus seven more; with 10 members allCnt is 17,
			// the loop uses steps 1–10, saving uses 11, and the filler loop below emits 12–16.
			int allCnt = ((MdModel)inputData).Members.Count + 7;
			this.SetProcessProgress("", "", 0, allCnt, ProcessProgressType.Start);
			// The active layer group and set are resolved once and reused to look up each member's
			// layer colour.
			M3LayerGroup tLG = this.GetActiveLayerGroup(inputData.LayerData);
			M3LayerSet tLS = this.GetActiveLayerSet(tLG);
			VnModel rModel = new VnModel();
			VnJobInfo rJob = new VnJobInfo(((MdModel)inputData).JobInfo.JobName, ((MdModel)inputData).JobInfo.FabName, ((MdModel)inputData).JobInfo.JobMark);
			rModel.JobInfo = rJob;
			List<string> errorMembers = new List<string>();
			// Maps a ConnectFullName to a single shared VnMember, so every MdMember with the same
			// connect name is merged into one output member.
			Dictionary<string, VnMember> tWs = new Dictionary<string, VnMember>();
			// The key counter advances for every mesh, pipe, bar and Pc member reaching its try
			// block, even when the member is merged into an existing VnMember; after M1 is
			// created, a merged member consumes M2 and the next new member becomes M3.
			int keyNumber = 0;
			int iStlType = 0;
			foreach (MdMemberBase member in ((MdModel)inputData).Members)
			{
				// 出力対象部材名に存在する場合のみ出力
				if (inputData.OutputAreaData.OutputMemberFullNames.Contains(member.FullName))
				{
						#region 線材処理
						if (member is MdMember)
						{
							MdMember tmpMem = (MdMember)member;
							if ((tmpMem.BaseFigure != null) && !tmpMem.BaseFigure.Meshes.Count.Equals(0))
							{
							try
							{

								VnMember member1 = null;
								M3Layer layer = this.GetMemberLayer(tmpMem, tLG, tLS);
								// Colour number 7 is the fallback when the member has no layer.
								int colorNumber = 7;
								if (layer != null)
								{
									colorNumber = layer.ColorNumber;
								}
								Color color = DXFCommon.ConvertColor(colorNumber);
								string key = "M" + (++keyNumber).ToString();
								// A non-empty connect name routes the member into the shared merge
								// map; otherwise it gets its own VnMember under its full name.
								if (!tmpMem.ConnectFullName.Equals(string.Empty))
								{
									if (tWs.ContainsKey(tmpMem.ConnectFullName))
									{
										member1 = tWs[tmpMem.ConnectFullName];
									}
									else
									{
										member1 = new VnMember(key, tmpMem.ConnectFullName, color);
										tWs.Add(tmpMem.ConnectFullName, member1);
									}
								}
								else
								{
									member1 = new VnMember(key, tmpMem.FullName, color);

								}
								#region プロパティ対応
								// The property is appended to the source member's own list, so
								// each call to Output adds another memberType entry to the input
								// model; AddProperties collapses the repeated identical value.
								MdProperty property1 = new MdProperty("memberType", "Plate");
								tmpMem.Properties.Add(property1);
								// For a merged member this combines the properties already on the
								// shared VnMember with this member's properties.
								AddProperties(member1, tmpMem.Properties.ToArray());
								#endregion プロパティ対応
								McMesh3D[][] meshes = this.CreateMeshesOfMember(tmpMem, iStlType);
								// Mesh numbering continues from the meshes already present, so a
								// merged member that already holds 4 meshes receives new meshes 5,
								// 6 and so on.
								int cnt2 = member1.Meshes.Count;
								foreach (McMesh3D[] gMesh in meshes)
								{
									foreach (McMesh3D mMesh in gMesh)
									{
										VnMesh rMesh = new VnMesh(++cnt2);
										// Each line contributes only its start point, so the mesh
										// points are the edges' start points in edge order.
										foreach (McLine3D line in mMesh.Lines)
										{
											McPoint3D point = line.StartPoint;
											rMesh.Points.Add(new VnPoint(point.X, point.Y, point.Z));
										}
										member1.Meshes.Add(rMesh);
									}
								}

								#region MdBoltGroup部材に属しているMdBoltGroupを処理する
								foreach (MdBoltGroup boltGroup in tmpMem.BoltGroups)
								{
									// ボルトグループ単位で点のdictionaryは作成する
									Dictionary<int, MdPoint> frontMap = new Dictionary<int, MdPoint>();
									Dictionary<int, MdPoint> backMap = new Dictionary<int, MdPoint>();
									foreach (MdPoint point in boltGroup.FrontPoints)
									{
										frontMap.Add(point.PointID, point);
									}
									foreach (MdPoint point in boltGroup.BackPoints)
									{
										backMap.Add(point.PointID, point);
									}
									List<MdBoltHole> holes = boltGroup.BoltHoles;
									foreach (MdBoltHole hole in holes)
									{
										MdPoint frontPnt = frontMap[hole.CenterPointID];
										MdPoint backPnt = backMap[hole.CenterPointID];
										// A hole is defined by its diameter and the front and back
										// points that share the hole's centre point ID.
										VnBoltHole rHole = new VnBoltHole(hole.Diameter, frontPnt.X, frontPnt.Y, frontPnt.Z, backPnt.X, backPnt.Y, backPnt.Z);
										member1.BoltHoles.Add(rHole);
									}
								}
								#endregion MdBoltGroup部材に属しているMdBoltGroupを処理する
								// A merged VnMember is already in the model after the first member
								// of its connect group, so it is added only once.
								if (!rModel.Members.Contains(member1))
								{
									rModel.Members.Add(member1);
								}
							}
							catch
							{
								errorMembers.Add(tmpMem.FullName);
							}
							}

						}
						#endregion 線材処理

						#region パイプ部材
						if (member is MdPipeMember)
						{
							MdPipeMember pipeMem = (MdPipeMember)member;
							MdPipeBaseFigure tmpFig = pipeMem.BaseFigure;
							MdPipeEdgeFace edgeFace = pipeMem.EdgeFace;
							// A pipe is exported only when its base figure has both base points
							// and elements.
							if ((tmpFig != null) && !tmpFig.BasePoints.Count.Equals(0) && !tmpFig.Elements.Count.Equals(0))
							{
							try
							{
								M3Layer layer = this.GetMemberLayer(pipeMem, tLG, tLS);
								int colorNumber = 7;
								if (layer != null)
								{
									colorNumber = layer.ColorNumber;
								}
								Color color = DXFCommon.ConvertColor(colorNumber);

								string key = "M" + (++keyNumber).ToString();
								VnPipeMember rPipeMember = new VnPipeMember(key, pipeMem.FullName, color);
								#region プロパティ対応
								MdProperty property1 = new MdProperty("memberType", "Pipe");
								pipeMem.Properties.Add(property1);
								AddProperties(rPipeMember, pipeMem.Properties.ToArray());
								#endregion プロパティ対応
								// The figure is attached to the pipe first and filled in
								// afterwards through the same reference.
								VnPipeBaseFigure figure = new VnPipeBaseFigure(tmpFig.OutsideDiameter, tmpFig.InsideDiameter);
								rPipeMember.BaseFigure = figure;
								foreach (MdPoint point in tmpFig.BasePoints)
								{
									figure.BasePoints.Add(new VnRefPoint(point.PointID, point.X, point.Y, point.Z));
								}
								// Elements are numbered from 1 in order; anything other than a
								// line or an arc is skipped without using a number, so line,
								// other, arc become 1 and 2.
								int ecnt = 0;
								foreach (MdElement ele in tmpFig.Elements)
								{
									if (ele is MdLine)
									{
										MdLine line = (MdLine)ele;
										figure.Elements.Add(new VnLine(++ecnt, line.StartPointID, line.EndPointID));
									}
									else if (ele is MdArc)
									{
										MdArc arc = (MdArc)ele;
										figure.Elements.Add(new VnArc(++ecnt, arc.StartPointID, arc.MidPointID, arc.EndPointID));
									}
								}

								// End faces are optional; without one the pipe is exported with no
								// EdgeFace.
								if (edgeFace != null)
								{
									VnPipeEdgeFace rFace = new VnPipeEdgeFace(edgeFace.IsStartCut, edgeFace.IsEndCut);
									rPipeMember.EdgeFace = rFace;
									foreach (MdFacePoint point in edgeFace.StartFacePoints)
									{
										rFace.StartFacePoints.Add(new VnPoint(point.X, point.Y, point.Z));
									}
									foreach (MdFacePoint point in edgeFace.EndFacePoints)
									{
										rFace.EndFacePoints.Add(new VnPoint(point.X, point.Y, point.Z));
									}
								}
								// Each pipe gets a fresh object, so no duplicate check is made
								// here.
								rModel.Members.Add(rPipeMember);
							}
							catch
							{
								errorMembers.Add(pipeMem.FullName);
							}
							}
						}
						#endregion パイプ部材

						#region コンク部材
						if (member is MdConcMember)
						{
							MdConcMember tmpMem = (MdConcMember)member;
							if ((tmpMem.BaseFigure != null) && (!tmpMem.BaseFigure.Meshes.Count.Equals(0)))
							{
								try
								{
									M3Layer layer = this.GetMemberLayer(tmpMem, tLG, tLS);
									int colorNumber = 7;
									if (layer != null)
									{
										colorNumber = layer.ColorNumber;
									}
									Color color = DXFCommon.ConvertColor(colorNumber);
									// The output key is the part of MemberKey after the last
									// hyphen: "A-B-12" gives "12", and a key without a hyphen
									// gives LastIndexOf -1 and so the whole key.
									int idx = tmpMem.MemberKey.LastIndexOf("-");
									string memberName = tmpMem.MemberKey.Substring(idx + 1);

									VnMember member1 = new VnMember(memberName, tmpMem.FullName, color);
									#region プロパティ対応
									MdProperty property1 = new MdProperty("memberType", "Conc");
									tmpMem.Properties.Add(property1);
									AddProperties(member1, tmpMem.Properties.ToArray());
									#endregion プロパティ対応
									// Concrete meshes use the same start-point conversion and
									// continuing numbering as the mesh branch above.
									McMesh3D[][] meshes = this.CreateMeshesOfConcMember(tmpMem, "");

									int cnt2 = member1.Meshes.Count;
									foreach (McMesh3D[] gMesh in meshes)
									{
										foreach (McMesh3D mMesh in gMesh)
										{
											VnMesh rMesh = new VnMesh(++cnt2);
											foreach (McLine3D line in mMesh.Lines)
											{
												McPoint3D point = line.StartPoint;
												rMesh.Points.Add(new VnPoint(point.X, point.Y, point.Z));
											}
											member1.Meshes.Add(rMesh);
										}
									}
									if (!rModel.Members.Contains(member1))
									{
										rModel.Members.Add(member1);
									}
								}
								catch
								{
									errorMembers.Add(tmpMem.FullName);
								}

							}
						}
						#endregion コンク部材


						else if (member is MdBarMember)
						{
							MdBarMember tmpMem = (MdBarMember)member;
							MdBarBaseFigure tmpFig = tmpMem.BaseFigure;
							MdBarEdgeType endFig = tmpMem.EndingFigure;
							MdBarEdgeType begFig = tmpMem.BeginningFigure;
							if ((tmpFig != null) && !tmpFig.BasePoints.Count.Equals(0) && !tmpFig.Elements.Count.Equals(0))
							{
							try
							{
								M3Layer layer = this.GetMemberLayer(tmpMem, tLG, tLS);
								int colorNumber = 7;
								if (layer != null)
								{
									colorNumber = layer.ColorNumber;
								}
								Color color = DXFCommon.ConvertColor(colorNumber);

								string key = "M" + (++keyNumber).ToString();
								VnWireMember rMember = new VnWireMember(key, tmpMem.FullName, color);
								VnInWireMember rInMember = new VnInWireMember(key, tmpMem.FullName, color);
								#region プロパティ対応
								MdProperty property1 = new MdProperty("memberType", "Bar");
								tmpMem.Properties.Add(property1);
								AddProperties(rMember, tmpMem.Properties.ToArray());
								#endregion プロパティ対応
								// Bar members pass type 0 and their own beginning and ending edge
								// figures to addWireBase.
								new M3VenusOutputControl().addWireBase(0, rMember, tmpFig, begFig, endFig);
								rModel.Members.Add(rMember);
							}
							catch
							{
								errorMembers.Add(tmpMem.FullName);
							}
							}
						}
						else if (member is MdPcMember)
						{
							MdPcMember tmpMem = (MdPcMember)member;
							MdBarBaseFigure tmpFig = tmpMem.BaseFigure;
							// Pc members supply fixed "Free" edge types with zero values for both
							// ends instead of reading edge figures from the member.
							MdBarEdgeType endFig = new MdBarEdgeType("Free", 0.0, 0.0, 0.0, 0.0, 0);
							MdBarEdgeType begFig = new MdBarEdgeType("Free", 0.0, 0.0, 0.0, 0.0, 0);
							if ((tmpFig != null) && !tmpFig.BasePoints.Count.Equals(0) && !tmpFig.Elements.Count.Equals(0))
							{
							try
							{
								M3Layer layer = this.GetMemberLayer(tmpMem, tLG, tLS);
								int colorNumber = 7;
								if (layer != null)
								{
									colorNumber = layer.ColorNumber;
								}
								Color color = DXFCommon.ConvertColor(colorNumber);

								string key = "M" + (++keyNumber).ToString();
								VnWireMember rMember = new VnWireMember(key, tmpMem.FullName, color);
								#region プロパティ対応
								MdProperty property1 = new MdProperty("memberType", "Pc");
								tmpMem.Properties.Add(property1);
								AddProperties(rMember, tmpMem.Properties.ToArray());
								#endregion プロパティ対応
								// Pc members pass type 1 to addWireBase.
								new M3VenusOutputControl().addWireBase(1, rMember, tmpFig, begFig, endFig);
								rModel.Members.Add(rMember);
							}
							catch
							{
								errorMembers.Add(tmpMem.FullName);
							}
							}
						}
				}

				// The step advances for every member, including those not selected for output, so
				// the loop always consumes exactly Members.Count steps.
				this.SetProcessProgress("", "", ++cnt, allCnt, ProcessProgressType.Change);
			}

			bool bolt = inputData.IfcFileOutputData.Bolt;
			bool trans = inputData.IfcFileOutputData.Trans;
			double localX1 = inputData.IfcFileOutputData.LocalX1;
			double localY1 = inputData.IfcFileOutputData.LocalY1;
			double localZ1 = inputData.IfcFileOutputData.LocalZ1;
			double localX2 = inputData.IfcFileOutputData.LocalX2;
			double localY2 = inputData.IfcFileOutputData.LocalY2;
			string ido = inputData.IfcFileOutputData.Ido;
			string keido = inputData.IfcFileOutputData.Keido;
			int location = inputData.IfcFileOutputData.Location;
			// SaveData receives the complete model only after every member has been converted,
			// together with the output path, sequence, job name and the bolt, transform and
			// location settings read above.
			this.SaveData(rModel, inputData.IfcFileOutputData.OutputFilePathName, inputData.IfcFileOutputData.Sequence, ((MdModel)inputData).JobInfo.JobName, bolt, trans, location, ido, keido, localX1, localY1, localZ1, localX2, localY2);

			this.SetProcessProgress("", "", ++cnt, allCnt, ProcessProgressType.Change);
			// The remaining reserved steps are filled so that the bar reaches its end before
			// End.
			for (int a = (cnt + 1); a < allCnt; a++)
			{
				this.SetProcessProgress("", "", a, allCnt, ProcessProgressType.Change);
			}
			this.SetProcessProgress("", "", 0, allCnt, ProcessProgressType.End);

			// Element 0 holds the summary message and element 1 the detailed list; both stay empty
			// when no member failed.
			string[] error = new string[2] { string.Empty, string.Empty };
			if (!errorMembers.Count.Equals(0))
			{
				error[0] = "■出力は完了しましたが、エラー発生部材があります。" + Environment.NewLine + "　エラー部材箇所は、詳細ボタンで確認してください。";

				StringBuilder tSb = new StringBuilder();
				tSb.Append("■エラーが発生した部材は、以下の通りです。");
				foreach (string err in errorMembers)
				{
					// Each failed member's full name goes on its own line, indented with a
					// full-width space to match the heading.
					tSb.Append(Environment.NewLine).Append('　').Append(err);
				}
				error[1] = tSb.ToString();
			}
			return error;
		}
		/// <summary>
		/// Merges the member's current properties with new ones, grouping values by name, keeping
		/// distinct values and names in first-seen order and storing one property per name with its
		/// values joined by "_". For example, existing memberType=Plate plus new memberType=Plate,
		/// grade=A and grade=B yields memberType=Plate and grade=A_B. A previously joined value
		/// such as "A_B" counts as a single value, so merging grade=A again produces "A_B_A".
		/// </summary>
		public void AddProperties(VnMemberBase vnMember, MdProperty[] mdProperties)

		{
			Dictionary<string, List<string>> tProperties = new Dictionary<string, List<string>>();
			List<string> propOrder = new List<string>();
			foreach (VnProperty prop in vnMember.Properties)
			{
				List<string> tmpList = null;
				if (tProperties.ContainsKey(prop.Name))
				{
					tmpList = tProperties[prop.Name];
				}
				else
				{
					tmpList = new List<string>();
					tProperties.Add(prop.Name, tmpList);
				}
				if (!tmpList.Contains(prop.Value))
				{
					tmpList.Add(prop.Value);
				}
				if (!propOrder.Contains(prop.Name))
				{
					propOrder.Add(prop.Name);
				}
			}
			// The existing properties must be read into the dictionary before clearing; clearing
			// first would drop them from the merge.
			vnMember.Properties.Clear();
			foreach (MdProperty prop in mdProperties)
			{
				List<string> tmpList = null;
				if (tProperties.ContainsKey(prop.Name))
				{
					tmpList = tProperties[prop.Name];
				}
				else
				{
					tmpList = new List<string>();
					tProperties.Add(prop.Name, tmpList);
				}
				if (!tmpList.Contains(prop.Value))
				{
					tmpList.Add(prop.Value);
				}
				if (!propOrder.Contains(prop.Name))
				{
					propOrder.Add(prop.Name);
				}
			}
			foreach (string name in propOrder)
			{
				List<string> tmpList = tProperties[name];
				StringBuilder builder = new StringBuilder();
				for (int a = 0; a < tmpList.Count; a++)
				{
					if (!a.Equals(0))
					{
						builder.Append("_");
					}
					builder.Append(tmpList[a]);
				}
				VnProperty prop = new VnProperty(name, builder.ToString());
				vnMember.Properties.Add(prop);
			}
		}
	}
}
