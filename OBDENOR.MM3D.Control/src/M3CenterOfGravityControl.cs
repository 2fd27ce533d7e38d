/*
 * Computes a weight and a weighted center of gravity for each group of output members and writes
 * them to a comma-separated text file. Output first groups the selected members by
 * ConnectFullName, or by their own FullName when they have none. It then turns each member into
 * triangles and weighs it either by its thickness property or by a volume from M3PcSizeControl. It
 * writes one MemberCenterOfGravityInfo line per group after a stage-number header. Progress is
 * reported through SetProcessProgress, and the names of failed members come back in a two-element
 * message array.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using OBDENOR.Common.Mathematics;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MM3D.Venus.Entity;
using OBDENOR.MM3D.Entity;
using OBDENOR.Common.MeshCreator;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// 出力コントロールの重心定義を表します。
    /// </summary>
    public class M3CenterOfGravityControl : M3OutputControl
    {
        /// <summary>
        /// Maps the model's StageType to the integer written as the file's first line; filled once
        /// in the constructor and only read in Output.
        /// </summary>
        private Dictionary<StageType, int> stageNumberTable;

        #region コンストラクタ

        public M3CenterOfGravityControl()
        {
            this.stageNumberTable = new Dictionary<StageType, int>();

            this.stageNumberTable.Add(StageType.Empty, -1);
            this.stageNumberTable.Add(StageType.Assembly, 1);
            this.stageNumberTable.Add(StageType.Erection, 2);
            this.stageNumberTable.Add(StageType.Complete, 3);
            this.stageNumberTable.Add(StageType.RotationErection, 4);
            this.stageNumberTable.Add(StageType.RotationComplete, 5);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <param name="inputData">入力情報</param>
        /// <returns>エラー情報（結果欄、詳細欄の２要素）</returns>
        public override string[] CheckError(M3InputData inputData)
        {
            // No input is rejected here: both the result and detail texts are always empty.
            return new string[] { string.Empty, string.Empty };
        }

        public override string[] Output(M3InputData inputData)
        {
            int value = 0;
            // One progress step is counted for the grouping pass, one per member processed and one
            // after the file write; the extra margin is topped up by the loop before End.
            int max = inputData.Members.Count + 5;
            this.SetProcessProgress(string.Empty, string.Empty, 0, max, ProcessProgressType.Start);

            // Group key to members; connectFullNames keeps first-seen key order, so output lines
            // follow input order.
            Dictionary<string, List<MdMember>> membersDic = new Dictionary<string, List<MdMember>>();
            List<string> connectFullNames = new List<string>();

            foreach (MdMemberBase item in inputData.Members)
            {
                // Members not listed in the output area, not MdMember, or without a mesh-bearing
                // BaseFigure are skipped and never reported as errors.
                if (!inputData.OutputAreaData.OutputMemberFullNames.Contains(item.FullName))
                    continue;
                if (!(item is MdMember))
                    continue;

                MdMember member = (MdMember)item;
                if (member.BaseFigure == null)
                    continue;
                if (member.BaseFigure.Meshes.Count.Equals(0))
                    continue;

                if (!member.ConnectFullName.Equals(string.Empty))
                {
                    List<MdMember> members = null;
                    if (membersDic.ContainsKey(member.ConnectFullName))
                    {
                        members = membersDic[member.ConnectFullName];
                    }
                    else
                    {
                        members = new List<MdMember>();
                        membersDic.Add(member.ConnectFullName, members);
                        connectFullNames.Add(member.ConnectFullName);
                    }
                    members.Add(member);
                }
                else
                {
                    // A member with no ConnectFullName forms its own group keyed by its FullName.
                    // Dictionary.Add throws if that key is already present, for example as another
                    // member's ConnectFullName.
                    List<MdMember> members = new List<MdMember>();
                    members.Add(member);
                    membersDic.Add(member.FullName, members);
                    connectFullNames.Add(member.FullName);
                }
                continue;
            }

            this.SetProcessProgress(string.Empty, string.Empty, ++value, max, ProcessProgressType.Change);

            List<string> errorMemberPathNames = new List<string>();
            List<MemberCenterOfGravityInfo> infos = new List<MemberCenterOfGravityInfo>();

            foreach (var item in connectFullNames)
            {
                if (!membersDic.ContainsKey(item))
                    continue;

                List<MdMember> members = membersDic[item];

                double totalWeight = 0.0;
                double ctrX = 0.0;
                double ctrY = 0.0;
                double ctrZ = 0.0;

                // One failing member disqualifies the whole group, but the loop still finishes so
                // that every failure is recorded and progress advances.
                bool hasException = false;

                foreach (MdMember member in members)
                {
                    try
                    {
                        // Only the third element of the returned face array is meshed.
                        McFace3D[] faces = this.CreateFacesOfMember(
                            member, M3OutputType.MoldFace,
                            M3BoltOutputType.Hole, M3RectHoleOutputType.RectHole);
                        MeshCreator mc3d = new MeshCreator();
                        McMesh3D[] meshes = mc3d.CreateMeshes(faces[2], true, false);

                        // 有効メッシュのみ許可！
                        double totalArea = 0.0;
                        List<OBDENORCoord3D[]> trCrdsList = new List<OBDENORCoord3D[]>();
                        foreach (var mesh in meshes)
                        {
                            List<OBDENORCoord3D> crdsList = new List<OBDENORCoord3D>();
                            foreach (var line in mesh.Lines)
                            {
                                OBDENORCoord3D crdP1 = line.StartPoint.ToOBDENORCoord3D();
                                crdP1 = new OBDENORCoord3D(
                                    crdP1.X * 0.001, crdP1.Y * 0.001, crdP1.Z * 0.001);
                                crdsList.Add(crdP1);
                            }
                            OBDENORCoord3D[] trCrds = crdsList.ToArray();
                            trCrdsList.Add(trCrds);

                            // Only the first three points of each mesh are used, so each mesh is
                            // treated as a triangle; a mesh with fewer than three lines throws and
                            // the member is recorded as failed.
                            OBDENORCoord3D coordA = trCrds[0];
                            OBDENORCoord3D coordB = trCrds[1];
                            OBDENORCoord3D coordC = trCrds[2];
                            double length0 = Math.Sqrt(
                                (coordB.X - coordA.X) * (coordB.X - coordA.X)
                                + (coordB.Y - coordA.Y) * (coordB.Y - coordA.Y)
                                + (coordB.Z - coordA.Z) * (coordB.Z - coordA.Z));
                            double length1 = Math.Sqrt(
                                (coordC.X - coordB.X) * (coordC.X - coordB.X)
                                + (coordC.Y - coordB.Y) * (coordC.Y - coordB.Y)
                                + (coordC.Z - coordB.Z) * (coordC.Z - coordB.Z));
                            double length2 = Math.Sqrt(
                                (coordA.X - coordC.X) * (coordA.X - coordC.X)
                                + (coordA.Y - coordC.Y) * (coordA.Y - coordC.Y)
                                + (coordA.Z - coordC.Z) * (coordA.Z - coordC.Z));
                            // Any edge of 1e-05 or shorter marks a collapsed triangle, which adds
                            // no area.
                            if (!(length0 > 1e-05
                                && length1 > 1e-05
                                && length2 > 1e-05))
                            //『三角形の１辺の時』or『他の面と のｘ、ｙ、ｚ いずれかが同一のとき』
                                continue;

                            trCrdsList.Add(trCrds);
                            // The area sum feeds the thickness-based weight below.
                            totalArea += this.GetTriangleArea(
                                trCrds[0], trCrds[1], trCrds[2]);
                        }

                        double[] thicknesses = new double[] { 0.0, 0.0 };
                        foreach (MdProperty property in member.Properties)
                        {
                            if (property is MdThicknessProperty)
                            {
                                MdThicknessProperty thProp = (MdThicknessProperty)property;
                                // Only a thickness above 0.001 counts. If several thickness
                                // properties qualify, the last one wins, and its front and
                                // remaining parts add back up to Thickness.
                                if (thProp.Thickness > 0.001)
                                {
                                    thicknesses[0] = thProp.FrontThickness;
                                    thicknesses[1] = thProp.Thickness - thProp.FrontThickness;
                                }
                            }
                        }
                        double weight = 0.0D;
                        if (thicknesses[0] + thicknesses[1] > 0.001)
                        {
                            // Example: Thickness 12 and FrontThickness 6 give d = 0.012; with
                            // totalArea 3 the weight is 3 × 0.012 × 7850 = 282.6.
                            double d = (thicknesses[0] + thicknesses[1]) * 0.001D;
                            // ある部材の鋼重を計算する
                            weight = totalArea * d * 7850D;
                            totalWeight += weight;
                        }
                        else
                        {
                            // Without a usable thickness, the member's meshes are copied into a
                            // VnMember and weighed from getConcVolume instead. The absolute value
                            // keeps the weight non-negative whatever the sign of the returned
                            // volume.
                            MeshCreator meshCreator = new MeshCreator();
                            McMesh3D[][] m = this.CreateMeshesOfMember(member, 0);

                            VnMember memberVenus = new VnMember();
                            int meshNumber = memberVenus.Meshes.Count;
                            foreach (McMesh3D[] item2 in m)
                            {
                                foreach (McMesh3D item3 in item2)
                                {
                                    // Mesh numbers continue after any meshes the new VnMember
                                    // already holds and increase by one per copied mesh.
                                    VnMesh meshVenus = new VnMesh(++meshNumber);
                                    foreach (McLine3D l in item3.Lines)
                                    {
                                        McPoint3D crd = l.StartPoint;
                                        meshVenus.Points.Add(
                                            new VnPoint(crd.X, crd.Y, crd.Z));
                                    }
                                    memberVenus.Meshes.Add(meshVenus);
                                }
                            }

                            M3PcSizeControl ConcreteControl = new M3PcSizeControl();
                            weight = Math.Abs(ConcreteControl.getConcVolume(memberVenus)) * 7850D;
                            totalWeight += weight;
                        }

                        // The member's own center comes from its collected triangles and is then
                        // weighted by the member weight.
                        OBDENORCoord3D tr_crd_gc = IxvaBexBase.GetTrianglesCenterOfGravity(trCrdsList.ToArray());

                        ctrX += tr_crd_gc.X * weight;
                        ctrY += tr_crd_gc.Y * weight;
                        ctrZ += tr_crd_gc.Z * weight;
                    }
                    catch
                    {
                        errorMemberPathNames.Add(member.FullName);
                        hasException = true;
                    }
                    finally
                    {
                        // Runs for both success and failure, so progress advances exactly once per
                        // member in a group.
                        this.SetProcessProgress(string.Empty, string.Empty, ++value, max, ProcessProgressType.Change);
                    }
                }
                if (hasException)
                    continue;
                // Groups that weigh almost nothing are dropped; this also prevents dividing by
                // zero.
                if (totalWeight < 0.001)
                    continue;
                OBDENORCoord3D crdCenter = new OBDENORCoord3D(ctrX / totalWeight, ctrY / totalWeight, ctrZ / totalWeight);
                // The group key becomes the output path name, from which the three level columns
                // are taken.
                MemberCenterOfGravityInfo info = new MemberCenterOfGravityInfo(item, totalWeight, crdCenter);
                infos.Add(info);
            }

            string path = inputData.CenterOfGravityOutputData.OutputFilePathName;
            StreamWriter writer = null;
            try
            {
                // FileMode.Create overwrites an existing file. The writer uses code page 932.
                FileStream fs = new FileStream(path, FileMode.Create);
                writer = new StreamWriter(fs, Encoding.GetEncoding(932));

                // The first line is the stage number from the table. It is -1 for Empty or when
                // there is no model info or stage mapping.
                int i = -1;
                if (null != inputData.ModelInfo
                    && this.stageNumberTable.ContainsKey(inputData.ModelInfo.StageType))
                {
                    i = this.stageNumberTable[inputData.ModelInfo.StageType];
                }

                writer.WriteLine(i.ToString());
                foreach (MemberCenterOfGravityInfo item in infos)
                {
                    writer.WriteLine(item.GetLineString());
                }
            }
            catch (Exception e)
            {
                // Write errors propagate to the caller after the finally block has closed the
                // writer.
                throw e;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                    GC.Collect();
                }
            }
            this.SetProcessProgress(string.Empty, string.Empty, ++value, max, ProcessProgressType.Change);
            // Fills the remaining progress steps up to max - 1 so the bar reaches its end even
            // when members were skipped.
            for (int i = value + 1; i < max; i++)
            {
                this.SetProcessProgress(string.Empty, string.Empty, i, max, ProcessProgressType.Change);
            }

            this.SetProcessProgress(string.Empty, string.Empty, 0, max, ProcessProgressType.End);

			// Index 0 is the summary shown in the result column and index 1 the detail text; both
			// stay empty when every member succeeded.
			string[] result = new string[] { string.Empty, string.Empty };
            if (!errorMemberPathNames.Count.Equals(0))
            {
                result[0] = "重心計算時にエラーが発生した部材があります。" + Environment.NewLine +
                    "エラー部材箇所は、詳細ボタンで確認してください。";
                StringBuilder sb = new StringBuilder();
                sb.Append("エラーが発生した部材は、以下の通りです。");
                foreach (string item in errorMemberPathNames)
                {
                    // Each failed member's FullName goes on its own line, indented with a
                    // full-width space.
                    sb.Append(Environment.NewLine).Append("　").Append(item);
                }
                result[1] = sb.ToString();
            }
            return result;
        }
        
        /// <summary>
		/// 三角形の面積
		/// </summary>
		private double GetTriangleArea(
			OBDENORCoord3D coord1, OBDENORCoord3D coord2, OBDENORCoord3D coord3)
		{
			// Builds a local frame with its origin at coord2, one axis along coord2→coord3 and the
			// normal from the cross product with coord2→coord1. In that frame the triangle is
			// projected to 2D, and its polygon area is returned without sign.
			OBDENORCoord3D[] TriCoords = new OBDENORCoord3D[] { coord1, coord2, coord3 };

			//挟んでいる角から面積を求める
			OBDENORVector3D u,v,uv;
			u = IxvaBexBase.GetVectorOfTwoPoint(TriCoords[1],TriCoords[2]);
			v = IxvaBexBase.GetVectorOfTwoPoint(TriCoords[1],TriCoords[0]);
			uv =IxvaBexBase.GetExteriorProduct(u, v);
			
			TriCoords = IxvaBexBase.GetTransformedCoords(
				TriCoords[1],u,uv,TriCoords);
			OBDENORCoord2D[] TriCoords2 = 
				IxvaBexBase.GetProjectionCoords(TriCoords);
			return Math.Abs(IxvaBexBase.GetPolygonArea(TriCoords2));
		}

        #endregion

        /// <summary>
        /// One output line per member group: the first three path levels, the full key, the weight
        /// and the center.
        /// </summary>
        private struct MemberCenterOfGravityInfo
        {
            /// <summary>
            /// Always three entries; levels missing from the path stay empty strings.
            /// </summary>
            private string[] levelNames;
            private string fullPathName;
            private double weight;
            private OBDENORCoord3D crdCenter;

            #region Construct

            public MemberCenterOfGravityInfo(string fullPathName, double weight, OBDENORCoord3D crdCenter)
            {
                // A null name is stored as empty, so GetLineString never concatenates null.
                if (fullPathName == null)
                    this.fullPathName = string.Empty;
                else
                    this.fullPathName = fullPathName;

                this.levelNames = new string[] { string.Empty, string.Empty, string.Empty };
                if (!this.fullPathName.Equals(string.Empty))
                {
                    // Splits on backslashes and keeps the first three non-blank, trimmed segments.
                    // For example, "A\ B\\C\D" gives A, B and C, and D is dropped by the break.
                    string[] ss = fullPathName.Split(new char[] { '\\' });
                    int i = -1;
                    foreach (string item in ss)
                    {
                        if (item != null && !item.Trim().Equals(string.Empty))
                        {
                            this.levelNames[++i] = item.Trim();
                            if (i.Equals(levelNames.Length - 1))
                                break;
                        }
                    }
                }

                this.weight = weight;
                this.crdCenter = crdCenter;
            }
            #endregion
            #region プロパティ

            public string FullPathName
            {
                get { return this.fullPathName; }
            }

            public double Weight
            {
                get { return this.weight; }
            }

            public OBDENORCoord3D CenterCoord
            {
                get { return this.crdCenter; }
            }

            #endregion
            #region メソッド

            public string GetLineString()
            {
                // The weight is written with two decimals and each coordinate with four, all
                // comma-separated.
                return this.levelNames[0] + "," +
                    this.levelNames[1] + "," +
                    this.levelNames[2] + "," +
                    this.fullPathName + "," +
                    this.weight.ToString("F2") + "," +
                    this.crdCenter.X.ToString("F4") + "," +
                    this.crdCenter.Y.ToString("F4") + "," +
                    this.crdCenter.Z.ToString("F4");
            }

            #endregion
        }
    }
}
