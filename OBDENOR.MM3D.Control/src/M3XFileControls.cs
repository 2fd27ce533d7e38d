/*
 * Writes concrete members of the model to DirectX text .x files. Output first scans the members
 * listed for output that have meshes. It collects each distinct value of their XName property as a
 * kind, and adds a kind "NG" when any such member has no XName. OutputAll writes one file with a
 * single header followed by the meshes of every kind in turn, while OutputSep writes one file per
 * kind. Both build a VnModel per kind from the member meshes and pass it to SaveData, which turns
 * each member into one Mesh block with a vertex list, faces, a material and normals. The tnode
 * class holds a name, a type, a list of integers for children and sequenced data records, with
 * helpers to add, sort and match them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using OBDENOR.Common.Mathematics;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MM3D.Venus.Entity;

using System.IO;
using OBDENOR.Common;
using OBDENOR.Common.DXF.Model;
using OBDENOR.Common.MeshCreator;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.MM3D.Control;

namespace OBDENOR.MM3D.Control {

	////////////////////////////////////////////////////////////////////////////////////////////////////////
	// X ファイル出力用構造
	////////////////////////////////////////////////////////////////////////////////////////////////////////
	class tnode {
		// Node types: a group folder written as a local coordinate system (IFCLOCAL), a member
		// holding its own records (IFCDATA) and the top storey node (IFCBUILDINGSTOREY), as
		// tTree.getID and the tTree constructor number them. IFCPROJECT is not a type but the
		// node index -1, which the tTree getters read as the node added last.
		public const int IFCLOCAL = 0;
		public const int IFCDATA = 1;
		public const int IFCBUILDINGSTOREY = 2;
		public const int IFCPROJECT = -1;

		public int topNode;
		public int iSeq;
		public String		cName;
		public List<int>	childList;
		public List<ifcData>	dataList;
		public int		nodeType;
		public String		cFullPath;
	 
		/// <summary>
		/// Arguments are the top-node value, name, node type, sequence number and full path, in
		/// that order; the type comes before the sequence. Both lists start empty.
		/// </summary>
		public tnode( int iv , String cv , int ity, int iseq, String cvFullPath) {
			this.topNode = iv;
			cName = cv;
			iSeq = iseq;
			childList = new List<int>();
			dataList = new List<ifcData>();
			nodeType = ity;
			cFullPath = cvFullPath;
		}

		/// <summary>
		/// Orders the records by ascending getSeq by subtracting sequence numbers; e.g. sequences
		/// 5, 2, 9 become 2, 5, 9. List.Sort is not stable, so records with equal sequence may swap
		/// places.
		/// </summary>
		public void sortSeq(){
			dataList.Sort(delegate(ifcData mca1, ifcData mca2){return (mca1.getSeq() - mca2.getSeq());});
		}

		/// <summary>
		/// Appends without looking for an existing record with the same sequence, so duplicates are
		/// kept; call sortSeq afterwards if order matters.
		/// </summary>
		public void setData( int ivSeq, String cvData ){
			dataList.Add( new ifcData( ivSeq , cvData ) );
		}

		/// <summary>
		/// Returns 1 when the name equals cv and -1 otherwise; C# string == compares values
		/// ordinally and case-sensitively, and two nulls count as equal.
		/// </summary>
		public int checkName( String cv){
			if ( this.cName == cv){
				return 1;
			}else{
				return -1;
			}
		}	
	};

	/// <summary>
	/// Output control for the X file export; progress reporting, layer lookup and mesh creation
	/// come from the M3OutputControl base class.
	/// </summary>
	public class M3XFileControls : M3OutputControl {

		////////////////////////////////////////////////////////////////////////////////////////////////////////
		// Xファイル出力実行前のチェック(Control)
		////////////////////////////////////////////////////////////////////////////////////////////////////////
		public override string[] CheckError(M3InputData inputData) {
			// No condition is checked, so both returned strings always stay empty.
			string[] cvAryRtn = new string[2];
			cvAryRtn[0] = string.Empty;
			cvAryRtn[1] = string.Empty;

			//特に何もチェックしません。

			return cvAryRtn;
		}

		/// <summary>
		/// Gathers the kinds, then hands the whole export to OutputAll or OutputSep, whose result
		/// is returned.
		/// </summary>
		public override string[] Output(M3InputData inputData) {
			// The progress total is the member count plus seven, reported here once as the start
			// at position 0; e.g. 20 members give a total of 27.
			int iProcIndex = inputData.Members.Count + 7;
			SetProcessProgress("", "", 0, iProcIndex, ProcessProgressType.Start);

			M3LayerGroup layerGroup = GetActiveLayerGroup(inputData.LayerData);
			M3LayerSet layerSet = GetActiveLayerSet(layerGroup);

			VnModel venusModel = new VnModel();
			VnJobInfo jobInfo = new VnJobInfo(inputData.JobInfo.JobName, inputData.JobInfo.FabName, inputData.JobInfo.JobMark);
			venusModel.JobInfo = jobInfo;

			List<string> kindList = new List<string>();
			List<string> kindListIn = new List<string>();
			int ioutputNG = 0;
			// Kinds are gathered with the same filters the writers use: the member must be listed
			// for output, be a concrete member, and have a base figure with at least one mesh.
			foreach (MdMemberBase section in inputData.Members) {
				if (!inputData.OutputAreaData.OutputMemberFullNames.Contains(section.FullName)) continue;

				if (section is MdConcMember) {	// あきらかに属性で分かるものは除く

					MdConcMember onePerson = (MdConcMember)section;
					if (onePerson.BaseFigure != null) {
						int cnt = onePerson.BaseFigure.Meshes.Count;
						// A member whose base figure has no meshes is ignored entirely, counted
						// neither as a kind nor as NG.
						if (cnt.Equals(0)) continue;

						int xNameUnset = 0;
						// Every XName property of the member is visited here, so a member with
						// several XName entries contributes each distinct value; the writers stop
						// at the first one.
						foreach (MdProperty property in onePerson.Properties) {
							if (property.Name == "XName") {
								string tname = property.Value.ToString();
								if (!kindListIn.Contains(tname)){
									kindListIn.Add(tname);
								}
								xNameUnset = 1;
							}
						}
						// Counts members that passed the filters but have no XName; the writers
						// later output them under the kind "NG".
						if (xNameUnset == 0)ioutputNG++;
					}
				}
			}
			// NG is appended last, so members without a kind come after all named kinds; when
			// every member has XName, NG is not a kind.
			if (ioutputNG > 0) {
				kindListIn.Add("NG");
			}
			// 種類順に(コンクリートの名前分けが出力のくぎり)
			string[] ret = new string[2];
			ret[0] = string.Empty;
			ret[1] = string.Empty;
			// IsXFileType selects one combined file; otherwise each kind gets its own file. With
			// no kinds, OutputAll still creates a file that holds only the header, while OutputSep
			// creates no file.
			if (inputData.XFileOutputData.IsXFileType) {
				ret = OutputAll(inputData, kindListIn);
			} else {
				ret = OutputSep(inputData, kindListIn);
			}

			return ret;
		}

		/// <summary>
		/// Writes every kind into the single file at the configured path, appending one model per
		/// kind after a shared header.
		/// </summary>
		private string[] OutputAll( M3InputData inputData, List<string> concList ){
			StreamWriter writer = null;
			M3LayerGroup layerGroup = GetActiveLayerGroup(inputData.LayerData);
			M3LayerSet layerSet = GetActiveLayerSet(layerGroup);
			// Member names M1, M2, ... come from this counter across all kinds, so mesh names stay
			// distinct within the one file.
			int k = 0;
			try {
				//Open ファイル名
				FileStream stream = new FileStream(inputData.XFileOutputData.OutputFilePathName, FileMode.Create);
				// FileMode.Create overwrites an existing file; the text is encoded in code page
				// 932 (Shift_JIS).
				writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding(932));				

				// The header and templates are written once, before any kind, so all Mesh blocks
				// in this file share them.
				headOut(writer);


				//出力
				// 探した名前分け分ループしてファイル作る
				foreach (string cNO in concList) {
					VnModel venusModel = new VnModel();
					foreach (MdMemberBase section in inputData.Members) {
						if (!inputData.OutputAreaData.OutputMemberFullNames.Contains(section.FullName)) continue;

						if (section is MdConcMember) {	// あきらかに属性で分かるものは除く

							MdConcMember onePerson = (MdConcMember)section;
							if (onePerson.BaseFigure != null) {
								int cnt = onePerson.BaseFigure.Meshes.Count;
								if (cnt.Equals(0)) continue;
								int xNameUnset = 0;
								// Only the first XName property decides the kind: otherKind is set
								// when it differs from the current kind.
								bool otherKind = false;
								foreach (MdProperty property in onePerson.Properties) {
									if (property.Name == "XName") {
										xNameUnset = 1;
										string tname = property.Value.ToString();
										if (tname != cNO)
											otherKind = true;
										break;
									}
								}
								// A member without XName is written only in the NG pass; e.g. with
								// kinds A and NG, an unnamed member is skipped for A and written
								// for NG.
								if (otherKind) continue;
								//属性なし
								if (xNameUnset == 0 && cNO != "NG") continue;

								VnMember oneVnMember = null;
								M3Layer layer = GetMemberLayer(onePerson, layerGroup, layerSet);
								// Color number 7 is used when the member has no layer;
								// DXFCommon.ConvertColor turns the number into the Color whose
								// RGBA later becomes the material color.
								int colorNumber = 7;
								if (layer != null) {
									colorNumber = layer.ColorNumber;
								}
								Color color = DXFCommon.ConvertColor(colorNumber);
								// Pre-increment makes the first name M1.
								string name = "M" + ++k;
								oneVnMember = new VnMember(name, onePerson.FullName, color);

								// The meshes come back grouped in arrays; the loops below flatten
								// the grouping, each mesh becoming one VnMesh.
								McMesh3D[][] meshes = CreateMeshesOfConcMember(
									onePerson,
									"");

								//アイテム出力
								int cntMesh = oneVnMember.Meshes.Count;
								// VnMesh numbers continue from the member's current mesh count, so
								// a new member's meshes are numbered from 1.
								foreach (McMesh3D[] memberMeshes in meshes) {
									foreach (McMesh3D mesh in memberMeshes) {
										VnMesh vmesh = new VnMesh(++cntMesh);
										// Only each line's start point is kept, so a closed
										// outline of four lines yields four vertices without
										// repeating the first; SaveData treats this point count as
										// the face's corner count.
										foreach (McLine3D line in mesh.Lines) {
											McPoint3D point = line.StartPoint;
											vmesh.Points.Add(new VnPoint(point.X, point.Y, point.Z));
										}
										oneVnMember.Meshes.Add(vmesh);
									}
								}

								if (!venusModel.Members.Contains(oneVnMember)) {
									venusModel.Members.Add(oneVnMember);
								}
							}
						}
					}
					// Writes this kind's Mesh blocks directly after those of the previous kind.
					SaveData(writer, venusModel);
				}
			} catch (Exception e) {
				// The finally block still closes the writer as the exception propagates, so a
				// partly written file can remain on disk.
				throw e;
			} finally {
				// Closing the writer flushes buffered text and also closes the FileStream.
				if (writer != null) {
					writer.Close();
					writer = null;
					GC.Collect();
				}
			}
			string[] ret = new string[2];
			ret[0] = string.Empty;
			ret[1] = string.Empty;
			return ret;
		}

		/// <summary>
		/// Writes the start of a DirectX text X file: the signature line (format version 3.2, text,
		/// 64-bit floats), template declarations for the data objects SaveData writes, and a Header
		/// object. The MeshMaterialList, Material and MeshNormals templates give the objects nested
		/// in each Mesh matching definitions.
		/// </summary>
		private void headOut( StreamWriter writer){
			// ヘッダの出力処理 No610 「MeshMaterialList」対応
			writer.WriteLine("xof 0302txt 0064");

			writer.WriteLine("template Header {");
			writer.WriteLine(" <3D82AB43-62DA-11cf-AB39-0020AF71E433>");
			writer.WriteLine(" WORD major;");
			writer.WriteLine(" WORD minor;");
			writer.WriteLine(" DWORD flags;");
			writer.WriteLine("}");

			writer.WriteLine("template Vector {");
			writer.WriteLine(" <3D82AB5E-62DA-11cf-AB39-0020AF71E433>");
			writer.WriteLine(" FLOAT x;");
			writer.WriteLine(" FLOAT y;");
			writer.WriteLine(" FLOAT z;");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template Coords2d {");
			writer.WriteLine(" <F6F23F44-7686-11cf-8F52-0040333594A3>");
			writer.WriteLine(" FLOAT u;");
			writer.WriteLine(" FLOAT v;");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template Matrix4x4 {");
			writer.WriteLine(" <F6F23F45-7686-11cf-8F52-0040333594A3>");
			writer.WriteLine(" array FLOAT matrix[16];");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template ColorRGBA {");
			writer.WriteLine(" <35FF44E0-6C7C-11cf-8F52-0040333594A3>");
			writer.WriteLine(" FLOAT red;");
			writer.WriteLine(" FLOAT green;");
			writer.WriteLine(" FLOAT blue;");
			writer.WriteLine(" FLOAT alpha;");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template ColorRGB {");
			writer.WriteLine(" <D3E16E81-7835-11cf-8F52-0040333594A3>");
			writer.WriteLine(" FLOAT red;");
			writer.WriteLine(" FLOAT green;");
			writer.WriteLine(" FLOAT blue;");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template IndexedColor {");
			writer.WriteLine(" <1630B820-7842-11cf-8F52-0040333594A3>");
			writer.WriteLine(" DWORD index;");
			writer.WriteLine(" ColorRGBA indexColor;");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template Boolean {");
			writer.WriteLine(" <4885AE61-78E8-11cf-8F52-0040333594A3>");
			writer.WriteLine(" WORD truefalse;");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template Boolean2d {");
			writer.WriteLine(" <4885AE63-78E8-11cf-8F52-0040333594A3>");
			writer.WriteLine(" Boolean u;");
			writer.WriteLine(" Boolean v;");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template MaterialWrap {");
			writer.WriteLine(" <4885AE60-78E8-11cf-8F52-0040333594A3>");
			writer.WriteLine(" Boolean u;");
			writer.WriteLine(" Boolean v;");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template TextureFilename {");
			writer.WriteLine(" <A42790E1-7810-11cf-8F52-0040333594A3>");
			writer.WriteLine(" STRING filename;");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template Material {");
			writer.WriteLine(" <3D82AB4D-62DA-11cf-AB39-0020AF71E433>");
			writer.WriteLine(" ColorRGBA faceColor;");
			writer.WriteLine(" FLOAT power;");
			writer.WriteLine(" ColorRGB specularColor;");
			writer.WriteLine(" ColorRGB emissiveColor;");
			writer.WriteLine(" [...]");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template MeshFace {");
			writer.WriteLine(" <3D82AB5F-62DA-11cf-AB39-0020AF71E433>");
			writer.WriteLine(" DWORD nFaceVertexIndices;");
			writer.WriteLine(" array DWORD faceVertexIndices[nFaceVertexIndices];");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template MeshFaceWraps {");
			writer.WriteLine(" <4885AE62-78E8-11cf-8F52-0040333594A3>");
			writer.WriteLine(" DWORD nFaceWrapValues;");
			writer.WriteLine(" Boolean2d faceWrapValues;");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template MeshTextureCoords {");
			writer.WriteLine(" <F6F23F40-7686-11cf-8F52-0040333594A3>");
			writer.WriteLine(" DWORD nTextureCoords;");
			writer.WriteLine(" array Coords2d textureCoords[nTextureCoords];");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template MeshMaterialList {");
			writer.WriteLine(" <F6F23F42-7686-11cf-8F52-0040333594A3>");
			writer.WriteLine(" DWORD nMaterials;");
			writer.WriteLine(" DWORD nFaceIndexes;");
			writer.WriteLine(" array DWORD faceIndexes[nFaceIndexes];");
			writer.WriteLine(" [Material]");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template MeshNormals {");
			writer.WriteLine(" <F6F23F43-7686-11cf-8F52-0040333594A3>");
			writer.WriteLine(" DWORD nNormals;");
			writer.WriteLine(" array Vector normals[nNormals];");
			writer.WriteLine(" DWORD nFaceNormals;");
			writer.WriteLine(" array MeshFace faceNormals[nFaceNormals];");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template MeshVertexColors {");
			writer.WriteLine(" <1630B821-7842-11cf-8F52-0040333594A3>");
			writer.WriteLine(" DWORD nVertexColors;");
			writer.WriteLine(" array IndexedColor vertexColors[nVertexColors];");
			writer.WriteLine("}");

			writer.WriteLine("");
			writer.WriteLine("template Mesh {");
			writer.WriteLine(" <3D82AB44-62DA-11cf-AB39-0020AF71E433>");
			writer.WriteLine(" DWORD nVertices;");
			writer.WriteLine(" array Vector vertices[nVertices];");
			writer.WriteLine(" DWORD nFaces;");
			writer.WriteLine(" array MeshFace faces[nFaces];");
			writer.WriteLine(" [...]");
			writer.WriteLine("}");

			writer.WriteLine("");
			// Header data object: major 1, minor 0, flags 1, in the field order of the Header
			// template above.
			writer.WriteLine("Header{");
			writer.WriteLine("1;");
			writer.WriteLine("0;");
			writer.WriteLine("1;");
			writer.WriteLine("}");

			// ヘッダの出力処理 No610 「MeshMaterialList」ここまで

		}
		/// <summary>
		/// Writes one Mesh block per VnMember of the model, named by its MemberKey; other
		/// VnMemberBase types are skipped. Each VnMesh becomes one face, and all faces of a member
		/// share one vertex list, one material and one normal per face. Every mesh needs at least
		/// three points, because faces and normals read three vertices from the mesh's offset.
		/// </summary>
		private void SaveData(StreamWriter writer, VnModel data) {
			// Scale factor applied to every coordinate; 1.0 leaves sizes unchanged.
			double weight = 1.0;

			foreach (VnMemberBase vmBase in data.Members) {
				if (vmBase is VnMember) {
					VnMember vm = (VnMember)vmBase;

					writer.WriteLine("Mesh " + vmBase.MemberKey.ToString() + "{");

					//メッシュ出力処理//
					////////////////////
					int memberCnt = vm.Meshes.Count;
					// The vertex array is sized to the total point count over all meshes; e.g.
					// meshes of 4 and 3 points give 7 vertices.
					int pointCnt = 0;
					for(int j = 0;j < memberCnt;j++){
					    pointCnt += vm.Meshes[j].Points.Count;
					}

					OBDENORPoint3D[] points = new OBDENORPoint3D[pointCnt];

					int m = 0;
					for (int k = 0; k < memberCnt; k++) {
						int cnt = vm.Meshes[k].Points.Count;
						for (int j = 0; j < cnt; j++) {
							// Axes are remapped from (X, Y, Z) to (-Y, Z, X); e.g. (1, 2, 3)
							// becomes (-2, 3, 1). This mapping mirrors the geometry (its
							// determinant is -1), and the reversed face index order below is
							// paired with it.
							points[m] = new OBDENORPoint3D(-vm.Meshes[k].Points[j].Y * weight,
											  vm.Meshes[k].Points[j].Z * weight,
											  vm.Meshes[k].Points[j].X * weight);
							m++;
						}
					}

					writer.WriteLine(pointCnt.ToString() + ";");

					//頂点読み込み
					for ( int i=0; i<pointCnt; i++){
					    // X file arrays separate items with commas and end with a semicolon, so
					    // the last vertex ends with ;; and the others with ;,.
					    if(i == pointCnt-1){
						writer.WriteLine(points[i].X.ToString("F6") + ";" 
								+ points[i].Y.ToString("F6") + ";" 
								+ points[i].Z.ToString("F6") + ";;");
					    }else{
					    	writer.WriteLine(points[i].X.ToString("F6") + ";" 
								+ points[i].Y.ToString("F6") + ";" 
								+ points[i].Z.ToString("F6") + ";,");
					    }
					}

					//面読み込み
					////////////
					m = 0;

					// The face count equals the mesh count: one face per VnMesh.
					writer.WriteLine(memberCnt.ToString() + ";");

					for ( int k=0; k<memberCnt; k++ ){
						int cnt = vm.Meshes[k].Points.Count;
						// m is the index of this mesh's first vertex in the shared list, and
						// corners are written in reverse; e.g. with meshes of 4 then 3 points the
						// faces are 4;3;2;1;0;, and 3;6;5;4;;.
						if(cnt == 4){
							int t1 = m + 3;
							int t2 = m + 2;
							int t3 = m + 1;
							int t4 = m;
							if(k == memberCnt-1){
								writer.WriteLine( "4;" + t1 + ";" +  t2 + ";" + t3 + ";" + t4 + ";;" );
							}else{
								writer.WriteLine( "4;" + t1 + ";" +  t2 + ";" + t3 + ";" + t4 + ";," );
							}
						}else{
							// A mesh that is not a quad is written as a triangle of its first
							// three vertices in reverse; further vertices stay in the vertex list
							// but belong to no face.
							int t1 = m + 2;
							int t2 = m + 1;
							int t3 = m;
							if(k == memberCnt-1){
								writer.WriteLine( "3;" + t1 + ";" +  t2 + ";" + t3 + ";;" );
							}else{
								writer.WriteLine( "3;" + t1 + ";" +  t2 + ";" + t3 + ";," );
							}
						}
						
						// Advancing by the real point count keeps later faces aligned with the
						// shared vertex list.
						m = m + cnt;
					}

				
					// One material is declared and every face gets index 0; e.g. three faces write
					// 1;, 3;, 0;, 0; and 0;;.
					writer.WriteLine("MeshMaterialList {");
					writer.WriteLine("1;");
					writer.WriteLine(memberCnt.ToString() + ";");
					
					    for(int k=0;k<memberCnt;k++){
						if(k == memberCnt-1){
							writer.WriteLine("0;;");
						}else{
							writer.WriteLine("0;");
						}
					}

					//材質読み込み
					///////////////

					double r = (double)vm.Color.R / 255.0;
					double g = (double)vm.Color.G / 255.0;
					double b = (double)vm.Color.B / 255.0;
					double a = (double)vm.Color.A / 255.0;

					// Face color is the member Color scaled from 0-255 to 0-1 per channel, alpha
					// included; e.g. R 255 writes 1.000000 and R 128 writes 0.501961.
					writer.WriteLine("Material {");
					writer.WriteLine(r.ToString("F6") + ";" +  g.ToString("F6") + ";" + b.ToString("F6") + ";" + a.ToString("F6") + ";;");

					// The same variables are reused as zeros for the power, specular and emissive
					// values written next.
					r = 0;
					g = 0;
					b = 0;

					writer.WriteLine(r.ToString("F6") + ";");//power
					writer.WriteLine(r.ToString("F6") + ";" +  g.ToString("F6") + ";" + b.ToString("F6") + ";;");//specularColor
					writer.WriteLine(r.ToString("F6") + ";" +  g.ToString("F6") + ";" + b.ToString("F6") + ";;");//emissiveColor

					// Closes Material, then MeshMaterialList.
					writer.WriteLine("}");
					writer.WriteLine("}");

				//法線ベクトル//
				////////////////    
				    writer.WriteLine("MeshNormals {");

				    // One normal per face, so the count is again the mesh count.
				    writer.WriteLine(memberCnt.ToString() + ";");

				    m=0;

					for (int i = 0; i < memberCnt; i++) {

						// The normal is what M3Basic.ExteriorTriangle returns for the face's first
						// three vertices, passed in the same reversed order as the face indices.
						OBDENORPoint3D temp = M3Basic.ExteriorTriangle(points[m+2], points[m+1], points[m]);
						if (i == memberCnt - 1) {
							writer.WriteLine(temp.X.ToString("F6") + ";" + 
											 temp.Y.ToString("F6") + ";" + 
											 temp.Z.ToString("F6") + ";;");
						} else {
							writer.WriteLine(temp.X.ToString("F6") + ";" +
											 temp.Y.ToString("F6") + ";" +
											 temp.Z.ToString("F6") + ";,");
						}

						// Advances to the next face's first vertex, in step with the face loop.
						m += vm.Meshes[i].Points.Count;
					}

					// Face normals list one entry per face, in face order.
					writer.WriteLine(memberCnt.ToString() + ";");

				    for(int k = 0;k < memberCnt;k++){
    				    	int cnt = vm.Meshes[k].Points.Count;
						// Every corner of face k uses normal k, so each face is flat-shaded;
						// triangles list it 3 times and quads 4, matching the corner counts
						// written for the faces.
						if(cnt != 4){
							if(k == memberCnt-1){
								writer.WriteLine("3;" + 
                                                 k.ToString() + ";" + 
                                                 k.ToString() + ";" + 
                                                 k.ToString() + ";;");
                            }else{
								writer.WriteLine("3;" + 
                                                 k.ToString() + ";" + 
                                                 k.ToString() + ";" + 
                                                 k.ToString() + ";,");
                            }
                        }else{
                            if(k == memberCnt - 1 ){
                                writer.WriteLine(cnt.ToString() + ";" + 
                                                 k.ToString() + ";" + 
                                                 k.ToString() + ";" + 
                                                 k.ToString() + ";" + 
                                                 k.ToString() + ";;");
                            }else{
                                writer.WriteLine(cnt.ToString() + ";" + 
                                                 k.ToString() + ";" + 
                                                 k.ToString() + ";" + 
                                                 k.ToString() + ";" + 
                                                 k.ToString() + ";,");
                            } 
                        }
                    }

                    // Closes MeshNormals, then the Mesh block.
                    writer.WriteLine("}");
				    writer.WriteLine("}");
                }
            }
		}

		/// <summary>
		/// Writes one X file per kind, each with its own header and only that kind's members,
		/// chosen as in OutputAll. The files sit in the directory of the configured output path,
		/// and the configured file name itself is not used.
		/// </summary>
		private string[] OutputSep(M3InputData inputData, List<string> concList) {
			StreamWriter writer = null;
			M3LayerGroup layerGroup = GetActiveLayerGroup(inputData.LayerData);
			M3LayerSet layerSet = GetActiveLayerSet(layerGroup);
			// Shared across files, so member names keep counting from one file to the next; e.g.
			// if the first file holds M1 to M3, the second starts at M4.
			int k = 0;
			foreach (string cNO in concList) {

				string dir = Path.GetDirectoryName(inputData.XFileOutputData.OutputFilePathName);
				string outFile = Path.Combine(dir, cNO + ".x");
				// The kind value is used unchanged as the file name, so NG members go to NG.x; an
				// existing file of that name is overwritten. The stream is opened before the try,
				// so if opening fails there is no writer for the finally block to close.
				FileStream stream = new FileStream(outFile, FileMode.Create);
				writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding(932));				

				try {

					headOut(writer);
					//大本のモデルの作成
					VnModel venusModel = new VnModel();
					foreach (MdMemberBase section in inputData.Members) {

						if (!inputData.OutputAreaData.OutputMemberFullNames.Contains(section.FullName)) continue;

						if (section is MdConcMember) {	// あきらかに属性で分かるものは除く

							MdConcMember onePerson = (MdConcMember)section;
							if (onePerson.BaseFigure != null) {
								int cnt = onePerson.BaseFigure.Meshes.Count;
								if (cnt.Equals(0)) continue;
								int xNameUnset = 0;
								bool otherKind = false;
								foreach (MdProperty property in onePerson.Properties) {
									if (property.Name == "XName") {
										xNameUnset = 1;
										string tname = property.Value.ToString();
										if (tname != cNO)
											otherKind = true;
										break;
									}
								}
								if (otherKind) continue;
								//属性なし
								if (xNameUnset == 0 && cNO != "NG") continue;

								VnMember oneVnMember = null;

								M3Layer layer = GetMemberLayer(onePerson, layerGroup, layerSet);
								int colorNumber = 7;
								if (layer != null) {
									colorNumber = layer.ColorNumber;
								}
								Color color = DXFCommon.ConvertColor(colorNumber);
								string name = "M" + ++k;
								oneVnMember = new VnMember(name, onePerson.FullName, color);

								McMesh3D[][] meshes = CreateMeshesOfConcMember(
									onePerson,
									"");

								//アイテム出力
								int cntMesh = oneVnMember.Meshes.Count;
								foreach (McMesh3D[] memberMeshes in meshes) {
									foreach (McMesh3D mesh in memberMeshes) {
										VnMesh vmesh = new VnMesh(++cntMesh);
										foreach (McLine3D line in mesh.Lines) {
											McPoint3D point = line.StartPoint;
											vmesh.Points.Add(new VnPoint(point.X, point.Y, point.Z));
										}
										oneVnMember.Meshes.Add(vmesh);
									}
								}

								if (!venusModel.Members.Contains(oneVnMember)) {
									venusModel.Members.Add(oneVnMember);
								}
							}
						}
					}
					// Writes this kind's model; the finally block then closes this file before the
					// next kind's file is opened.
					SaveData(writer, venusModel);
				} catch (Exception e) {
					throw e;
				} finally {
					if (writer != null) {
						writer.Close();
						writer = null;
						GC.Collect();
					}
				}
			}


			string[] ret = new string[2];
			ret[0] = string.Empty;
			ret[1] = string.Empty;
			return ret;
		}



	}
}
