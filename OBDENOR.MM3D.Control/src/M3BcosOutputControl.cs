/*
 * Writes the members chosen for output to a fixed-width BCOS text file. CheckError first scans the
 * same members for a layer colour number of zero. Output then writes a job header line and a block
 * of lines for each plate or pipe member, and saves all lines in list order. For a plate, the
 * front face from CreateFacesOfMember is split into mesh outlines and hole outlines; straight
 * segments that lie on the member's arcs and circles are rebuilt into arcs or circles, and the
 * outward pieces are chained into loops whose largest becomes the member outline. Every geometry
 * record goes through the nested BcElement and GetElementLineString, so all element lines share
 * one layout. Members that throw while being built are left out of the file and named in the
 * returned detail text.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using OBDENOR.Common.Mathematics;
using OBDENOR.Common.MeshCreator;
using OBDENOR.Common.Entity.Extra;

using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MM3D.Entity;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// ＢＣＯＳ出力データ制御クラス
    /// </summary>
    public class M3BcosOutputControl : M3OutputControl
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public M3BcosOutputControl()
        {
        }
        #endregion

        #region エラーチェック メソッド
        /// <summary>
        /// エラーチェック
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <returns>エラー文字列配列</returns>
        public override string[] CheckError(M3InputData inputData)
        {
            // The layer group and layer set are looked up once and reused for every member's layer
            // lookup below, exactly as Output does, so both methods resolve the same layer for a
            // member.
            M3LayerGroup layerGroup = GetActiveLayerGroup(inputData.LayerData);
            M3LayerSet layerSet = GetActiveLayerSet(layerGroup);

            // Stays empty when every checked member either has no layer or a non-zero colour, so
            // an empty first slot in the result means nothing was found.
            string errorMessage = string.Empty;

            foreach (MdMemberBase memberBase in inputData.Members)
            {
                // Only members listed for output are checked, and only those with geometry,
                // matching what Output writes.
                if (!inputData.OutputAreaData.OutputMemberFullNames.Contains(memberBase.FullName))
                {
                    // 計算対象でない場合は、処理をしない。
                    continue;
                }

                // 部材の計算対象判定
                if (memberBase is MdMember)
                {
                    // A plate is skipped when it has no base figure or no meshes, the same test
                    // Output applies before writing a plate, so only writable plates are checked.
                    MdMember member = (MdMember)memberBase;
                    if (member.BaseFigure == null ||
                        member.BaseFigure.Meshes.Count.Equals(0))
                    {
                        continue;
                    }
                }
                else if (memberBase is MdPipeMember)
                {
                    // A pipe is skipped only when it has no base figure. Output also requires base
                    // points, elements and an outside diameter of at least 0.01, so a pipe can be
                    // checked here and still not be written.
                    MdPipeMember member = (MdPipeMember)memberBase;
                    if (member.BaseFigure == null)
                    {
                        continue;
                    }
                }

                // A member with no layer found is not checked; Output writes colour 1 for such a
                // member. Members of any type other than MdMember and MdPipeMember reach this
                // point with no geometry test.
                M3Layer memberLayer = GetMemberLayer(memberBase, layerGroup, layerSet);

                if (memberLayer != null)
                {
                    // ConvertToBcosColorNumber returns its argument unchanged, so this compares
                    // the layer's own colour number with zero.
                    int colorNum = ConvertToBcosColorNumber(memberLayer.ColorNumber);
                    // A colour number of zero is reported as invalid, and checking stops at the
                    // first one found.
                    if (colorNum.Equals(0))
                    {
                        errorMessage = "有効でない色が設定されています。";
                        break;
                    }
                }
            }

            // The second slot holds detail text and is always empty here.
            return new string[] { errorMessage, string.Empty };
        }
        #endregion

        #region データ出力 メソッド
        /// <summary>
        /// ＢＣＯＳデータ出力
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <returns>エラー文字列配列</returns>
        public override string[] Output(M3InputData inputData)
        {
            // Counts the progress steps reported so far. It advances once after the job header,
            // once for each member whether that member is written, skipped or fails, and once
            // after the save.
            int progressStep = 0;
            // The extra five steps cover the job header, the save and the fill loop below, so the
            // bar reaches its maximum even when members are skipped.
            int progressMaxStep = inputData.Members.Count + 5;
            // Holds every output line in file order: the job header first, then the block of each
            // written member in the order of inputData.Members.
            List<string> sortedLines = new List<string>();

            // Start is reported with step 0 before any work is done, and the same maximum is
            // passed on every later call.
            SetProcessProgress(
                "", "",
                progressStep, progressMaxStep,
                ProcessProgressType.Start);

            // Looked up once here so that GetMemberLayer sees the same group and set for every
            // member in the loop.
            M3LayerGroup layerGroup = GetActiveLayerGroup(inputData.LayerData);
            M3LayerSet layerSet = GetActiveLayerSet(layerGroup);

            // ジョブ情報セット
            sortedLines.Add(this.GetJobInfoLineString(inputData.JobInfo));

            // After the header line the step is 1.
            SetProcessProgress(
                    "", "",
                    ++progressStep, progressMaxStep,
                    ProcessProgressType.Change);

            // エラー部材名
            List<string> errorMembers = new List<string>();

            // Every member advances progress once at the bottom of this loop. Only members whose
            // FullName is in OutputMemberFullNames can produce lines, and they produce them in
            // list order.
            foreach (MdMemberBase memberBase in inputData.Members)
            {
                // 計算対象でない場合は、処理をしない。
                if (inputData.OutputAreaData.OutputMemberFullNames.Contains(memberBase.FullName))
                {
                    // Only MdMember and MdPipeMember produce lines. A listed member of any other
                    // type just advances the progress.
                    if (memberBase is MdMember)
                    {
                        MdMember member = (MdMember)memberBase;
                        // The plate needs a base figure with at least one mesh; otherwise it is
                        // silently skipped, with no entry in the error list.
                        if (member.BaseFigure != null &&
                            !member.BaseFigure.Meshes.Count.Equals(0))
                        {
                            // Any exception in building this member's lines drops all of them,
                            // because lines are gathered locally and added to the output only at
                            // the end; the member's name is recorded instead.
                            try
                            {
                                List<string> memberLines = new List<string>();

                                // Arcs and circles from the base figure meshes, scallops and
                                // hollow holes are gathered first. The mesh and hole builders
                                // below use them to turn straight segments that lie on those
                                // curves back into arcs and circles.
                                MiElement[] arcAndCircleElements = GetArcAndCircleElements(member);

                                McFace3D[] faces = CreateFacesOfMember(
                                    member,
                                    M3OutputType.FrontBackFace,
                                    M3BoltOutputType.Hole,
                                    M3RectHoleOutputType.RectHole);
                                // Only the front face of the solid (index 0: front, 1: back,
                                // 2: mold) is used for outline, hole and mesh geometry.
                                McFace3D surface = faces[0];

                                // Mesh outlines and hole outlines are built independently from the
                                // same surface and the same curve list. Neither result depends on
                                // the other.
                                MiElement[][] meshesElements = GetMeshesOutwardElements(surface, arcAndCircleElements);
                                MiElement[][] holesElements = GetHolesOutwardElements(surface, arcAndCircleElements);

                                // The member outline is the largest chained loop of the outward
                                // pieces from all meshes. Only this loop is written as the outline
                                // and used for the normal.
                                MiElement[] outwardElements = GetMemberOutwardElements(meshesElements);
                                // This normal fixes the plane used to pick the arc type and to
                                // orient circles in all three writer calls below. It also chooses
                                // the thickness direction, so a change to it affects several
                                // fields of the record.
                                OBDENORVector3D factVectV = GetMemberVerticalVector(outwardElements);

                                int outwardPointCount = 0;
                                // A circle counts as two points because it is written as two arcs,
                                // so this count matches the lines written by
                                // GetMemberOutwardElementsLineStrings.
                                foreach (MiElement elm in outwardElements)
                                {
                                    if (elm is MiCircle)
                                    {
                                        outwardPointCount += 2;
                                    }
                                    else
                                    {
                                        ++outwardPointCount;
                                    }
                                }

                                // The bolt count is the number of groups that GetDivideBoltHoles
                                // returns for the whole member.
                                int memberBoltCount = this.GetMemberBoltCount(member);
                                // One hole block is written for each hole outline of the front
                                // face, so this count matches the number of blocks from
                                // GetHolesOutwardElementsLineStrings.
                                int memberHoleCount = holesElements.GetLength(0);
                                // One mesh outline is built for each face member of the front
                                // face.
                                int memberMeshCount = meshesElements.GetLength(0);
                                // A member with a single mesh reports zero meshes, and the mesh
                                // block further down is written only when this count is not zero.
                                if (memberMeshCount.Equals(1))
                                {
                                    memberMeshCount = 0;
                                }

                                // Gives 1, 2 or 3 depending on which axis the normal points along
                                // most; see GetMemberThicknessDir for the tie rule.
                                int memberThickDir = GetMemberThicknessDir(factVectV);
                                // Index 0 is taken as the front thickness and index 1 as the back.
                                // Both feed the thickness-change field and their sum feeds the
                                // total-thickness field.
                                double[] thicknessArr = GetMemberThickness(member);
                                double thickF = thicknessArr[0];
                                double thickB = thicknessArr[1];

                                // Calling Equals on ConnectFullName throws when it is null; the
                                // catch below then records the member as failed.
                                bool isConnectMember = false;
                                if (!member.ConnectFullName.Equals(string.Empty))
                                {
                                    isConnectMember = true;
                                }

                                // The quality name may be empty; the count line then pads it to
                                // eight spaces.
                                string memberQuality = GetMemberQualityName(member);

                                M3Layer memberLayer = GetMemberLayer(member, layerGroup, layerSet);
                                // Colour 1 is written when no layer is found for the member.
                                int colorNumber = 1;
                                if (memberLayer != null)
                                {
                                    colorNumber = ConvertToBcosColorNumber(memberLayer.ColorNumber);
                                }

                                // Record order for a plate: level line, count line, outline
                                // elements, bolt lines, hole blocks, then mesh blocks only when
                                // more than one mesh exists. Each count in the count line must
                                // describe the lines that follow it.
                                string levelLineString = GetMemberLevelLineString(member);
                                memberLines.Add(levelLineString);

                                // The outline point count, bolt, hole and mesh counts passed here
                                // are the ones computed above from the same geometry that is
                                // written next.
                                string countLineString = GetMemberCountLineString(
                                    outwardPointCount,
                                    memberBoltCount, memberHoleCount, memberMeshCount,
                                    memberThickDir, thickF, thickB,
                                    isConnectMember,
                                    memberQuality, colorNumber);
                                memberLines.Add(countLineString);

                                // Outline elements are written in the chained order produced by
                                // GetMemberOutwardElements, circles as two arc lines each.
                                string[] memberOutwardElementsLineStrings = GetMemberOutwardElementsLineStrings(
                                    outwardElements, factVectV);
                                memberLines.AddRange(memberOutwardElementsLineStrings);

                                string[] boltsLineStrings = GetMemberBoltsLineStrings(member);
                                memberLines.AddRange(boltsLineStrings);

                                string[] boltsFacsOutwardElementsLineStrings = GetHolesOutwardElementsLineStrings(
                                    holesElements, factVectV);
                                memberLines.AddRange(boltsFacsOutwardElementsLineStrings);

                                if (!memberMeshCount.Equals(0))
                                {
                                    string[] meshsFacsOutwardElementsLineStrings = GetMeshesOutwardElementsLineStrings(
                                        meshesElements, factVectV);
                                    memberLines.AddRange(meshsFacsOutwardElementsLineStrings);
                                }

                                // Lines are added only after all parts of the member have been
                                // built, so a failed member leaves no partial record in the file.
                                sortedLines.AddRange(memberLines.ToArray());
                            }
                            catch
                            {
                                // Only the member's full name is kept; the exception itself is
                                // discarded, and processing goes on with the next member.
                                errorMembers.Add(member.FullName);
                            }
                        }
                    }
                    else if (memberBase is MdPipeMember)
                    {
                        // A pipe writes only a level line, a count line and its base elements,
                        // with no bolt, hole or mesh lines.
                        MdPipeMember member = (MdPipeMember)memberBase;
                        // A pipe is written only with a base figure, at least one base point, at
                        // least one element and an outside diameter of at least 0.01. Any other
                        // pipe is skipped with no error entry.
                        if (member.BaseFigure != null &&
                            !member.BaseFigure.BasePoints.Count.Equals(0) &&
                            !member.BaseFigure.Elements.Count.Equals(0) &&
                            !(member.BaseFigure.OutsideDiameter < 0.01))
                        {
                            try
                            {
                                List<string> memberLines = new List<string>();
                                // The raw element count matches the line count, because
                                // GetPipeMemberBaseElementsLineStrings writes exactly one line per
                                // base element.
                                int elementCount = member.BaseFigure.Elements.Count;
                                // Start and end cuts are always false here, so the pipe count line
                                // always carries zero for both.
                                bool isStartCut = false;
                                bool isEndCut = false;
                                // The diameters go into the count line unchanged; the wall
                                // thickness is derived from them in GetPipeMemberCountLineString.
                                double outDiameter = member.BaseFigure.OutsideDiameter;
                                double inDiameter = member.BaseFigure.InsideDiameter;
                                string memberQuality = GetMemberQualityName(member);

                                M3Layer memberLayer = GetMemberLayer(member, layerGroup, layerSet);
                                int colorNumber = 1;
                                if (memberLayer != null)
                                {
                                    colorNumber = ConvertToBcosColorNumber(memberLayer.ColorNumber);
                                }

                                // The pipe level line is built the same way as for plates, from
                                // the backslash-separated full name.
                                string levelLineString = GetMemberLevelLineString(member);
                                memberLines.Add(levelLineString);

                                string countLineString = GetPipeMemberCountLineString(
                                    elementCount,
                                    isStartCut, isEndCut,
                                    outDiameter, inDiameter,
                                    memberQuality, colorNumber);
                                memberLines.Add(countLineString);

                                string[] memberBaseElementsLineStrings = GetPipeMemberBaseElementsLineStrings(member);
                                memberLines.AddRange(memberBaseElementsLineStrings);

                                // As for plates, a pipe's lines are added only after all of them
                                // were built, so a failure leaves none of them in the file.
                                sortedLines.AddRange(memberLines.ToArray());
                            }
                            catch
                            {
                                // memberBase and member are the same object, so this records the
                                // same full name as the plate branch.
                                errorMembers.Add(memberBase.FullName);
                            }
                        }
                    }
                }

                // Reached for every member, including unlisted, skipped and failed ones, so
                // progress always climbs by the member count.
                SetProcessProgress(
                    "", "",
                    ++progressStep, progressMaxStep,
                    ProcessProgressType.Change);
            }

            // The file is saved even when some members failed. An exception from SaveData is not
            // caught here, so it leaves Output before the End progress call and the message build.
            SaveData(sortedLines.ToArray(), inputData.BcosOutputData.OutputFilePathName);

            // Example with 3 members: the maximum is 8; steps go 1 for the header, 2 to 4 for the
            // members, 5 for the save, then the loop below reports 6 and 7, and End follows.
            SetProcessProgress(
                "", "",
                ++progressStep, progressMaxStep,
                ProcessProgressType.Change);

            // Remaining progress steps are reported one by one until the maximum.
            for (int outputIndex = (progressStep + 1); outputIndex < progressMaxStep; ++outputIndex)
            {
                SetProcessProgress(
                    "", "",
                    outputIndex, progressMaxStep,
                    ProcessProgressType.Change);
            }

            // End is reported with step 0 and the same maximum.
            SetProcessProgress(
                "", "",
                0, progressMaxStep,
                ProcessProgressType.End);

            // Both messages stay empty when no member failed.
            string[] msgs = new string[] { string.Empty, string.Empty };
            // With any failure, the first message says output finished but some members had errors
            // and points to the details button; the second lists the failed members.
            if (!errorMembers.Count.Equals(0))
            {
                msgs[0] = "出力は完了しましたが、エラー発生部材があります。" + Environment.NewLine + "エラー部材箇所は、詳細ボタンで確認してください。";

                StringBuilder detail = new StringBuilder();
                detail.Append("エラーが発生した部材は、以下の通りです。");
                foreach (string memberId in errorMembers)
                {
                    // Each failed member's full name goes on its own line after a full-width
                    // space, in the order the members failed.
                    detail.Append(Environment.NewLine).Append("　").Append(memberId);
                }

                msgs[1] = detail.ToString();
            }

            return msgs;
        }

        /// <summary>
        /// Writes the lines in order to a new or overwritten file. The finally block closes the
        /// writer whether writing succeeds or not, and any failure is passed on to Output.
        /// </summary>
        private void SaveData(string[] lineStrings, string filePathName)
        {
            // Declared outside the try so the finally block can close it.
            StreamWriter sw = null;

            try
            {
                // FileMode.Create overwrites an existing file.
                FileStream fs = new FileStream(filePathName, FileMode.Create);
                // Code page 932 is the Japanese Shift-JIS encoding, so names outside that set
                // cannot be written as they are.
                sw = new StreamWriter(fs, Encoding.GetEncoding(932));

                foreach (string lineString in lineStrings)
                {
                    // WriteLine ends each line with the writer's NewLine, which defaults to
                    // Environment.NewLine.
                    sw.WriteLine(lineString);
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex resets the stack trace to this line.
                throw ex;
            }
            finally
            {
                if (sw != null)
                {
                    // Closing the writer also closes the file stream; if StreamWriter creation
                    // fails the stream is left open.
                    sw.Close();
                    sw = null;

                    // The forced collection runs only when a writer was created.
                    GC.Collect();
                }
            }
        }
        #endregion

        #region ＢＣＯＳ行データ出力用補助メソッド
        /// <summary>
        /// Holds one element line: a type number and three coordinates that GetElementLineString
        /// writes in order. The meaning of the coordinates depends on the type: for lines the third
        /// point is zero, for arcs it is the mid point, for hole circles it is the centre, and for
        /// bolt records it carries the diameter and packed coordinates.
        /// </summary>
        private class BcElement
        {
            /// <summary>
            /// Type codes set in this class are 3 for a line, -3 for a mesh line that is not
            /// outward, 2 or 1 for an arc depending on which side of its chord the mid point lies,
            /// 4 for a hole circle, 23 and 24 for bolts, and 0 for an element that no branch
            /// recognises.
            /// </summary>
            private int elementTypeNumber;
            private OBDENORCoord3D startCoord;
            private OBDENORCoord3D endCoord;
            private OBDENORCoord3D centerCoord;

            public BcElement(int elementTypeNumber, OBDENORCoord3D startCoord, OBDENORCoord3D endCoord, OBDENORCoord3D centerCoord)
            {
                this.elementTypeNumber = elementTypeNumber;

                this.startCoord = startCoord;
                this.endCoord = endCoord;
                this.centerCoord = centerCoord;
            }

            public int ElementTypeNumber
            {
                set { this.elementTypeNumber = value; }
                get { return this.elementTypeNumber; }
            }

            public OBDENORCoord3D StartCoord
            {
                set { this.startCoord = value; }
                get { return this.startCoord; }
            }

            public OBDENORCoord3D EndCoord
            {
                set { this.endCoord = value; }
                get { return this.endCoord; }
            }

            public OBDENORCoord3D CenterCoord
            {
                set { this.centerCoord = value; }
                get { return this.centerCoord; }
            }
        }

        /// <summary>
        /// ジョブ情報行データ
        /// </summary>
        private string GetJobInfoLineString(MdJobInfo jobInfo)
        {
            // Spaces become underscores and the text is padded or cut to eight characters so each
            // field keeps a fixed width.
            string jobMark = jobInfo.JobMark.Trim().Replace(" ", "_");
            // Example: mark "AB C" becomes "AB_C" and then "AB_C" followed by four spaces, exactly
            // eight characters; a mark of nine or more characters loses its tail.
            jobMark = jobMark.PadRight(8).Substring(0, 8);

            string jobName = jobInfo.JobName.Trim().Replace(" ", "_");
            // The job name is fixed to 24 characters the same way, spaces first turned into
            // underscores.
            jobName = jobName.PadRight(24).Substring(0, 24);

            string year;
            // The year is right-aligned in five characters, e.g. 2024 becomes " 2024".
            year = DateTime.Now.Year.ToString().PadLeft(5);
            // The line is three spaces, the mark, two spaces, the name, two spaces, the fixed text
            // MARK, two spaces, the year and the fixed tail, 60 characters for a four-digit year.
            // The year comes from the clock at output time, not from the job info.
            return "   " + jobMark + "  " + jobName + "  " + "MARK" + "  " + year + "    1    1";
        }

        /// <summary>
        /// 部材階層行データ
        /// </summary>
        private string GetMemberLevelLineString(MdMemberBase member)
        {
            // FullName is read as a backslash-separated path; an empty name splits into a single
            // empty part.
            string fullName = member.FullName;

            // levelNames starts as a copy of the parts, so names still holds the unpadded path
            // when its last part is read.
            string[] names = fullName.Split('\\');
            List<string> levelNames = new List<string>(names);

            // The level line always holds seven names: short paths repeat their last name, e.g.
            // "A\B" becomes A, B, B, B, B, B, B, and longer paths keep only the first seven.
            int lack = 7 - levelNames.Count;
            // This is the path's last part, taken before any padding; RemoveAt below trims from
            // the end, so a long path keeps its first seven parts, not its last one.
            string lastName = names[levelNames.Count - 1];
            for (int i = 0; i < lack; ++i)
            {
                levelNames.Add(lastName);
            }

            // Runs only when the path had more than seven parts.
            for (int i = (levelNames.Count - 1); i >= 7; --i)
            {
                levelNames.RemoveAt(i);
            }

            names = levelNames.ToArray();

            // The line is one space followed by seven fields of two spaces plus eight characters,
            // 71 characters in all.
            StringBuilder sb = new StringBuilder(" ");
            foreach (string name in names)
            {
                // Each name is padded or cut to eight characters, so "COLUMN_A1" is written as
                // "COLUMN_A".
                sb.Append("  ").Append(name.PadRight(8).Substring(0, 8));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 部材カウント行データ
        /// </summary>
        private string GetMemberCountLineString(
            int outwardPointCount,
            int boltCount, int holeCount, int meshCount,
            int thickDir, double thickF, double thickB,
            bool isConnectMember, string qualityName, int colorNumber)
        {
            // Leading field 0 marks a plate record; the pipe record uses 4 in the same place.
            string pipeMemberFlag = "      0";
            // Count fields are not padded to a width, so numbers with more digits widen the line.
            string outwardPointCountString = "  " + outwardPointCount;
            // Example: 12 bolts give "  12" and 123 give "  123", so later fields move right when
            // a count grows.
            string boltCountString = "  " + boltCount;
            string holeCountString = "  " + holeCount;
            string meshCountString = "  " + meshCount;

            // The direction is written as a single digit from 1 to 3.
            string thickDirString = "  " + thickDir;

            // Written with one decimal, e.g. -6 as "-6.0" and 0.1 as "0.1"; a value of plus or
            // minus 0.1 marks that one side has no thickness.
            double thicknessChange = GetMemberThicknessChange(thickDir, thickF, thickB);
            string thicknessChangeString = "  " + thicknessChange.ToString("F1");

            // The shape field is the fixed text PL in eleven characters, two spaces before it and
            // seven after.
            string shape = "  PL       ";

            // Connected members, those with a non-empty ConnectFullName, get -3 in this field
            // instead of 1.
            string jointFlag = "  1";
            if (isConnectMember)
            {
                jointFlag = "  -3";
            }

            // Total thickness is front plus back, e.g. 6.0 and 6.0 give "12.0".
            double thickness = thickF + thickB;
            // One decimal is kept, so 12.34 is written as "12.3".
            string thicknessString = "  " + thickness.ToString("F1");

            // Always 0.0, with two trailing spaces that separate it from the quality name.
            string outwardDistance = "  0.0  ";

            // The quality name is cut or padded to eight characters and has no leading spaces of
            // its own.
            qualityName = qualityName.PadRight(8).Substring(0, 8);

            string colorNumberString = "  " + colorNumber;

            // Field order: flag, outline point count, bolt, hole and mesh counts, thickness
            // direction, thickness change, shape, joint flag, total thickness, outward distance,
            // quality and colour.
            return pipeMemberFlag + outwardPointCountString + boltCountString + holeCountString + meshCountString + thickDirString + thicknessChangeString + shape + jointFlag + thicknessString + outwardDistance + qualityName + colorNumberString;
        }

        /// <summary>
        /// 円管部材カウント行データ
        /// </summary>
        private string GetPipeMemberCountLineString(
            int elementCount, bool isStartCut, bool isEndCut,
            double outDiameter, double inDiameter, string qualityName, int colorNumber)
        {
            // The pipe flag sits in the same seven-character position as the plate flag.
            string elementFlag = "      4";
            string elementNumberString = "  " + elementCount;
            // Each cut flag writes 1 when set and 0 otherwise.
            string startCutString = "  0";
            if (isStartCut)
            {
                startCutString = "  1";
            }

            string endCutString = "  0";
            if (isEndCut)
            {
                endCutString = "  1";
            }

            // These three flags, like the roll flag below, are always written as 0.
            string expectaionFlag = "  0";
            string dimenstionFlag = "  0";
            string addMetalFlag = "  0";

            // The shape field is the fixed text PA, eleven characters wide like the PL field of
            // plates.
            string shape = "  PA       ";

            string rollFlag = "  0";

            // Wall thickness is half the difference of the diameters and stays zero for a solid
            // section, e.g. 100 and 90 give 5.0.
            double thickness = 0;
            // An inside diameter of 0.01 or less counts as solid, so the wall thickness stays 0.
            if (inDiameter > 0.01)
            {
                thickness = (outDiameter - inDiameter) * 0.5;
            }

            // The field named thickness holds the outside diameter, and the wall thickness follows
            // in the next field.
            string thicknessString = "  " + outDiameter.ToString("F1");

            // The wall thickness sits where the plate record has its outward distance, but with no
            // trailing spaces, so the quality name follows it directly.
            string outwardDistance = "  " + thickness.ToString("F1");

            qualityName = qualityName.PadRight(8).Substring(0, 8);

            string colorNumberString = "  " + colorNumber;

            // Field order: flag, element count, start and end cut, three zero flags, shape, roll
            // flag, outside diameter, wall thickness, quality and colour.
            return elementFlag + elementNumberString + startCutString + endCutString + expectaionFlag + dimenstionFlag + addMetalFlag + shape + rollFlag + thicknessString + outwardDistance + qualityName + colorNumberString;
        }

        /// <summary>
        /// 部材外周要素行データ配列 取得
        /// </summary>
        private string[] GetMemberOutwardElementsLineStrings(
            MiElement[] outwardElements, OBDENORVector3D vectV)
        {
            // The unit frame (origin with X and Z axes) is the target of each arc transform below.
            OBDENORCoord3D fact0 = new OBDENORCoord3D(0, 0, 0);
            OBDENORVector3D factX = new OBDENORVector3D(1, 0, 0);
            OBDENORVector3D factZ = new OBDENORVector3D(0, 0, 1);

            // Used as the third point of every straight line, so line records end with three zero
            // coordinates.
            OBDENORCoord3D factCenter = new OBDENORCoord3D(0, 0, 0);

            List<string> lines = new List<string>();

            foreach (MiElement outwardElement in outwardElements)
            {
                // An element that matches no branch keeps type 0 and Empty coordinates and is
                // still written.
                int elementType = 0;
                OBDENORCoord3D coord1 = OBDENORCoord3D.Empty;
                OBDENORCoord3D coord2 = OBDENORCoord3D.Empty;
                OBDENORCoord3D coord3 = OBDENORCoord3D.Empty;

                if (outwardElement is MiLine)
                {
                    MiLine line = (MiLine)outwardElement;

                    elementType = 3;
                    coord1 = line.StartCoord;
                    coord2 = line.EndCoord;
                    coord3 = factCenter;
                }
                else if (outwardElement is MiArc)
                {
                    MiArc arc = (MiArc)outwardElement;

                    OBDENORCoord3D point1 = arc.StartCoord;
                    OBDENORCoord3D point2 = arc.MidCoord;
                    OBDENORCoord3D point3 = arc.EndCoord;
                    OBDENORCoord3D[] facPoints = new OBDENORCoord3D[3] { point1, point2, point3 };

                    // GetTransformedCoords takes point1, the chord toward point3 and the member
                    // normal vectV as one frame and the unit frame as the other, so the sign of
                    // the mid point's projected Y depends on which way the arc bends about that
                    // normal.
                    OBDENORVector3D facVectV = IxvaBexBase.GetVectorOfTwoPoint(point1, point3);
                    OBDENORCoord3D[] newPoints = IxvaBexBase.GetTransformedCoords(point1, facVectV, vectV, fact0, factX, factZ, facPoints);

                    // Index 1 is the mid point. Example: a mid point projecting to Y 5 gives type
                    // 1, and one at Y -5 gives type 2, as does one within 0.001 of the chord.
                    OBDENORCoord2D[] facProjectCoords = IxvaBexBase.GetProjectionCoords(newPoints);
                    elementType = 2;
                    // Line is 3, and an arc is 2 unless its mid point projects above 0.001 on Y
                    // after being aligned with the chord, then it is 1; the arc is written start,
                    // end, mid.
                    if (facProjectCoords[1].Y > 0.001)
                    {
                        elementType = 1;
                    }

                    coord1 = point1;
                    coord2 = point3;
                    coord3 = point2;
                }
                else if (outwardElement is MiCircle)
                {
                    MiCircle circle = (MiCircle)outwardElement;
                    // A circle is written as two arcs of type 2, so it takes two lines where
                    // counts also add two.
                    MiArc[] twoArcs = ConvertToTwoArcs(circle, vectV);
                    
                    // The first arc is added inside this branch; the second falls through to the
                    // common add at the end of the loop, which is how one circle yields two lines.
                    MiArc firstArc = twoArcs[0];
                    MiArc secondArc = twoArcs[1];

                    elementType = 2;
                    coord1 = firstArc.StartCoord;
                    coord2 = firstArc.EndCoord;
                    coord3 = firstArc.MidCoord;

                    BcElement element = new BcElement(elementType, coord1, coord2, coord3);
                    lines.Add(GetElementLineString(element));

                    coord1 = secondArc.StartCoord;
                    coord2 = secondArc.EndCoord;
                    coord3 = secondArc.MidCoord;
                }

                // Each pass adds one line, or two for a circle, so the result follows the order of
                // outwardElements.
                BcElement bcElement = new BcElement(elementType, coord1, coord2, coord3);
                lines.Add(GetElementLineString(bcElement));
            }

            return lines.ToArray();
        }

        /// <summary>
        /// 円管部材の基本要素行データ配列 取得
        /// </summary>
        private string[] GetPipeMemberBaseElementsLineStrings(MdPipeMember member)
        {
            // Returns no lines for a missing or empty figure; Output checks the same before
            // calling.
            if (member.BaseFigure == null ||
                member.BaseFigure.BasePoints.Count.Equals(0) ||
                member.BaseFigure.Elements.Count.Equals(0))
            {
                return new string[] { };
            }

            List<string> lines = new List<string>();

            OBDENORCoord3D fact0 = new OBDENORCoord3D(0, 0, 0);

            // Point IDs must be unique, since Dictionary.Add throws on a repeated ID; Output then
            // records the pipe as failed.
            Dictionary<int, MdPoint> mpDic = new Dictionary<int, MdPoint>();
            foreach (MdPoint mp in member.BaseFigure.BasePoints)
            {
                mpDic.Add(mp.PointID, mp);
            }

            foreach (MdElement element in member.BaseFigure.Elements)
            {
                int elementType = 0;
                OBDENORCoord3D coord1 = OBDENORCoord3D.Empty;
                OBDENORCoord3D coord2 = OBDENORCoord3D.Empty;
                OBDENORCoord3D coord3 = OBDENORCoord3D.Empty;

                if (element is MdLine)
                {
                    MdLine line = (MdLine)element;

                    elementType = 3;
                    // An element that refers to a point ID missing from BasePoints throws at this
                    // lookup.
                    coord1 = mpDic[line.StartPointID].ToOBDENORCoord3D();
                    coord2 = mpDic[line.EndPointID].ToOBDENORCoord3D();
                    coord3 = fact0;
                }
                else if (element is MdArc)
                {
                    MdArc arc = (MdArc)element;

                    OBDENORCoord3D point1 = mpDic[arc.StartPointID].ToOBDENORCoord3D();
                    OBDENORCoord3D point2 = mpDic[arc.MidPointID].ToOBDENORCoord3D();
                    OBDENORCoord3D point3 = mpDic[arc.EndPointID].ToOBDENORCoord3D();
                    OBDENORCoord3D[] facPoints = new OBDENORCoord3D[3] { point1, point2, point3 };

                    // Unlike the plate writers, no member normal is used: X is the chord from
                    // start to end and Z is the cross product of the chord with the start-to-mid
                    // vector, so the arc's own three points fix the frame.
                    OBDENORVector3D factX = IxvaBexBase.GetVectorOfTwoPoint(point1, point3);
                    OBDENORVector3D factV = IxvaBexBase.GetVectorOfTwoPoint(point1, point2);
                    OBDENORVector3D factZ = IxvaBexBase.GetExteriorProduct(factX, factV);
                    OBDENORCoord3D[] newPoints = IxvaBexBase.GetTransformedCoords(point1, factX, factZ, facPoints);

                    OBDENORCoord2D[] facProjectCoords = IxvaBexBase.GetProjectionCoords(newPoints);
                    elementType = 2;
                    if (facProjectCoords[1].Y > 0.001)
                    {
                        elementType = 1;
                    }

                    coord1 = point1;
                    coord2 = point3;
                    coord3 = point2;
                }

                BcElement bcElement = new BcElement(elementType, coord1, coord2, coord3);
                lines.Add(this.GetElementLineString(bcElement));
            }

            return lines.ToArray();
        }

        /// <summary>
        /// 円管部材の切削行データ配列 取得
        /// </summary>
        private string[] GetPipeMemberCutLineStrings(MdFacePoint pt1, MdFacePoint pt2, MdFacePoint pt3)
        {
            // Builds one type 1 element from three face points in the given order, with no side
            // test on the arc.
            List<string> lines = new List<string>();

            OBDENORCoord3D coord1 = pt1.ToOBDENORCoord3D();
            OBDENORCoord3D coord2 = pt2.ToOBDENORCoord3D();
            OBDENORCoord3D coord3 = pt3.ToOBDENORCoord3D();

            BcElement element = new BcElement(1, coord1, coord2, coord3);
            lines.Add(this.GetElementLineString(element));

            return lines.ToArray();
        }

        /// <summary>
        /// メッシュ/外周要素行データ配列 取得
        /// </summary>
        private string[] GetMeshesOutwardElementsLineStrings(MiElement[][] meshesElements, OBDENORVector3D vectV)
        {
            OBDENORCoord3D fact0 = new OBDENORCoord3D(0, 0, 0);
            OBDENORVector3D factX = new OBDENORVector3D(1, 0, 0);
            OBDENORVector3D factZ = new OBDENORVector3D(0, 0, 1);

            OBDENORCoord3D factCenter = new OBDENORCoord3D(0, 0, 0);

            List<string> lines = new List<string>();

            // One block per mesh: a count line, then one line per element. The block also holds
            // the mesh's inner lines, while the member outline holds outward pieces only.
            foreach (MiElement[] meshElements in meshesElements)
            {
                // Example: a mesh of four lines and one circle writes a count line of "6", padded
                // to eight characters, followed by six element lines.
                int elementCount = 0;
                foreach (MiElement element in meshElements)
                {
                    if (element is MiCircle)
                    {
                        elementCount += 2;
                    }
                    else
                    {
                        ++elementCount;
                    }
                }

                // Each mesh block starts with its element count, circles counting twice to match
                // the arcs written.
                lines.Add(elementCount.ToString().PadLeft(8));

                // Elements are written in the order GetMeshesOutwardElements built them, with runs
                // of arc pieces already merged.
                foreach (MiElement outwardElement in meshElements)
                {
                    int elementType = 0;
                    OBDENORCoord3D coord1 = OBDENORCoord3D.Empty;
                    OBDENORCoord3D coord2 = OBDENORCoord3D.Empty;
                    OBDENORCoord3D coord3 = OBDENORCoord3D.Empty;

                    if (outwardElement is MiLine)
                    {
                        MiLine line = (MiLine)outwardElement;

                        elementType = 3;
                        if (!line.IsOutward)
                        {
                            // Lines not on the outer edge are written as -3 so they differ from
                            // outline lines.
                            elementType = -3;
                        }

                        coord1 = line.StartCoord;
                        coord2 = line.EndCoord;
                        coord3 = factCenter;
                    }
                    else if (outwardElement is MiArc)
                    {
                        MiArc arc = (MiArc)outwardElement;

                        OBDENORCoord3D point1 = arc.StartCoord;
                        OBDENORCoord3D point2 = arc.MidCoord;
                        OBDENORCoord3D point3 = arc.EndCoord;
                        OBDENORCoord3D[] facPoints = new OBDENORCoord3D[3] { point1, point2, point3 };

                        OBDENORVector3D facVectV = IxvaBexBase.GetVectorOfTwoPoint(point1, point3);
                        // The same frame as in GetMemberOutwardElementsLineStrings, so mesh arcs
                        // and outline arcs get the same type for the same shape.
                        OBDENORCoord3D[] newPoints = IxvaBexBase.GetTransformedCoords(point1, facVectV, vectV, fact0, factX, factZ, facPoints);

                        OBDENORCoord2D[] facProjectCoords = IxvaBexBase.GetProjectionCoords(newPoints);
                        elementType = 2;
                        if (facProjectCoords[1].Y > 0.001)
                        {
                            elementType = 1;
                        }

                        coord1 = point1;
                        coord2 = point3;
                        coord3 = point2;
                    }
                    else if (outwardElement is MiCircle)
                    {
                        MiCircle circle = (MiCircle)outwardElement;
                        // The member normal vectV orients both arcs, so they lie in the member's
                        // plane as in the outline writer.
                        MiArc[] twoArcs = ConvertToTwoArcs(circle, vectV);
                        
                        MiArc firstArc = twoArcs[0];
                        MiArc secondArc = twoArcs[1];

                        // 第１ＭＩＡＣ要素
                        elementType = 2;
                        coord1 = firstArc.StartCoord;
                        coord2 = firstArc.EndCoord;
                        coord3 = firstArc.MidCoord;

                        BcElement firstBcElement = new BcElement(elementType, coord1, coord2, coord3);
                        lines.Add(this.GetElementLineString(firstBcElement));

                        // 第２ＭＩＡＣ要素
                        coord1 = secondArc.StartCoord;
                        coord2 = secondArc.EndCoord;
                        coord3 = secondArc.MidCoord;
                    }

                    // A circle reaches this add with its second arc's points, after the first arc
                    // was written inside the branch.
                    BcElement bcElement = new BcElement(elementType, coord1, coord2, coord3);
                    lines.Add(this.GetElementLineString(bcElement));
                }
            }

            return lines.ToArray();
        }

        /// <summary>
        /// 穴/外周要素行データ配列 取得
        /// </summary>
        private string[] GetHolesOutwardElementsLineStrings(MiElement[][] holesElements, OBDENORVector3D vectV)
        {
            OBDENORCoord3D fact0 = new OBDENORCoord3D(0, 0, 0);
            OBDENORVector3D factX = new OBDENORVector3D(1, 0, 0);
            OBDENORVector3D factZ = new OBDENORVector3D(0, 0, 1);

            OBDENORCoord3D factCenter = new OBDENORCoord3D(0, 0, 0);

            List<string> lines = new List<string>();

            // One block per hole outline: a count line, then one line per element.
            foreach (MiElement[] holeElements in holesElements)
            {
                // A hole block starts with its raw element count; here circles are written as a
                // single type 4 line so no doubling is needed.
                lines.Add(holeElements.Length.ToString().PadLeft(8));

                // Lines and arcs are written exactly as in the outline writer, with the same arc
                // side test.
                foreach (MiElement outwardElement in holeElements)
                {
                    int elementType = 0;
                    OBDENORCoord3D coord1 = OBDENORCoord3D.Empty;
                    OBDENORCoord3D coord2 = OBDENORCoord3D.Empty;
                    OBDENORCoord3D coord3 = OBDENORCoord3D.Empty;

                    if (outwardElement is MiLine)
                    {
                        MiLine line = (MiLine)outwardElement;

                        elementType = 3;
                        coord1 = line.StartCoord;
                        coord2 = line.EndCoord;
                        coord3 = factCenter;
                    }
                    else if (outwardElement is MiArc)
                    {
                        MiArc arc = (MiArc)outwardElement;

                        OBDENORCoord3D point1 = arc.StartCoord;
                        OBDENORCoord3D point2 = arc.MidCoord;
                        OBDENORCoord3D point3 = arc.EndCoord;
                        OBDENORCoord3D[] facPoints = new OBDENORCoord3D[3] { point1, point2, point3 };

                        OBDENORVector3D facVectV = IxvaBexBase.GetVectorOfTwoPoint(point1, point3);
                        OBDENORCoord3D[] newPoints = IxvaBexBase.GetTransformedCoords(point1, facVectV, vectV, fact0, factX, factZ, facPoints);

                        OBDENORCoord2D[] facProjectCoords = IxvaBexBase.GetProjectionCoords(newPoints);
                        elementType = 2;
                        if (facProjectCoords[1].Y > 0.001)
                        {
                            elementType = 1;
                        }

                        coord1 = point1;
                        coord2 = point3;
                        coord3 = point2;
                    }
                    else if (outwardElement is MiCircle)
                    {
                        MiCircle circle = (MiCircle)outwardElement;
                        // Type 4 stores two points on the circle followed by its centre.
                        elementType = 4;
                        coord1 = circle.Coord1;
                        coord2 = circle.Coord2;
                        coord3 = circle.GetCenterCoord();

                        OBDENORVector3D vect1 = IxvaBexBase.GetVectorOfTwoPoint(coord3, coord1);
                        OBDENORVector3D vect2 = IxvaBexBase.GetVectorOfTwoPoint(coord3, coord2);
                        OBDENORVector3D vect3 = IxvaBexBase.GetExteriorProduct(vect1, vect2);
                        // If Coord1 and Coord2 are in line with the centre their cross product is
                        // near zero, so Coord3 is used as the second point to keep the plane
                        // defined.
                        if(vect3.Length < 0.001)
                        {
                            coord2 = circle.Coord3;
                        }
                    }

                    // Each element yields exactly one line, which keeps the count line of the
                    // block correct.
                    BcElement bcElement = new BcElement(elementType, coord1, coord2, coord3);
                    lines.Add(this.GetElementLineString(bcElement));
                }
            }

            return lines.ToArray();
        }

        /// <summary>
        /// 部材ボルト行データ配列 取得
        /// </summary>
        private string[] GetMemberBoltsLineStrings(MdMember member)
        {
            OBDENORCoord3D factCenter = new OBDENORCoord3D(0, 0, 0);

            List<string> lines = new List<string>();

            // Each bolt group has its own point dictionary built from its MoldPoints, so hole
            // centres are resolved only within their group.
            foreach (MdBoltGroup mdBoltGroup in member.BoltGroups)
            {
                // GetDivideBoltHoles splits a group into sub-arrays; each sub-array becomes at
                // most one line.
                MdBoltHole[][] mdBoltHoles = GetDivideBoltHoles(mdBoltGroup);

                Dictionary<int, MdPoint> mpDic = new Dictionary<int, MdPoint>();
                foreach (MdPoint mp in mdBoltGroup.MoldPoints)
                {
                    mpDic.Add(mp.PointID, mp);
                }

                foreach (MdBoltHole[] mdBoltHoleArr in mdBoltHoles)
                {
                    int holeCount = mdBoltHoleArr.Length;
                    // One hole is written as type 23 with the diameter in the X of the second
                    // point; two holes as type 24, with the second centre spread over the second
                    // and third points and the diameter ahead of it. Groups of other sizes write
                    // nothing.
                    if (holeCount.Equals(1))
                    {
                        MdBoltHole mdBoltHole = mdBoltHoleArr[0];

                        // A centre ID missing from the group's points throws here, and the whole
                        // member is then listed as failed.
                        OBDENORCoord3D centerCoord = mpDic[mdBoltHole.CenterPointID].ToOBDENORCoord3D();
                        
                        OBDENORCoord3D coord1 = centerCoord;
                        // Example: diameter 22 gives a second point of (22, 0, 0) and a zero third
                        // point.
                        OBDENORCoord3D coord2 = new OBDENORCoord3D(mdBoltHole.Diameter, 0, 0);
                        OBDENORCoord3D coord3 = factCenter;

                        BcElement element = new BcElement(23, coord1, coord2, coord3);
                        lines.Add(GetElementLineString(element));
                    }
                    else if (holeCount.Equals(2))
                    {
                        MdBoltHole mdBoltHole1 = mdBoltHoleArr[0];
                        MdBoltHole mdBoltHole2 = mdBoltHoleArr[1];

                        OBDENORCoord3D centerCoord1 = mpDic[mdBoltHole1.CenterPointID].ToOBDENORCoord3D();
                        OBDENORCoord3D centerCoord2 = mpDic[mdBoltHole2.CenterPointID].ToOBDENORCoord3D();

                        OBDENORCoord3D coord1 = centerCoord1;
                        OBDENORCoord3D coord2 = centerCoord2;
                        // coord3 must be taken before coord2 is replaced. Example: second centre
                        // (10, 20, 30) and first-hole diameter 22 give coord2 (22, 10, 20) and
                        // coord3 (30, 0, 0). Only the first hole's diameter is written.
                        OBDENORCoord3D coord3 = new OBDENORCoord3D(coord2.Z, 0, 0);

                        coord2 = new OBDENORCoord3D(mdBoltHole1.Diameter, coord2.X, coord2.Y);

                        BcElement element = new BcElement(24, coord1, coord2, coord3);
                        lines.Add(GetElementLineString(element));
                    }
                }
            }

            return lines.ToArray();
        }

        /// <summary>
        /// 要素行データ取得
        /// </summary>
        private string GetElementLineString(BcElement element)
        {
            // The element type number is right-aligned in eight characters.
            string productPartNumber = element.ElementTypeNumber.ToString().PadLeft(8);

            // Each coordinate takes two decimals in 11 characters; Substring keeps the first 11,
            // so a longer value loses its last digits, e.g. -1234567.891 becomes "-1234567.89" and
            // one wider is cut.
            string coordX1 = element.StartCoord.X.ToString("F2").PadLeft(11).Substring(0, 11);
            // All nine coordinates use the same two-decimal, eleven-character rule.
            string coordY1 = element.StartCoord.Y.ToString("F2").PadLeft(11).Substring(0, 11);
            string coordZ1 = element.StartCoord.Z.ToString("F2").PadLeft(11).Substring(0, 11);

            string coordX2 = element.EndCoord.X.ToString("F2").PadLeft(11).Substring(0, 11);
            string coordY2 = element.EndCoord.Y.ToString("F2").PadLeft(11).Substring(0, 11);
            string coordZ2 = element.EndCoord.Z.ToString("F2").PadLeft(11).Substring(0, 11);

            string coordX3 = element.CenterCoord.X.ToString("F2").PadLeft(11).Substring(0, 11);
            string coordY3 = element.CenterCoord.Y.ToString("F2").PadLeft(11).Substring(0, 11);
            string coordZ3 = element.CenterCoord.Z.ToString("F2").PadLeft(11).Substring(0, 11);

            // Each element line is 8 plus 9 times 11, that is 107 characters. ToString("F2")
            // formats with the current culture, so the decimal separator follows the machine
            // settings.
            return productPartNumber + coordX1 + coordY1 + coordZ1 + coordX2 + coordY2 + coordZ2 + coordX3 + coordY3 + coordZ3;
        }

        /// <summary>
        /// 部材メッシュの外周要素 取得
        /// </summary>
        private MiElement[][] GetMeshesOutwardElements(McFace3D face, MiElement[] arcAndCircleElements)
        {
            // Returns one array for each face member of the given face, holding that member's
            // outline pieces in the order of OutwardLines, with runs on a curve merged into arcs
            // or circles.
            List<MiElement[]> meshesElements = new List<MiElement[]>();

            foreach (McFaceMember3D facMbr in face.Members)
            {
                List<MiElement> meshElements = new List<MiElement>();

                foreach (McLine3D line0 in facMbr.OutwardLines)
                {
                    // Each straight segment starts as a MiLine and is replaced only when it lies
                    // on one of the given curves.
                    MiLine line = new MiLine(
                        line0.StartPoint.ToOBDENORCoord3D(),
                        line0.EndPoint.ToOBDENORCoord3D());

                    MiElement element = line;
                    // Only the member's outline (lines not shared with another mesh) is marked
                    // outward and tried as arc pieces; the rest stay plain lines and are dropped
                    // later by GetMemberOutwardElements.
                    if ((line0.LineType & McLineTypes.FaceMemberOutwardLine_OnlyFace) == McLineTypes.FaceMemberOutwardLine_OnlyFace)
                    {
                        line.IsOutward = true;

                        bool isOnArcLine = false;
                        OBDENORCoord3D centerCoord = OBDENORCoord3D.Empty;

                        // The first arc or circle whose radius fits both line ends within 0.01
                        // supplies the centre; later matches are not considered.
                        foreach (MiElement arcAndCircleElement in arcAndCircleElements)
                        {
                            if (arcAndCircleElement is MiArc)
                            {
                                MiArc arc = (MiArc)arcAndCircleElement;

                                isOnArcLine = IsOnArcLine(line, arc);
                                if (isOnArcLine)
                                {
                                    centerCoord = arc.GetCenterCoord();

                                    break;
                                }
                            }
                            else if (arcAndCircleElement is MiCircle)
                            {
                                MiCircle circle = (MiCircle)arcAndCircleElement;

                                isOnArcLine = IsOnCircleLine(line, circle);
                                if (isOnArcLine)
                                {
                                    centerCoord = circle.GetCenterCoord();

                                    break;
                                }
                            }
                        }

                        // The new arc keeps the segment's ends as its start and end and takes a
                        // mid point from GetMidCoordOfArc, so each segment becomes a short piece
                        // of the matched curve.
                        if (isOnArcLine)
                        {
                            OBDENORCoord3D point1 = line.StartCoord;
                            OBDENORCoord3D point2 = line.EndCoord;
                            OBDENORCoord3D[] points = new OBDENORCoord3D[3] { point1, point2, centerCoord };

                            // The normal of the triangle formed by both ends and the centre sets
                            // the arc's plane for GetMidCoordOfArc.
                            OBDENORVector3D vectV = IxvaBexBase.GetVerticalVectorOfPolygon(points);
                            OBDENORCoord3D midCoord = GetMidCoordOfArc(point1, point2, centerCoord, vectV);

                            MiArc arc = new MiArc(point1, midCoord, point2);
                            // Only outward lines reach this branch, so the arc is marked outward
                            // as well.
                            arc.IsOutward = line.IsOutward;

                            // Only the last element of this mesh is compared, so a curve split by
                            // a straight segment stays as separate arcs.
                            MiElement beforeElement = null;
                            if (!meshElements.Count.Equals(0))
                            {
                                beforeElement = meshElements[meshElements.Count - 1];
                            }

                            // Merging only looks at the element just before, so arc pieces of one
                            // curve are combined only when they arrive in order.
                            if (beforeElement == null ||
                                !(beforeElement is MiArc))
                            {
                                element = arc;
                            }
                            else
                            {
                                MiArc beforeArc = (MiArc)beforeElement;

                                // Example: two quarter arcs of radius 50 about one centre arriving
                                // in turn become a half arc; a third quarter extends it to three
                                // quarters, and a fourth that ends at the first start turns it
                                // into a circle.
                                double newRadius = arc.GetRadius();
                                double beforeRadius = beforeArc.GetRadius();

                                OBDENORCoord3D newCenterCoord = arc.GetCenterCoord();
                                OBDENORCoord3D beforeCenterCoord = beforeArc.GetCenterCoord();

                                // Radius and centre must both match within 0.01 for consecutive
                                // segments to be treated as one arc.
                                if (Math.Abs(newRadius - beforeRadius) < 0.01 &&
                                    newCenterCoord.Equals(beforeCenterCoord, 0.01))
                                {
                                    point1 = beforeArc.StartCoord;
                                    point2 = arc.EndCoord;

                                    // If the merged arc starts and ends within 0.01 of the same
                                    // point it closes on itself, so the two arcs are replaced by
                                    // one circle through three of their points.
                                    if (point1.Equals(point2, 0.01))
                                    {
                                        // The circle is built from the first arc's start, its mid
                                        // point and the new segment's start, three distinct points
                                        // on the same curve.
                                        MiCircle circle = new MiCircle(point1, beforeArc.MidCoord, arc.StartCoord);
                                        circle.IsOutward = beforeArc.IsOutward;

                                        // The merged arc is the last element, so the circle takes
                                        // its place at the end of the list.
                                        meshElements.Remove(beforeArc);
                                        meshElements.Add(circle);

                                        // continue skips the add at the end of the loop, because
                                        // the current segment is already absorbed into the circle.
                                        continue;
                                    }
                                    else
                                    {
                                        // A following arc with the same radius and centre (within
                                        // 0.01) extends the previous arc instead of adding a new
                                        // element; the mid point is recomputed for the longer
                                        // span.
                                        midCoord = GetMidCoordOfArc(point1, point2, beforeCenterCoord, vectV);

                                        beforeArc.MidCoord = midCoord;
                                        beforeArc.EndCoord = point2;

                                        continue;
                                    }
                                }
                                else
                                {
                                    element = arc;
                                }
                            }
                        }
                    }

                    // Lines not on a curve, lines that are not outward and arcs that start a new
                    // run are added here.
                    meshElements.Add(element);
                }

                meshesElements.Add(meshElements.ToArray());
            }

            return meshesElements.ToArray();
        }

        /// <summary>
        /// 部材の外周要素 取得
        /// </summary>
        private MiElement[] GetMemberOutwardElements(MiElement[][] meshesElements)
        {
            // Only elements flagged outward are gathered, mesh by mesh, in list order.
            List<MiElement> outwardElementList = new List<MiElement>();
            foreach (MiElement[] meshElements in meshesElements)
            {
                foreach (MiElement element in meshElements)
                {
                    if (element.IsOutward)
                    {
                        outwardElementList.Add(element);
                    }
                }
            }

            // Chains are built greedily: each step takes the first remaining element whose start
            // matches the current chain's end, and when none matches a new chain starts with the
            // first remaining element.
            List<List<MiElement>> sortedElementLists = new List<List<MiElement>>();
            // The list is registered first and filled afterwards; sortedElementLists holds the
            // same object, so later Adds show up there.
            List<MiElement> sortedElementList = new List<MiElement>();
            sortedElementLists.Add(sortedElementList);

            // outwardElementList[0] throws when no mesh element is outward; in Output that
            // exception lands in the per-member catch and the member is listed as failed.
            sortedElementList.Add(outwardElementList[0]);
            outwardElementList.RemoveAt(0);

            // Each pass removes exactly one element, so the loop runs once for every outward
            // element after the first.
            while (!outwardElementList.Count.Equals(0))
            {
                MiElement lastElm = sortedElementList[sortedElementList.Count - 1];
                OBDENORCoord3D lastElmEndCoord = OBDENORCoord3D.Empty;
                // A MiCircle at the tail leaves lastElmEndCoord as Empty, and a MiCircle candidate
                // is compared by an Empty start, so circles only join a chain when that Empty
                // comparison matches.
                if (lastElm is MiLine)
                {
                    MiLine line = (MiLine)lastElm;
                    lastElmEndCoord = line.EndCoord;
                }
                else if (lastElm is MiArc)
                {
                    MiArc arc = (MiArc)lastElm;
                    lastElmEndCoord = arc.EndCoord;
                }

                MiElement nextElm = null;
                foreach (MiElement element in outwardElementList)
                {
                    OBDENORCoord3D elmStartCoord = OBDENORCoord3D.Empty;
                    if (element is MiLine)
                    {
                        MiLine line = (MiLine)element;
                        elmStartCoord = line.StartCoord;
                    }
                    else if (element is MiArc)
                    {
                        MiArc arc = (MiArc)element;
                        elmStartCoord = arc.StartCoord;
                    }

                    // Chaining joins an element whose start lies within 0.5 of the previous end, a
                    // far looser tolerance than the 0.01 used elsewhere, so small gaps between
                    // mesh outlines still link into one loop.
                    if (elmStartCoord.Equals(lastElmEndCoord, 0.5))
                    {
                        nextElm = element;

                        break;
                    }
                }

                if (nextElm != null)
                {
                    sortedElementList.Add(nextElm);
                    outwardElementList.Remove(nextElm);
                }
                else
                {
                    // Only the current chain's end is ever matched, so earlier chains are never
                    // extended once a new one starts.
                    sortedElementList = new List<MiElement>();
                    sortedElementLists.Add(sortedElementList);

                    sortedElementList.Add(outwardElementList[0]);
                    outwardElementList.RemoveAt(0);
                }
            }

            // A single chain is returned whatever its shape; with several, only the chain with the
            // largest area is kept and the others are dropped.
            if(sortedElementLists.Count.Equals(1))
            {
                sortedElementList = sortedElementLists[0];
            }
            else
            {
                // Double.MinValue is the most negative double, so the first chain always replaces
                // it even with area zero.
                double maxArea = Double.MinValue;
                
                foreach (List<MiElement> elements in sortedElementLists)
                {
                    // The polygon uses each line's start and each arc's start and mid point, so an
                    // arc adds one extra vertex to the outline.
                    List<OBDENORCoord3D> coords = new List<OBDENORCoord3D>();

                    double polygonArea = 0;
                    foreach (MiElement element in elements)
                    {
                        if (element is MiLine)
                        {
                            MiLine line = (MiLine)element;
                            coords.Add(line.StartCoord);
                        }
                        else if (element is MiArc)
                        {
                            MiArc arc = (MiArc)element;                            
                            coords.Add(arc.StartCoord);
                            coords.Add(arc.MidCoord);
                        }
                        else if (element is MiCircle)
                        {
                            MiCircle circle = (MiCircle)element;
                            double radius = circle.GetRadius();
                            // A circle fixes the area at pi r squared and stops the scan of that
                            // chain; for radius 10 that is about 314.16.
                            polygonArea = Math.PI * radius * radius;

                            break;
                        }

                        // IndexOf finds the first equal element, so the polygon area is only taken
                        // when the last element is reached by that index, and it overwrites any
                        // earlier value.
                        if (elements.IndexOf(element).Equals(elements.Count - 1))
                        {
                            OBDENORVector3D vect = IxvaBexBase.GetVerticalVectorOfPolygon(coords.ToArray());
                            // Half the length of the polygon's normal vector is used as the area,
                            // as for a summed cross product; a 10 by 20 rectangle gives a vector
                            // of length 400 and an area of 200.
                            polygonArea = vect.Length * 0.5;
                        }
                    }

                    // Strict greater-than keeps the earlier chain when two areas are equal.
                    if (polygonArea > maxArea)
                    {
                        maxArea = polygonArea;
                        sortedElementList = elements;
                    }
                }
            }

            // The result is one loop in chained order, which feeds both the member normal and the
            // outline lines.
            return sortedElementList.ToArray();
        }

        /// <summary>
        /// 部材穴の外周要素 取得
        /// </summary>
        private MiElement[][] GetHolesOutwardElements(McFace3D face, MiElement[] arcAndCircleElements)
        {
            // Returns one array for each hole, in face-member order and then hole order.
            List<MiElement[]> holesElements = new List<MiElement[]>();

            foreach (McFaceMember3D facMbr in face.Members)
            {
                // Each hole is built separately, so arcs are never merged across two holes.
                foreach (McHole3D hole0 in facMbr.Holes)
                {
                    List<MiElement> holeElements = new List<MiElement>();
                    foreach (McLine3D line0 in hole0.Lines)
                    {
                        MiLine line = new MiLine(
                            line0.StartPoint.ToOBDENORCoord3D(),
                            line0.EndPoint.ToOBDENORCoord3D());

                        MiElement element = line;

                        // Unlike mesh lines, every hole line is tested against the arcs and
                        // circles, with no outward check on its line type.
                        bool isOnArcLine = false;
                        OBDENORCoord3D centerCoord = OBDENORCoord3D.Empty;

                        foreach (MiElement arcAndCircleElement in arcAndCircleElements)
                        {
                            if (arcAndCircleElement is MiArc)
                            {
                                MiArc arc = (MiArc)arcAndCircleElement;

                                isOnArcLine = IsOnArcLine(line, arc);
                                if (isOnArcLine)
                                {
                                    centerCoord = arc.GetCenterCoord();

                                    break;
                                }
                            }
                            else if (arcAndCircleElement is MiCircle)
                            {
                                MiCircle circle = (MiCircle)arcAndCircleElement;

                                isOnArcLine = IsOnCircleLine(line, circle);
                                if (isOnArcLine)
                                {
                                    centerCoord = circle.GetCenterCoord();

                                    break;
                                }
                            }
                        }

                        // Reached for any hole line on a curve, so straight hole edges stay lines
                        // and curved ones become arcs or a circle.
                        if (isOnArcLine)
                        {
                            OBDENORCoord3D point1 = line.StartCoord;
                            OBDENORCoord3D point2 = line.EndCoord;
                            OBDENORCoord3D[] points = new OBDENORCoord3D[3] { point1, point2, centerCoord };
                            
                            OBDENORVector3D vectV = IxvaBexBase.GetVerticalVectorOfPolygon(points);
                            OBDENORCoord3D midCoord = GetMidCoordOfArc(point1, point2, centerCoord, vectV);

                            // Hole arcs are not given an outward flag here; the hole writer does
                            // not read it.
                            MiArc arc = new MiArc(point1, midCoord, point2);

                            MiElement beforeElement = null;
                            if (!holeElements.Count.Equals(0))
                            {
                                beforeElement = holeElements[holeElements.Count - 1];
                            }

                            if (beforeElement == null ||
                                !(beforeElement is MiArc))
                            {
                                element = arc;
                            }
                            else
                            {
                                MiArc beforeArc = (MiArc)beforeElement;

                                double newRadius = arc.GetRadius();
                                double beforeRadius = beforeArc.GetRadius();

                                OBDENORCoord3D newCenterCoord = arc.GetCenterCoord();
                                OBDENORCoord3D beforeCenterCoord = beforeArc.GetCenterCoord();

                                if (Math.Abs(newRadius - beforeRadius) < 0.01 &&
                                    newCenterCoord.Equals(beforeCenterCoord, 0.01))
                                {
                                    point1 = beforeArc.StartCoord;
                                    point2 = arc.EndCoord;

                                    // A hole outline whose merged arc closes on itself becomes one
                                    // circle, which is then written as a type 4 element.
                                    if (point1.Equals(point2, 0.01))
                                    {
                                        MiCircle circle = new MiCircle(point1, beforeArc.MidCoord, arc.StartCoord);
                                        circle.IsOutward = beforeArc.IsOutward;

                                        holeElements.Remove(beforeArc);
                                        holeElements.Add(circle);

                                        continue;
                                    }
                                    else
                                    {
                                        midCoord = GetMidCoordOfArc(point1, point2, beforeCenterCoord, vectV);

                                        beforeArc.MidCoord = midCoord;
                                        beforeArc.EndCoord = point2;

                                        continue;
                                    }
                                }
                                else
                                {
                                    element = arc;
                                }
                            }
                        }

                        // Each hole array keeps the order of the hole's lines, with merged arcs in
                        // place of their segments.
                        holeElements.Add(element);
                    }

                    holesElements.Add(holeElements.ToArray());
                }
            }

            return holesElements.ToArray();
        }

        /// <summary>
        /// ２つの円弧を（円弧要素に変換）
        /// </summary>
        /// <param name="circle"></param>
        /// <returns></returns>
        private MiArc[] ConvertToTwoArcs(MiCircle circle, OBDENORVector3D vectV)
        {
            OBDENORCoord3D centerCoord = circle.GetCenterCoord();

            // The radius is the distance from the computed centre to Coord1, so Coord1 sets both
            // the size and the start direction of the first arc.
            double radius = IxvaBexBase.GetLengthOfTwoPoint(centerCoord, circle.Coord1);

            // The second arc starts where the first ends at (-r, 0, 0) and returns to (r, 0, 0),
            // so together they close the circle; the labels by degree differ from the points they
            // hold.
            OBDENORCoord3D coord0 = new OBDENORCoord3D(radius, 0, 0);
            OBDENORCoord3D coord120 = new OBDENORCoord3D(0, radius, 0);
            OBDENORCoord3D coord240 = new OBDENORCoord3D(-radius, 0, 0);

            OBDENORCoord3D[] points1 = new OBDENORCoord3D[3] { coord0, coord120, coord240 };
            
            OBDENORCoord3D coord180 = new OBDENORCoord3D(-radius, 0, 0);
            OBDENORCoord3D coord300 = new OBDENORCoord3D(0, -radius, 0);
            OBDENORCoord3D coord60 = new OBDENORCoord3D(radius, 0, 0);
            OBDENORCoord3D[] points2 = new OBDENORCoord3D[3] { coord180, coord300, coord60 };

            OBDENORCoord3D factCoord0 = new OBDENORCoord3D(0, 0, 0);
            OBDENORVector3D factVectX = new OBDENORVector3D(1, 0, 0);
            OBDENORVector3D factVectZ = new OBDENORVector3D(0, 0, 1);

            OBDENORCoord3D coord = centerCoord;
            // X points from the centre toward Coord1, so the first arc starts at Coord1's
            // direction.
            OBDENORVector3D vectX = IxvaBexBase.GetVectorOfTwoPoint(centerCoord, circle.Coord1);
            OBDENORVector3D vectZ = IxvaBexBase.GetVectorOfTwoPoint(centerCoord, circle.Coord2);

            // Points are built in a local frame around the origin then moved to the circle centre
            // with X toward Coord1 and the member normal as Z, so both arcs lie in the member's
            // plane.
            OBDENORCoord3D[] newPoints1 = IxvaBexBase.GetTransformedCoords(
                factCoord0, factVectX, factVectZ,
                coord, vectX, vectV,
                points1);

            OBDENORCoord3D[] newPoints2 = IxvaBexBase.GetTransformedCoords(
                factCoord0, factVectX, factVectZ,
                coord, vectX, vectV,
                points2);

            // Example: radius 10 gives a first arc (10, 0, 0) through (0, 10, 0) to (-10, 0, 0)
            // and a second from (-10, 0, 0) through (0, -10, 0) to (10, 0, 0) in the local frame,
            // before both are moved to the circle.
            MiArc firstArc = new MiArc(newPoints1[0], newPoints1[1], newPoints1[2]);
            firstArc.IsOutward = circle.IsOutward;

            MiArc secondArc = new MiArc(newPoints2[0], newPoints2[1], newPoints2[2]);
            secondArc.IsOutward = circle.IsOutward;

            return new MiArc[] { firstArc, secondArc };
        }

        /// <summary>
        /// ＢＣＯＳ用カラー番号に変換
        /// </summary>
        /// <param name="dxfColorNumber">ＤＸＦのカラー番号</param>
        /// <returns></returns>
        private int ConvertToBcosColorNumber(int dxfColorNumber)
        {
            // カラー番号に変換テーブルはなし。
            return dxfColorNumber;
        }
        #endregion

        #region データ取得 メソッド（要素、メッシュ、ボルトグループ）
        /// <summary>
        /// 部材の円弧/円要素群 取得
        /// </summary>
        private MiElement[] GetArcAndCircleElements(MdMember member)
        {
            // Lines are ignored: only MdArc and MdCircle elements are collected, each turned into
            // a MiArc or MiCircle with points taken from the dictionary of its owner.
            List<MiElement> elements = new List<MiElement>();

            MdBaseFigure baseFigure = member.BaseFigure;
            Dictionary<int, MdPoint> pDic = new Dictionary<int, MdPoint>();

            // Each figure, scallop and hollow hole has its own point dictionary, and a repeated
            // point ID makes Dictionary.Add throw.
            foreach (MdPoint point in baseFigure.MoldPoints)
            {
                pDic.Add(point.PointID, point);
            }

            // Every mesh of the base figure contributes its arcs and circles, all from the
            // figure's one point dictionary.
            foreach (MdMesh mesh in baseFigure.Meshes)
            {
                foreach (MdElement mdElement in mesh.Elements)
                {
                    if (mdElement is MdArc)
                    {
                        MdArc mdArc = (MdArc)mdElement;

                        OBDENORCoord3D coord1 = pDic[mdArc.StartPointID].ToOBDENORCoord3D();
                        OBDENORCoord3D coord2 = pDic[mdArc.MidPointID].ToOBDENORCoord3D();
                        OBDENORCoord3D coord3 = pDic[mdArc.EndPointID].ToOBDENORCoord3D();

                        elements.Add(new MiArc(coord1, coord2, coord3));
                    }
                    else if (mdElement is MdCircle)
                    {
                        MdCircle mdCircle = (MdCircle)mdElement;

                        OBDENORCoord3D coord1 = pDic[mdCircle.PointID1].ToOBDENORCoord3D();
                        OBDENORCoord3D coord2 = pDic[mdCircle.PointID2].ToOBDENORCoord3D();
                        OBDENORCoord3D coord3 = pDic[mdCircle.PointID3].ToOBDENORCoord3D();

                        elements.Add(new MiCircle(coord1, coord2, coord3));
                    }
                }
            }

            // Scallops contribute arcs only; a circle in a scallop is not collected.
            foreach (MdScallop mdScallop in member.Scallops)
            {
                Dictionary<int, MdPoint> spDic = new Dictionary<int, MdPoint>();

                foreach (MdPoint point in mdScallop.MoldPoints)
                {
                    spDic.Add(point.PointID, point);
                }

                foreach (MdElement mdElement in mdScallop.Elements)
                {
                    if (mdElement is MdArc)
                    {
                        MdArc mdArc = (MdArc)mdElement;

                        OBDENORCoord3D coord1 = spDic[mdArc.StartPointID].ToOBDENORCoord3D();
                        OBDENORCoord3D coord2 = spDic[mdArc.MidPointID].ToOBDENORCoord3D();
                        OBDENORCoord3D coord3 = spDic[mdArc.EndPointID].ToOBDENORCoord3D();

                        elements.Add(new MiArc(coord1, coord2, coord3));
                    }
                }
            }

            // Hollow holes contribute both arcs and circles.
            foreach (MdHollowHole mdHollowHole in member.HollowHoles)
            {
                Dictionary<int, MdPoint> hpDic = new Dictionary<int, MdPoint>();

                foreach (MdPoint point in mdHollowHole.MoldPoints)
                {
                    hpDic.Add(point.PointID, point);
                }

                foreach (MdElement mdElement in mdHollowHole.Elements)
                {
                    if (mdElement is MdArc)
                    {
                        MdArc mdArc = (MdArc)mdElement;

                        OBDENORCoord3D coord1 = hpDic[mdArc.StartPointID].ToOBDENORCoord3D();
                        OBDENORCoord3D coord2 = hpDic[mdArc.MidPointID].ToOBDENORCoord3D();
                        OBDENORCoord3D coord3 = hpDic[mdArc.EndPointID].ToOBDENORCoord3D();

                        elements.Add(new MiArc(coord1, coord2, coord3));
                    }
                    else if (mdElement is MdCircle)
                    {
                        MdCircle mdCircle = (MdCircle)mdElement;

                        OBDENORCoord3D coord1 = hpDic[mdCircle.PointID1].ToOBDENORCoord3D();
                        OBDENORCoord3D coord2 = hpDic[mdCircle.PointID2].ToOBDENORCoord3D();
                        OBDENORCoord3D coord3 = hpDic[mdCircle.PointID3].ToOBDENORCoord3D();

                        elements.Add(new MiCircle(coord1, coord2, coord3));
                    }
                }
            }

            // The order is figure meshes, then scallops, then hollow holes; callers take the first
            // curve that matches a segment, so this order decides which centre wins.
            return elements.ToArray();
        }

        /// <summary>
        /// 部材の法線ベクトル
        /// </summary>
        private OBDENORVector3D GetMemberVerticalVector(MiElement[] outwardElements)
        {
            // The polygon takes each line's start, each arc's start and mid point, and all three
            // circle points, in outline order.
            List<OBDENORCoord3D> coords = new List<OBDENORCoord3D>();

            foreach (MiElement element in outwardElements)
            {
                if (element is MiLine)
                {
                    MiLine line = (MiLine)element;
                    coords.Add(line.StartCoord);
                }
                else if (element is MiArc)
                {
                    MiArc arc = (MiArc)element;
                    coords.Add(arc.StartCoord);
                    coords.Add(arc.MidCoord);
                }
                else if (element is MiCircle)
                {
                    MiCircle arc = (MiCircle)element;
                    coords.Add(arc.Coord1);
                    coords.Add(arc.Coord2);
                    coords.Add(arc.Coord3);
                }
            }

            // The returned normal is used as given, with no length or direction check here.
            return IxvaBexBase.GetVerticalVectorOfPolygon(coords.ToArray());
        }

        /// <summary>
        /// 部材ボルト数 取得
        /// </summary>
        private int GetMemberBoltCount(MdMember member)
        {
            // Counts the divided groups, not single holes.
            return GetDivideBoltHoles(member).GetLength(0);
        }
        #endregion

        #region データ取得 メソッド（部材集計）
        /// <summary>
        /// 部材厚さ方向 区分 取得
        /// </summary>
        /// <param name="vectV"></param>
        /// <returns>1 => Z, 2 => Y, 3 => X</returns>
        private int GetMemberThicknessDir(OBDENORVector3D vectV)
        {
            // Example: normal (0.1, 0.9, 0.2) gives 2, (0.8, 0.1, 0.1) gives 3, and (0, 0, 1)
            // gives 1.
            double absX = Math.Abs(vectV.X);
            double absY = Math.Abs(vectV.Y);
            double absZ = Math.Abs(vectV.Z);

            int thicknessNum = 1;

            // Ties fall back to 1, so a normal with equal X and Z weights counts as Z.
            if (absY > absX && absY > absZ)
            {
                thicknessNum = 2;
            }
            else if (absX > absY && absX > absZ)
            {
                thicknessNum = 3;
            }

            return thicknessNum;
        }

        /// <summary>
        /// 部材の厚さ変化量
        /// </summary>
        /// <param name="thickDir"></param>
        /// <param name="thickF"></param>
        /// <param name="thickB"></param>
        private double GetMemberThicknessChange(int thickDir, double thickF, double thickB)
        {
            // The result is zero for equal sides, plus or minus 0.1 when one side is below 0.01,
            // and otherwise the thinner side's thickness, signed by which side is thinner and by
            // the direction.
            double thickChange = 0;

            // The sign rule is reversed for direction 1; for other directions front 6 and back 9
            // gives -6, for direction 1 gives 6.
            if (!thickDir.Equals(1))
            {
                if (Math.Abs(thickF - thickB) < 0.01)
                {
                    thickChange = 0;
                }
                else if (thickF < 0.01)
                {
                    thickChange = -0.1;
                }
                else if (thickB < 0.01)
                {
                    thickChange = 0.1;
                }
                else if (thickF < thickB)
                {
                    thickChange = -thickF;
                }
                else
                {
                    thickChange = thickB;
                }
            }
            else
            {
                // Example: front 0 and back 9 give 0.1 for direction 1, while other directions
                // give -0.1.
                if (Math.Abs(thickF - thickB) < 0.01)
                {
                    thickChange = 0;
                }
                else if (thickF < 0.01)
                {
                    thickChange = 0.1;
                }
                else if (thickB < 0.01)
                {
                    thickChange = -0.1;
                }
                else if (thickF < thickB)
                {
                    thickChange = thickF;
                }
                else
                {
                    thickChange = -thickB;
                }
            }

            return thickChange;
        }

        /// <summary>
        /// 部材の材質名
        /// </summary>
        private string GetMemberQualityName(MdMemberBase member)
        {
            // The first MdQualityProperty wins even when later ones exist; one with an empty value
            // falls through to the name search.
            string qualityName = string.Empty;

            foreach (MdProperty prop in member.Properties)
            {
                if (prop is MdQualityProperty)
                {
                    qualityName = prop.Value;

                    break;
                }
            }

            // A quality property wins; otherwise the first property named "材質" is used, else the
            // name stays empty.
            if (!qualityName.Equals(string.Empty))
            {
                return qualityName;
            }

            // The name test uses string.Equals, an exact ordinal comparison.
            foreach (MdProperty prop in member.Properties)
            {
                if (prop.Name.Equals("材質"))
                {
                    qualityName = prop.Value;

                    break;
                }
            }

            return qualityName;
        }
        #endregion

        #region データチェック メソッド
        /// <summary>
        /// 線が弧要素上に重なるかを判定
        /// </summary>
        /// <param name="line"></param>
        /// <param name="arc"></param>
        /// <returns></returns>
        private bool IsOnArcLine(MiLine line, MiArc arc)
        {
            // The radius test alone accepts any segment of the arc's circle; the second test then
            // requires both ends to lie on one side of the arc's chord.
            double radius = arc.GetRadius();
            OBDENORCoord3D centerCoord = arc.GetCenterCoord();
            double lineToArcStartLength = IxvaBexBase.GetLengthOfTwoPoint(centerCoord, line.StartCoord);
            double lineToArcEndLength = IxvaBexBase.GetLengthOfTwoPoint(centerCoord, line.EndCoord);

            bool ret = false;
            if (Math.Abs(radius - lineToArcStartLength) < 0.01 &&
                Math.Abs(radius - lineToArcEndLength) < 0.01)
            {
                // 円弧終点を原点、円弧始点方向をＸ軸（プラス）方向にして、転置する。
                OBDENORCoord3D fact0 = new OBDENORCoord3D(0, 0, 0);
                OBDENORVector3D factX = new OBDENORVector3D(1, 0, 0);
                OBDENORVector3D factZ = new OBDENORVector3D(0, 0, 1);

                // The arc's end point becomes the origin and its start sets the X direction.
                OBDENORCoord3D coord = arc.EndCoord;
                OBDENORCoord3D coord1 = arc.StartCoord;

                OBDENORVector3D vectX = IxvaBexBase.GetVectorOfTwoPoint(coord, coord1);

                // The normal of start, mid and end gives the frame's Z, so which side of the chord
                // counts as positive Y depends on the arc's point order.
                OBDENORVector3D vectV = IxvaBexBase.GetVerticalVectorOfPolygon(
                    new OBDENORCoord3D[3] { arc.StartCoord, arc.MidCoord, arc.EndCoord });
                OBDENORCoord3D[] points = new OBDENORCoord3D[2]
                {
                    line.StartCoord, line.EndCoord
                };

                OBDENORCoord3D[] newPoints = IxvaBexBase.GetTransformedCoords(coord, vectX, vectV, fact0, factX, factZ, points);

                // After moving the arc's end to the origin with the start on the X axis, both line
                // ends must lie on or above Y with 0.01 tolerance to count as on the arc.
                if (newPoints[0].Y > -0.01 &&
                    newPoints[1].Y > -0.01)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 線が円要素上に重なるかを判定
        /// </summary>
        /// <param name="line"></param>
        /// <param name="circle"></param>
        /// <returns></returns>
        private bool IsOnCircleLine(MiLine line, MiCircle circle)
        {
            // Radius and centre come from the circle's three points.
            double radius = circle.GetRadius();
            OBDENORCoord3D centerCoord = circle.GetCenterCoord();
            double lineToArcStartLength = IxvaBexBase.GetLengthOfTwoPoint(centerCoord, line.StartCoord);
            double lineToArcEndLength = IxvaBexBase.GetLengthOfTwoPoint(centerCoord, line.EndCoord);

            bool ret = false;
            // Only the distance of both ends from the centre within 0.01 is checked, so any chord
            // of the circle's radius matches.
            if (Math.Abs(radius - lineToArcStartLength) < 0.01 &&
                Math.Abs(radius - lineToArcEndLength) < 0.01)
            {
                ret = true;
            }

            return ret;
        }
        #endregion

        #region 部材構造体クラス
        /// <summary>
        /// ＭＩ要素クラス
        /// </summary>
        private abstract class MiElement
        {
            /// <summary>
            /// 外周線判定
            /// </summary>
            private bool isOutward;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public MiElement()
            {
                // Every new element starts with the outward flag cleared.
                this.isOutward = false;
            }

            /// <summary>
            /// 外周線判定
            /// </summary>
            public bool IsOutward
            {
                // The setter ignores its value and always stores true, so assigning false never
                // clears the flag; copying IsOutward from another element only ever marks it,
                // never unmarks it.
                set { this.isOutward = true; }
                get { return this.isOutward; }
            }
        }

        /// <summary>
        /// ＭＩラインクラス
        /// </summary>
        private class MiLine : MiElement
        {
            /// <summary>
            /// 始点座標
            /// </summary>
            private OBDENORCoord3D startCoord;
            /// <summary>
            /// 終点座標
            /// </summary>
            private OBDENORCoord3D endCoord;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public MiLine(OBDENORCoord3D startCoord, OBDENORCoord3D endCoord)
            {
                // Start and end are stored as given; chaining in GetMemberOutwardElements relies
                // on the start of one line matching the end of the one before.
                this.startCoord = startCoord;
                this.endCoord = endCoord;
            }

            /// <summary>
            /// 始点座標
            /// </summary>
            public OBDENORCoord3D StartCoord
            {
                set { this.startCoord = value; }
                get { return this.startCoord; }
            }
            /// <summary>
            /// 終点座標
            /// </summary>
            public OBDENORCoord3D EndCoord
            {
                set { this.endCoord = value; }
                get { return this.endCoord; }
            }
        }

        /// <summary>
        /// ＭＩ弧クラス
        /// </summary>
        private class MiArc : MiElement
        {
            /// <summary>
            /// 始点座標
            /// </summary>
            private OBDENORCoord3D startCoord;
            /// <summary>
            /// 中点座標
            /// </summary>
            private OBDENORCoord3D midCoord;
            /// <summary>
            /// 終点座標
            /// </summary>
            private OBDENORCoord3D endCoord;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public MiArc(OBDENORCoord3D startCoord, OBDENORCoord3D midCoord, OBDENORCoord3D endCoord)
            {
                // Start and end are the arc's ends and mid is a point on it; all three define the
                // centre and radius.
                this.startCoord = startCoord;
                this.midCoord = midCoord;
                this.endCoord = endCoord;
            }

            /// <summary>
            /// 始点座標
            /// </summary>
            public OBDENORCoord3D StartCoord
            {
                set { this.startCoord = value; }
                get { return this.startCoord; }
            }

            /// <summary>
            /// 中点座標
            /// </summary>
            public OBDENORCoord3D MidCoord
            {
                set { this.midCoord = value; }
                get { return this.midCoord; }
            }

            /// <summary>
            /// 終点座標
            /// </summary>
            public OBDENORCoord3D EndCoord
            {
                set { this.endCoord = value; }
                get { return this.endCoord; }
            }

            /// <summary>
            /// 弧中心座標 取得
            /// </summary>
            /// <returns></returns>
            public OBDENORCoord3D GetCenterCoord()
            {
                // Centre and radius come from the circumcircle of the three points, so three
                // points in line give no proper centre.
                return IxvaBexBase.GetTriangleCircumcenter(this.startCoord, this.midCoord, this.endCoord);
            }

            /// <summary>
            /// 弧半径 取得
            /// </summary>
            /// <returns></returns>
            public double GetRadius()
            {
                // The radius is the distance from the computed centre to the start point.
                OBDENORCoord3D centerCoord = GetCenterCoord();
                return IxvaBexBase.GetLengthOfTwoPoint(centerCoord, this.startCoord);
            }
        }

        /// <summary>
        /// ＭＩ円クラス
        /// </summary>
        private class MiCircle : MiElement
        {
            /// <summary>
            /// 座標１
            /// </summary>
            private OBDENORCoord3D coord1;
            /// <summary>
            /// 座標２
            /// </summary>
            private OBDENORCoord3D coord2;
            /// <summary>
            /// 座標３
            /// </summary>
            private OBDENORCoord3D coord3;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public MiCircle(OBDENORCoord3D coord1, OBDENORCoord3D coord2, OBDENORCoord3D coord3)
            {
                // The three points define the circle; Coord1 also sets the start direction when it
                // is split into two arcs.
                this.coord1 = coord1;
                this.coord2 = coord2;
                this.coord3 = coord3;

            }

            /// <summary>
            /// 座標１
            /// </summary>
            public OBDENORCoord3D Coord1
            {
                set { this.coord1 = value; }
                get { return this.coord1; }
            }

            /// <summary>
            /// 座標２
            /// </summary>
            public OBDENORCoord3D Coord2
            {
                set { this.coord2 = value; }
                get { return this.coord2; }
            }

            /// <summary>
            /// 座標３
            /// </summary>
            public OBDENORCoord3D Coord3
            {
                set { this.coord3 = value; }
                get { return this.coord3; }
            }

            /// <summary>
            /// 円中心座標 取得
            /// </summary>
            /// <returns></returns>
            public OBDENORCoord3D GetCenterCoord()
            {
                return IxvaBexBase.GetTriangleCircumcenter(this.coord1, this.coord2, this.coord3);
            }

            /// <summary>
            /// 円半径 取得
            /// </summary>
            /// <returns></returns>
            public double GetRadius()
            {
                OBDENORCoord3D centerCoord = GetCenterCoord();
                // Measured from the computed centre to Coord1, as in ConvertToTwoArcs.
                return IxvaBexBase.GetLengthOfTwoPoint(centerCoord, this.coord1);
            }
        }
        #endregion
    }   
}
