/*
 * Writes the selected plate members of the input into one ASCII STL solid, multiplying every
 * vertex by the configured scale. Output opens the file and writes the solid header. It then walks
 * the members, skipping any outside the output area, any that are not MdMember, and any without a
 * base figure holding meshes. Each remaining member's meshes are split by GetTriangles into fan
 * triangles and handed to M3IfcControls: for stl type 1 only the front group is written, with a
 * scaled thickness, and otherwise every mesh group is written. A failing member is recorded and
 * skipped, and the collected names become the returned detail text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using OBDENOR.Common.Mathematics;
using OBDENOR.Common.MeshCreator;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model.Entity;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// STLフォーマット（３Dプリンタ用、ASCII形式）の出力コントロールを表します。
    /// </summary>
    public class M3StlControls : M3OutputControl
    {
        #region 定数

        /// <summary>出力タイプ１：１メッシュ１部材、最小板厚考慮</summary>
        private const int stlTypeSolid = 1;

        #endregion

        #region メソッド

        /// <summary>
        /// 入力チェックを行います。
        /// </summary>
        /// <param name="inputData">入力情報</param>
        /// <returns>エラー情報（結果欄、詳細欄の２要素）</returns>
        public override string[] CheckError(M3InputData inputData)
        {
            // Performs no checks: every input gets the same pair of empty strings that Output
            // returns when no member failed.
            return new string[] { string.Empty, string.Empty };
        }

        /// <summary>
        /// 出力対象の板部材のメッシュをSTLファイルに出力します。<br />
        /// 出力タイプ０：表・裏・側面のメッシュをそのまま縮尺して出力（完全縮尺）<br />
        /// 出力タイプ１：表面のメッシュを板厚（最小厚以上）の立体にして出力
        /// </summary>
        /// <param name="inputData">入力情報</param>
        /// <returns>エラー情報（結果欄、詳細欄の２要素）</returns>
        public override string[] Output(M3InputData inputData)
        {
            M3StlOutputData condition = inputData.StlOutputData;
            double scale = condition.StlScale;
            int value = 0;
            // There is one progress step per member, whether skipped or not, plus one after the
            // file is closed; e.g. 3 members give max 5, with steps 1, 2 and 3, then 4 before End.
            int max = inputData.Members.Count + 2;
            this.SetProcessProgress(string.Empty, string.Empty, 0, max, ProcessProgressType.Start);

            List<string> errorMemberPathNames = new List<string>();
            string path = condition.OutputFilePathName;
            StreamWriter writer = null;
            try
            {
                // FileMode.Create overwrites any existing file.
                FileStream fs = new FileStream(path, FileMode.Create);
                writer = new StreamWriter(fs, Encoding.ASCII);
                // The file name without its extension names the solid in both the header line and
                // the closing endsolid line.
                string solidName = Path.GetFileNameWithoutExtension(path);
                writer.WriteLine("solid " + solidName);

                foreach (MdMemberBase item in inputData.Members)
                {
                    this.SetProcessProgress(string.Empty, string.Empty, ++value, max, ProcessProgressType.Change);

                    if (!inputData.OutputAreaData.OutputMemberFullNames.Contains(item.FullName))
                        continue;
                    if (!(item is MdMember))
                        continue;

                    MdMember member = (MdMember)item;
                    if (member.BaseFigure == null)
                        continue;
                    if (member.BaseFigure.Meshes.Count.Equals(0))
                        continue;

                    // Catching per member lets one bad member be listed as an error while the
                    // other members are still written; facets already written for it before the
                    // failure stay in the file.
                    try
                    {
                        // front, back, side
                        McMesh3D[][] meshes = this.CreateMeshesOfMember(member, condition.StlType);
                        // Only type 1 takes this branch, which uses just the front group
                        // meshes[0]; any other type value writes the front, back and side groups
                        // as plain facets.
                        if (condition.StlType.Equals(stlTypeSolid))
                        {
                            double[] thickness = this.GetMemberThickness(member);
                            // The two thickness values are summed and then scaled together; e.g. 2
                            // and 3 at scale 0.01 give 0.05, which is passed along with the
                            // configured StlThick.
                            double tt = (thickness[0] + thickness[1]) * scale;
                            foreach (OBDENORPoint3D[] tri in GetTriangles(meshes[0], scale))
                            {
                                M3IfcControls.meshToSolid(writer, tri[0], tri[1], tri[2], tt, condition.StlThick);
                            }
                        }
                        else
                        {
                            foreach (McMesh3D[] meshGroup in meshes)
                            {
                                foreach (OBDENORPoint3D[] tri in GetTriangles(meshGroup, scale))
                                {
                                    M3IfcControls.meshOut(writer, tri[0], tri[1], tri[2]);
                                }
                            }
                        }
                    }
                    catch
                    {
                        errorMemberPathNames.Add(member.FullName);
                    }
                }

                // This line runs even when members failed, so the file still ends with endsolid.
                // An exception outside the per-member catch skips it, and the finally block only
                // closes the writer.
                writer.WriteLine("endsolid " + solidName);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
            this.SetProcessProgress(string.Empty, string.Empty, ++value, max, ProcessProgressType.Change);
            this.SetProcessProgress(string.Empty, string.Empty, 0, max, ProcessProgressType.End);

            string[] result = new string[] { string.Empty, string.Empty };
            // result[0] holds a summary, and result[1] lists each failed member's full name on its
            // own line, after a full-width space.
            if (!errorMemberPathNames.Count.Equals(0))
            {
                result[0] = "STL出力時にエラーが発生した部材があります。" + Environment.NewLine +
                    "エラー部材箇所は、詳細ボタンで確認してください。";
                StringBuilder sb = new StringBuilder();
                sb.Append("エラーが発生した部材は、以下の通りです。");
                foreach (string name in errorMemberPathNames)
                {
                    sb.Append(Environment.NewLine).Append("　").Append(name);
                }
                result[1] = sb.ToString();
            }
            return result;
        }

        /// <summary>
        /// メッシュを縮尺した三角形に分割します（頂点の並び順は保ち、細すぎる三角形は除きます）。
        /// </summary>
        /// <param name="meshes">メッシュ</param>
        /// <param name="scale">スケール</param>
        /// <returns>三角形（３頂点）のリスト</returns>
        private static List<OBDENORPoint3D[]> GetTriangles(McMesh3D[] meshes, double scale)
        {
            List<OBDENORPoint3D[]> triangles = new List<OBDENORPoint3D[]>();
            foreach (McMesh3D mesh in meshes)
            {
                // Each edge gives its start point, so a loop of n edges gives the n corners.
                List<OBDENORPoint3D> points = new List<OBDENORPoint3D>();
                foreach (McLine3D line in mesh.Lines)
                {
                    McPoint3D p = line.StartPoint;
                    points.Add(new OBDENORPoint3D(p.X * scale, p.Y * scale, p.Z * scale));
                }
                // Fans out from the first corner: 4 corners give (0,1,2) and (0,2,3), and fewer
                // than 3 corners give no triangles. Any triangle for which meshCheck returns 1 is
                // dropped.
                for (int i = 1; i + 1 < points.Count; i++)
                {
                    if (M3IfcControls.meshCheck(points[0], points[i], points[i + 1]).Equals(1))
                        continue;
                    triangles.Add(new OBDENORPoint3D[] { points[0], points[i], points[i + 1] });
                }
            }
            return triangles;
        }

        #endregion
    }
}
