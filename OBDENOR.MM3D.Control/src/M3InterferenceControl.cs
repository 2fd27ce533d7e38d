/*
 * Builds a 3D interference check by turning each selected member of the input model into
 * interference meshes, running InterferenceCheck.exe on them, and sorting what it reports. Plate
 * members are built from face meshes, and pipe members from their base figure and cut faces. Each
 * processed member gets a key "M1", "M2", and so on; members with the same ConnectFullName share
 * one key and one mesh list whose mesh IDs keep counting up. Attach data from a member and its
 * scallops is mapped onto mesh edges. The model is then saved as Shift_JIS XML in a fresh numbered
 * work folder, where the external tool writes a CSV that is read back and mapped through the keys
 * into per-category result lists. Categories that are switched off are cleared, stderr text and
 * exceptions become error message lines, and the work folder is deleted unless a file named
 * InterDebug sits beside the executable.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;

using OBDENOR.Common.Entity.Extra;
using OBDENOR.Common.MeshCreator;
using OBDENOR.Common.Mathematics;
using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MM3D.Venus.Entity;
using OBDENOR.MM3D.Interference.Entity;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// M3干渉チェック用コントロールクラス
    /// </summary> 
    public class M3InterferenceControl : M3OutputControl
    {
        /// <summary>
        /// Category labels matched by substring against the member type name in
        /// GetMemberTypeGroupName. mainStructString is the fallback for any non-empty type name
        /// that contains none of the others. The drain, way and free-shape labels pick both the
        /// InModel list a member goes into and the result list a pair is filed under.
        /// </summary>
        private const string mainStructString = "主構造";
        private const string drainString = "排水装置";
        private const string iWayString = "検査路";
        private const string stopperString = "落橋防止";
        private const string lifeLineString = "添架物";
        private const string freeShapeString = "任意形状";

        /// <summary>
        /// Holds one face-wide attachment entry taken from a front or back MdAttach. TargetName is
        /// empty unless the type is Attach.
        /// </summary>
        private struct AttachInfo
        {
            private AttachType attachType;
            private string targetName;

            public AttachInfo(AttachType attachType, string targetName)
            {
                this.attachType = attachType;
                this.targetName = targetName;
            }
            public AttachType AttachType
            {
                get { return this.attachType; }
            }
            public string TargetName
            {
                get { return this.targetName; }
            }
        }
        public M3InterferenceControl()
            : base()
        {
        }
        /// <summary>
        /// Fixed file names of the XML model and the CSV result. Execute combines them with the
        /// per-run work folder, so each run writes and reads its own copies.
        /// </summary>
        internal string InterferenceFileName
        {
            get {return interFileName ;}
        }
        internal string InterferenceResultFileName
        {
            get { return interResultFileName; }
        }

        /// <summary>
        /// Only the file name is fixed; the folder comes from CreateInterferenceFolder, which picks
        /// the first free InterWorkN folder beside the Venus output file.
        /// </summary>
        private const string interFileName = "interference.xml";
        private const string interResultFileName = "interferenceResult.csv";

        /// <summary>
        /// Returns two empty strings whatever the input, and is hidden from the editor and property
        /// grid; interference work goes through Execute instead.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override string[] CheckError(M3InputData inputData)
        {
            string[] ret = new string[2];
            ret[0]= string.Empty;
            ret[1] = string.Empty;

            return ret;
        }

        /// <summary>
        /// Like CheckError, this produces nothing and returns two empty strings; the check and its
        /// output files are handled by Execute.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override string[] Output(M3InputData inputData)
        {
            string[] ret = new string[2];
            ret[0] = string.Empty;
            ret[1] = string.Empty;

            return ret;
        }

        /// <summary>
        /// 3次元の干渉チェックを行う
        /// </summary>
        /// <param name="inputData"></param>
        public M3InterferenceResultData Execute(M3InputData inputData)
        {
            // The progress maximum is the member count plus 10. There is one tick per input
            // member, one after the external run and one after errors are collected, and then the
            // remaining values are stepped through. Example: with 5 members the maximum is 15; the
            // loop reports 1 to 5, then 6 and 7, then 8 to 14, then End.
            int progressValue = 0;
            int memberCount = inputData.Members.Count + 10;  // エラー処理 

            this.SetProcessProgress("", "", 0, memberCount, ProcessProgressType.Start) ;

            // File.Exists looks for a file, not a folder, named InterDebug in the startup folder.
            // When such a file is present the work folder with its XML and CSV is kept for
            // inspection.
            bool isDeleteWorkDir = true;
            string strDebugPath = System.IO.Path.Combine(Application.StartupPath, "InterDebug");
            if (File.Exists(strDebugPath))
            {
                isDeleteWorkDir = false;
            }

            // Counts keys only for members that pass the null and empty checks. The number is
            // taken at the start of the try, so a member that fails later, or one that joins an
            // existing connected group, still uses a number, and keys can skip values.
            int memberNumber = 0;
            InModel interModel = new InModel();
            interModel.InputSetting = this.GetInterferenceInputSetting(inputData.InterferenceData);
            // Maps a ConnectFullName to the single InMember shared by every member in that
            // connected group.
            Dictionary<string, InMember> stdMemberDic = new Dictionary<string, InMember>();
            List<string> errorNameList = new List<string>();
            // Maps each key to the source members behind it. When results are read, the first
            // entry of a list stands for the whole group.
            Dictionary<string, List<MdMemberBase>> interStdToMemberDic = new Dictionary<string, List<MdMemberBase>>();


            // 格点変換        
            foreach (MdMemberBase memberBase in inputData.Members)
            {             
                // Members outside the output area are not converted, but they still get their
                // progress tick at the end of the loop.
                if (inputData.OutputAreaData.OutputMemberFullNames.Contains(memberBase.FullName))
                {
                    if (memberBase is MdMember)
                    {
                        MdMember member = (MdMember)memberBase;
                        // A member with no base figure or no meshes is skipped without being
                        // listed as an error, so it simply never takes part in the check.
                        if (member.BaseFigure != null)
                        {
                            int pointCount = member.BaseFigure.Meshes.Count;
                            if (!pointCount.Equals(0))
                            {
                                try
                                {
                                    string memberKey = "M" + (++memberNumber);

                                    //format, mounting, anchor用配列取得、設定(部材数分)
                                    McMesh3D[][] standardMeshesArray = this.CreateMeshesOfMember(member, M3BoltOutputType.Hole, M3RectHoleOutputType.RectHole);

                                    //格点リスト取得、設定
                                    InMember stdMember = null;
                                    // Mesh IDs start at 1 for a new InMember. They only start
                                    // higher when the member extends an existing connected group.
                                    int startMeshID = 1;
                                    List<MdMemberBase> interMemberList = null;
                                    string memberTypeGroupName = this.GetMemberTypeName(member);
                                    // A non-empty ConnectFullName means this member is merged with
                                    // earlier members of the same name into one interference
                                    // member.
                                    if (!(member.ConnectFullName.Equals(string.Empty)))
                                    {
                                        //連結部材格点リスト取得、設定
                                        if (stdMemberDic.ContainsKey(member.ConnectFullName))
                                        {
                                            // Joining an existing group continues the mesh
                                            // numbering after the group's last mesh. Example: if
                                            // the last mesh has ID 12, this member's meshes start
                                            // at 13, so IDs stay unique within the shared
                                            // InMember.
                                            stdMember = stdMemberDic[member.ConnectFullName];
                                            InMesh lastMesh = stdMember.Meshes[stdMember.Meshes.Count - 1];
                                            startMeshID = lastMesh.MeshID + 1;
                                            interMemberList = interStdToMemberDic[stdMember.MemberKey];
                                        }
                                        else
                                        {
                                            // The first member seen for a ConnectFullName creates
                                            // the shared InMember under the current key and
                                            // registers it both by name and by key.
                                            stdMember = new InMember(memberKey, memberTypeGroupName, member.GroupName);
                                            stdMemberDic.Add(member.ConnectFullName, stdMember);
                                            interMemberList = new List<MdMemberBase>();
                                            interStdToMemberDic.Add(memberKey, interMemberList);
                                        }
                                    }
                                    else
                                    {
                                        //連結しない部材格点リスト取得、設定
                                        stdMember = new InMember(memberKey, memberTypeGroupName, member.GroupName);
                                        interMemberList = new List<MdMemberBase>();
                                        interStdToMemberDic.Add(memberKey, interMemberList);
                                    }
                                    // Members are appended in input order, so the first member of
                                    // a connected group is the one whose type and name are used
                                    // when results come back.
                                    interMemberList.Add(member);

                                    // The outer array is per face: index 0 is front, 1 is back and
                                    // 2 is side. Each face's meshes are appended to the InMember
                                    // in that order.
                                    InMesh[][] interMeshesArray = this.CreateInterferenceMeshes(standardMeshesArray, startMeshID);
                                    foreach (InMesh[] interMeshes in interMeshesArray)
                                    {
                                        stdMember.Meshes.AddRange(interMeshes);
                                    }

                                    //添架格点リスト設定
                                    this.SetAttchesToInterferenceMeshes(member, interMeshesArray);

                                    //スカラップ格点リスト設定
                                    foreach (MdScallop scallop in member.Scallops)
                                    {
                                        // Scallop attach data is written onto the same
                                        // interference meshes as the member's own attachments,
                                        // adding further InMeshAttach records.
                                        this.SetAttchesToInterferenceMeshesByScallop(scallop, interMeshesArray);
                                    }

                                    // The target list depends on this member's type group. The
                                    // Contains check stops a connected group's shared InMember
                                    // from being added once for each of its members.
                                    List<InMemberBase> memberList = this.GetInterferenceMemberList(interModel, member);
                                    if (!memberList.Contains(stdMember))
                                    {
                                        memberList.Add(stdMember);
                                    }

                                }
                                catch
                                {
                                    // Any exception during conversion records the member's name as
                                    // excluded and moves on to the next member; the exception
                                    // itself is discarded.
                                    errorNameList.Add(member.FullName);
                                }
                            }
                        }
                    }
                    else if (memberBase is MdPipeMember)
                    {
                        MdPipeMember pipeMember = (MdPipeMember)memberBase;
                        MdPipeBaseFigure figure = pipeMember.BaseFigure;
                        if (figure != null)
                        {
                            // A pipe needs both base points and elements; otherwise it is skipped
                            // without being recorded as an error.
                            int pointCount = figure.BasePoints.Count;
                            if (!pointCount.Equals(0))
                            {
                                int elementCount = figure.Elements.Count;
                                if (!elementCount.Equals(0))
                                {
                                    try
                                    {
                                        string memberKey = "M" + (++memberNumber);

                                        // Pipe members are never merged, so each one gets its own
                                        // key and a one-item source list.
                                        List<MdMemberBase> interMemberList = new List<MdMemberBase>();
                                        interMemberList.Add(pipeMember);
                                        interStdToMemberDic.Add(memberKey, interMemberList);

                                        //配管格点リスト取得、設定
                                        InPipeMember stdPipeMember = this.CreateInterferencePipeMember(pipeMember, memberKey);

                                        List<InMemberBase> memberList = this.GetInterferenceMemberList(interModel, pipeMember);
                                        // Each pipe builds a new InPipeMember, so no duplicate
                                        // check is needed before adding it.
                                        memberList.Add(stdPipeMember);
                                    }
                                    catch
                                    {
                                        errorNameList.Add(pipeMember.FullName);
                                    }
                                }
                            }
                        }
                    }
                }

                // This tick is reached for every input member, whether it was converted, skipped
                // or failed.
                this.SetProcessProgress("", "", ++progressValue, memberCount, ProcessProgressType.Change);
            }

            string errorMsg = string.Empty;
            string executePath = string.Empty;

            //格点情報モデルファイル出力
            M3InterferenceResultData resultData = new M3InterferenceResultData();

            try
            {
                // The work folder is created beside the Venus output file, not in the startup
                // folder.
                string filePath = System.IO.Path.GetDirectoryName(inputData.VenusOutputData.OutputFilePathName);
 
                executePath = this.CreateInterferenceFolder(filePath);

                string interFilePath = System.IO.Path.Combine(executePath, interFileName);
                this.SaveInterferenceFile(interModel, interFilePath);

                string interResultPath = System.IO.Path.Combine(executePath, interResultFileName);
                // The returned text is the tool's stderr or an exception message. Results are read
                // only when it is empty.
                errorMsg = this.ExecuteInterferenceCheck(interFilePath, interResultPath);
                if (errorMsg.Equals(string.Empty))
                {
                    //結果取込
                    InRtModel rtModel = this.LoadInterferenceResultFile(interResultPath);
                    // The loader returns null when the CSV is missing, unreadable or empty; in
                    // that case no results are added and no error message is produced.
                    if (rtModel != null)
                    {
                        foreach (InRtInterference rtInterference in rtModel.Interferences)
                        {
                            // A row is used only when both keys came from this run; rows naming
                            // unknown keys are ignored.
                            if (interStdToMemberDic.ContainsKey(rtInterference.SelfKey) && interStdToMemberDic.ContainsKey(rtInterference.TargetKey))
                            {
                                List<MdMemberBase> memberList1 = interStdToMemberDic[rtInterference.SelfKey];
                                List<MdMemberBase> memberList2 = interStdToMemberDic[rtInterference.TargetKey];
                                // The first source member of each key decides the type names and
                                // the category list for the pair.
                                MdMemberBase member1 = memberList1[0];
                                MdMemberBase member2 = memberList2[0];

                                string memberTypeName1 = this.GetMemberTypeName(member1);
                                string memberTypeName2 = this.GetMemberTypeName(member2);
                                string membername1 = member1.FullName;
                                string membername2 = member2.FullName;

                                // For merged members the reported name is the group's
                                // ConnectFullName rather than the individual member's FullName.
                                if (member1 is MdMember)
                                {
                                    MdMember wkMember = (MdMember)member1;
                                    if (!string.IsNullOrEmpty(wkMember.ConnectFullName))
                                    {
                                        membername1 = wkMember.ConnectFullName;
                                    }
                                }
                                if (member2 is MdMember)
                                {
                                    MdMember wkMember = (MdMember)member2;
                                    if (!string.IsNullOrEmpty(wkMember.ConnectFullName))
                                    {
                                        membername2 = wkMember.ConnectFullName;
                                    }
                                }
                                // Each row becomes one result holding both type names, both names,
                                // whether it is a near hit rather than a contact, and the reported
                                // length.
                                M3InterferenceResult result = new M3InterferenceResult(
                                    memberTypeName1, membername1, memberTypeName2, membername2, rtInterference.IsNear, rtInterference.Length);

                                // The category list is picked from the two type groups in either
                                // order.
                                List<M3InterferenceResult> resultList = GetInterferenceResultList(resultData, member1, member2);
                                resultList.Add(result);
                            }
                        }
                    }

                    // Results in categories that were not requested are removed after filing.
                    // MainAndMain is never cleared here, and it also collects pairs that fit no
                    // other category.
                    M3InterferenceData interData = inputData.InterferenceData;
                    if (!interData.IsCheckDrainAndMain) resultData.DrainAndMainInterferences.Clear();
                    if (!interData.IsCheckWayAndMain) resultData.WayAndMainInterferences.Clear();
                    if (!interData.IsCheckFreeShapeAndMain) resultData.FreeShapeAndMainInterferences.Clear();
                    if (!interData.IsCheckDrainAndWay) resultData.DrainAndWayInterferences.Clear();
                    if (!interData.IsCheckDrainAndFreeShape) resultData.DrainAndFreeShapeInterferences.Clear();
                    if (!interData.IsCheckWayAndFreeShape) resultData.WayAndFreeShapeInterferences.Clear();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from folder creation, XML writing, process start or CSV parsing all
                // end up here as a single message.
                errorMsg = ex.Message;
            }
            finally
            {
                //デバッグ情報用フォルダ削除
                if (isDeleteWorkDir)
                {
                    // executePath stays empty when an exception happened before the folder was
                    // created. Directory.Delete with true removes the folder together with the XML
                    // and CSV inside it.
                    if (!executePath.Equals(string.Empty) && System.IO.Directory.Exists(executePath))
                    {
                        System.IO.Directory.Delete(executePath, true);
                    }
                }
            }

            this.SetProcessProgress("", "", ++progressValue, memberCount, ProcessProgressType.Change);

            //干渉チェック対象外データ取得
            foreach (string name in errorNameList)
            {
                // Names of members whose conversion threw are reported, so the caller can tell
                // which members were not checked.
                resultData.ErrorMemberFullNames.Add(name);
            }
            
            if (!errorMsg.Equals(string.Empty))
            {
                // The message is split into lines, and each line becomes one entry. Example:
                // "a\r\nb" gives two messages, "a" and "b".
                StringReader sReader = new StringReader(errorMsg);
                while (true)
                {
                    string wk = sReader.ReadLine();
                    if (wk == null)
                    {
                        break;
                    }
                    resultData.InterferenceCheckErrorMessages.Add(wk);
                }
            }

            this.SetProcessProgress("", "", ++progressValue, memberCount, ProcessProgressType.Change);

            // Steps the bar through the unused values up to memberCount - 1, so it finishes full
            // before End is sent.
            for (int i = progressValue + 1; i < memberCount; i++)
            {
                this.SetProcessProgress("", "", i, memberCount, ProcessProgressType.Change);
            }
            this.SetProcessProgress("", "", 0, memberCount, ProcessProgressType.End);

            return resultData;
        }


        /// <summary>
        /// InModelの格点リストを取り出す
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        internal List<InMemberBase> GetInterferenceMemberList(InModel model, MdMemberBase member)
        {
            // Any group other than drain, way or free shape goes to MainMembers. That includes
            // main structure, stopper, life line and an empty type name.
            string memberTypeGroupName = this.GetMemberTypeGroupName(member);
            List<InMemberBase> list = model.MainMembers;
            if (memberTypeGroupName.Equals(drainString))
            {
                list = model.DrainMembers;
            }
            else if (memberTypeGroupName.Equals(iWayString))
            {
                list = model.WayMembers;
            }
            else if (memberTypeGroupName.Equals(freeShapeString))
            {
                list = model.FreeShapeMembers;
            }

            return list;
        }

        /// <summary>
        /// The first label found wins, in the order drain, way, stopper, life line, free shape.
        /// Example: a type name containing both the drain and way labels becomes drain. An empty
        /// type name stays empty.
        /// </summary>
        private string GetMemberTypeGroupName(MdMemberBase member)
        {
            string memberTypeName = this.GetMemberTypeName(member);
            if (!memberTypeName.Equals(string.Empty))
            {
                if (memberTypeName.Contains(drainString))
                {
                    memberTypeName = drainString;
                }
                else if (memberTypeName.Contains(iWayString))
                {
                    memberTypeName = iWayString;
                }
                else if (memberTypeName.Contains(stopperString))
                {
                    memberTypeName = stopperString;
                }
                else if (memberTypeName.Contains(lifeLineString))
                {
                    memberTypeName = lifeLineString;
                }
                else if (memberTypeName.Contains(freeShapeString))
                {
                    memberTypeName = freeShapeString;
                }
                else
                {
                    memberTypeName = mainStructString;
                }
            }

            return memberTypeName;
        }


        /// <summary>
        /// インターフェアランス入力設定情報取得
        /// </summary>
        /// <param name="interData"></param>
        /// <returns></returns>
        internal InInputSetting GetInterferenceInputSetting(M3InterferenceData interData)
        {
            //干渉チェックタイプ
            InterferenceCheckTypes checkType = InterferenceCheckTypes.Empty;          
            // Each enabled pair adds its flag. Example: only MainAndMain and DrainAndWay set gives
            // checkType = MainAndMain | DrainAndWay, and Empty when nothing is enabled.
            if (interData.IsCheckMainAndMain) checkType |= InterferenceCheckTypes.MainAndMain;
            if (interData.IsCheckDrainAndMain) checkType |= InterferenceCheckTypes.DrainAndMain;
            if (interData.IsCheckWayAndMain) checkType |= InterferenceCheckTypes.WayAndMain;
            if (interData.IsCheckFreeShapeAndMain) checkType |= InterferenceCheckTypes.FreeShapeAndMain;
            if (interData.IsCheckDrainAndWay) checkType |= InterferenceCheckTypes.DrainAndWay;
            if (interData.IsCheckDrainAndFreeShape) checkType |= InterferenceCheckTypes.DrainAndFreeShape;
            if (interData.IsCheckWayAndFreeShape) checkType |= InterferenceCheckTypes.WayAndFreeShape;

            //近接領域
            InNearArea nearArea = new InNearArea();
            // Near-area distances are copied only when their check is on; otherwise they keep the
            // values set by the InNearArea constructor.
            if (interData.IsCheckNearMain)
            {
                nearArea.MainAll = interData.MainAllNearArea;
            }
            // One switch controls all accessory distances: drain pipe, drain metal parts, way
            // handrail, way road, way metal parts and free shape.
            if (interData.IsCheckNearAcc)
            {
                nearArea.DrainPipe = interData.DrainPipeNearArea;
                nearArea.DrainMetalParts = interData.DrainMetalPartsNearArea;
                nearArea.WayHandrail = interData.WayHandrailNearArea;
                nearArea.WayRoad = interData.WayRoadNearArea;
                nearArea.WayMetalParts = interData.WayMetalPartsArea;
                nearArea.FreeShapeAll = interData.FreeShapeAllNearArea;
            }

            return new InInputSetting(checkType, nearArea);
        }

        /// <summary>
        /// 線形格点ファイル出力用格点配列作成
        /// </summary>
        /// <param name="meshesArray"></param>
        internal InMesh[][] CreateInterferenceMeshes(McMesh3D[][] meshesArray, int startMeshID)
        {
            // A null input yields null.
            if (meshesArray == null) return null;

            List<InMesh[]> interstMeshesArray = new List<InMesh[]>();

            // IDs are pre-incremented, so the first mesh gets startMeshID and numbering runs on
            // across all faces. Example: startMeshID 13 with two front and two back meshes gives
            // 13 and 14 on the front and 15 and 16 on the back.
            int meshID = startMeshID - 1;
            for (int index = 0; index < meshesArray.GetLength(0); index++)
            {
                // Index 0 is front, 1 is back and 2 is side. Any index above 2 keeps the Front
                // default.
                FaceType faceType = FaceType.Front;
                if (index.Equals(1))
                {
                    faceType = FaceType.Back;
                }
                else if (index.Equals(2))
                {
                    faceType = FaceType.Side;
                }

                McMesh3D[] meshes = meshesArray[index];
                List<InMesh> interMeshList = new List<InMesh>();
                foreach (McMesh3D mesh in meshes)
                {
                    InMesh interMesh = new InMesh(++meshID, faceType);
                    // Line IDs restart at 1 for each mesh. The attach records refer to them
                    // through LineID.
                    int lineID = 0;
                    foreach (McLine3D line in mesh.Lines)
                    {
                        bool isMemberEdge = false;
                        // A line is a member edge only when the FaceMemberOutwardLine bit is set, whatever other
                        // LineType bits it carries.
                        if ((line.LineType & McLineTypes.FaceMemberOutwardLine) == McLineTypes.FaceMemberOutwardLine)
                        {
                            isMemberEdge = true;
                        }

                        // 始点
                        McPoint3D point = line.StartPoint;
                        // Only each line's start point is stored. The attach routines take an
                        // edge's end from the line at GetAftIndex, so the line order within a mesh
                        // must be kept.
                        InMeshLine interLine = new InMeshLine(++lineID, isMemberEdge, point.X, point.Y, point.Z);
                        interMesh.Lines.Add(interLine);

                    }
                    interMeshList.Add(interMesh);
                }
                interstMeshesArray.Add(interMeshList.ToArray());
            }

            return interstMeshesArray.ToArray();
        }

        /// <summary>
        /// 配管線形格点ファイル出力用格点配列作成
        /// </summary>
        /// <param name="member"></param>
        /// <param name="memberKey"></param>
        internal InPipeMember CreateInterferencePipeMember(MdPipeMember member, string memberKey)
        {
            // A null member yields null.
            if (member == null) return null;

            string memberTypeName = this.GetMemberTypeName(member);
            // The pipe carries the full type name, as plate InMembers do, and not the reduced
            // group label.
            InPipeMember interPipeMember = new InPipeMember(memberKey, memberTypeName, member.GroupName);

            //基準線部材用線形格点ファイル作成
            if (member.BaseFigure != null)
            {
                MdPipeBaseFigure baseFigure = member.BaseFigure;
                InPipeBaseFigure interFigure = new InPipeBaseFigure(baseFigure.OutsideDiameter, baseFigure.InsideDiameter);

                //格点取得
                foreach (MdPoint point in baseFigure.BasePoints)
                {
                    // Point IDs are copied unchanged, because the line and arc elements refer to
                    // points by these IDs.
                    InPoint interPoint = new InPoint(point.PointID, point.X, point.Y, point.Z);
                    interFigure.BasePoints.Add(interPoint);
                }

                //要素取得
                int elementID = 0;
                foreach (MdElement element in baseFigure.Elements)
                {
                    InElement interElement = null;
                    if (element is MdLine)
                    {
                        MdLine line = (MdLine)element;
                        // A line refers to its start and end point IDs; an arc below also refers
                        // to its mid point ID.
                        interElement = new InLine(++elementID, line.StartPointID, line.EndPointID);
                    }
                    else if (element is MdArc)
                    {
                        MdArc arc = (MdArc)element;
                        interElement = new InArc(++elementID, arc.StartPointID, arc.MidPointID, arc.EndPointID);
                    }
                    if (interElement != null)
                    {
                        interFigure.Elements.Add(interElement);
                    }
                }

                interPipeMember.BaseFigure = interFigure;
            }

            //切削形状部材用線形格点ファイル作成
            if (member.EdgeFace != null)
            {
                MdPipeEdgeFace edgeFace = member.EdgeFace;
                // The cut flags and the start and end face outlines are copied point by point with
                // coordinates only.
                InPipeEdgeFace interFace = new InPipeEdgeFace(edgeFace.IsStartCut, edgeFace.IsEndCut);

                foreach (MdFacePoint point in edgeFace.StartFacePoints)
                {
                    InFacePoint interPoint = new InFacePoint(point.X, point.Y, point.Z);
                    interFace.StartFacePoints.Add(interPoint);
                }

                foreach (MdFacePoint point in edgeFace.EndFacePoints)
                {
                    InFacePoint interPoint = new InFacePoint(point.X, point.Y, point.Z);
                    interFace.EndFacePoints.Add(interPoint);
                }
                interPipeMember.EdgeFace = interFace;
            }

            return interPipeMember;
        }

        /// <summary>
        /// InModelの部材単位の格点リストに添架情報を設定する
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        internal void SetAttchesToInterferenceMeshes(MdMember member, InMesh[][] inMeshesArray)
        {
            // Front and back point IDs must be unique: Dictionary.Add throws on a duplicate, and
            // Execute's catch then lists the member as an error.
            MdBaseFigure figure = member.BaseFigure;

            //基準線と対応する表裏格点をディクショナリに取得
            Dictionary<int, OBDENORCoord3D> frontPointList = new Dictionary<int, OBDENORCoord3D>();
            Dictionary<int, OBDENORCoord3D> backPointList = new Dictionary<int, OBDENORCoord3D>();
            foreach (MdPoint point in figure.FrontPoints)
            {
                frontPointList.Add(point.PointID, point.ToOBDENORCoord3D());
            }
            foreach (MdPoint point in figure.BackPoints)
            {
                backPointList.Add(point.PointID, point.ToOBDENORCoord3D());
            }

            //添架格点リスト取得、設定
            List<AttachInfo> frontFaceOutSideInfoList = new List<AttachInfo>();
            List<AttachInfo> backFaceOutSideInfoList = new List<AttachInfo>();

            List<OBDENORCoord3D[]> frontFaceOutSideSegmentList = new List<OBDENORCoord3D[]>();
            List<OBDENORCoord3D[]> backFaceOutSideSegmentList = new List<OBDENORCoord3D[]>();
            // Keyed by array reference, because arrays use reference equality. Each segment array
            // is created fresh, so Add never collides, and the later lookup works because the same
            // array object is iterated.
            Dictionary<OBDENORCoord3D[], string> segmentGroupNameDic = new Dictionary<OBDENORCoord3D[], string>();

            foreach (MdAttach segment in member.Attachs)
            {
                // 添架タイプ'なし'は設定しない
                if (segment.AttachType.Equals(AttachType.Empty))
                {
                    continue;
                }

                if (segment.FaceType.Equals(FaceType.Front))
                {
                    //表面外周
                    AttachType attachType = segment.AttachType;

                    string targetGroupName = string.Empty;

                    //グループ設置側なら含める
                    if (segment.AttachType.Equals(AttachType.Attach))
                    {
                        targetGroupName = segment.TargetGroupName;
                    }

                    AttachInfo info = new AttachInfo(attachType, targetGroupName);

                    frontFaceOutSideInfoList.Add(info);

                }
                else if (segment.FaceType.Equals(FaceType.Back))
                {
                    //裏面外周
                    AttachType attachType = segment.AttachType;

                    string targetGroupName = string.Empty;

                    //グループ設置側なら含める
                    if (segment.AttachType.Equals(AttachType.Attach))
                    {
                        targetGroupName = segment.TargetGroupName;
                    }

                    AttachInfo info = new AttachInfo(attachType, targetGroupName);

                    backFaceOutSideInfoList.Add(info);
                }
                else if (segment.FaceType.Equals(FaceType.Side))
                {
                    //表面と裏面の内周設置
                    string[] splitGroup = segment.Area.Split('-');
                    List<int> intGroup = new List<int>();
                    
                    //有効な基準点番号を数値にして格納する
                    foreach (string group in splitGroup)
                    {
                        if (group != null && (!group.Trim().Equals(string.Empty)))
                        {
                            int pointID = 0;
                            bool isBool = Int32.TryParse(group.Trim(), out pointID);
                            if (isBool) // 数値の文字列のみ格納する
                            {
                                intGroup.Add(pointID);
                            }
                        }
                    }

                    //連続する基準格点から割り出し、正常に基準格点がDictionaryに登録されていたら
                    for (int c = 0; c < intGroup.Count - 1; c++)
                    {
                        int mmPointIndex = intGroup[c];
                        int pmPointIndex = intGroup[c + 1];

                        //線分取得
                        if (frontPointList.ContainsKey(mmPointIndex) && frontPointList.ContainsKey(pmPointIndex))
                        {
                            OBDENORCoord3D[] segment1 = new OBDENORCoord3D[2];
                            segment1[0] = frontPointList[mmPointIndex];
                            segment1[1] = frontPointList[pmPointIndex];
                            frontFaceOutSideSegmentList.Add(segment1);

                            // Only Attach segments get a group-name entry; a side segment without
                            // one is later written as Free.
                            if (segment.AttachType.Equals(AttachType.Attach))
                            {
                                segmentGroupNameDic.Add(segment1, segment.TargetGroupName);
                            }
                        }
                        if (backPointList.ContainsKey(mmPointIndex) && backPointList.ContainsKey(pmPointIndex))
                        {
                            OBDENORCoord3D[] segment2 = new OBDENORCoord3D[2];
                            segment2[0] = backPointList[mmPointIndex];
                            segment2[1] = backPointList[pmPointIndex];
                            backFaceOutSideSegmentList.Add(segment2);

                            if (segment.AttachType.Equals(AttachType.Attach))
                            {
                                segmentGroupNameDic.Add(segment2, segment.TargetGroupName);
                            }
                        }
                    }
                }
            }
            

            // 表裏
            for (int i = 0; i < 2; i++)
            {
                // Pass 0 uses front segments with inMeshesArray[0], and pass 1 uses back segments
                // with inMeshesArray[1]. Side meshes at index 2 never receive attaches.
                List<OBDENORCoord3D[]> segmentList = frontFaceOutSideSegmentList;
                if (i.Equals(1)) segmentList = backFaceOutSideSegmentList;

                if (!segmentList.Count.Equals(0))
                {
                    InMesh[] meshes = inMeshesArray[i];
                    foreach (InMesh mesh in meshes)
                    {
                        // 格点エッジ分ループ
                        int lineCount = mesh.Lines.Count;
                        // Each edge runs from line j's start point to the start point of the line
                        // at GetAftIndex(j, lineCount).
                        for (int j = 0; j < lineCount; j++)
                        {
                            InMeshLine startLine = mesh.Lines[j];
                            InMeshLine endLine = mesh.Lines[GetAftIndex(j, lineCount)];
                            // Only edges flagged as member outward lines in
                            // CreateInterferenceMeshes can take a segment attach.
                            if (startLine.IsMemberOutward)
                            {
                                OBDENORCoord3D startCoord = new OBDENORCoord3D(startLine.XS, startLine.YS, startLine.ZS);
                                OBDENORCoord3D endCoord = new OBDENORCoord3D(endLine.XS, endLine.YS, endLine.ZS);

                                //対象セグメント分ループ
                                foreach (OBDENORCoord3D[] segment in segmentList)
                                {
                                    // An edge matches a segment only when IsOnLineCoord holds for
                                    // both of its end points against that segment.
                                    bool startFlag = IsOnLineCoord(startCoord, segment[0], segment[1]);
                                    bool endFlag = IsOnLineCoord(endCoord, segment[0], segment[1]);

                                    if (startFlag)
                                    {
                                        if (endFlag)
                                        {
                                            // A matched segment with a group name gives Attach
                                            // with that group; otherwise the edge is marked Free
                                            // with an empty name.
                                            AttachType attachType = AttachType.Free;
                                            string groupName = string.Empty;
                                            if (segmentGroupNameDic.ContainsKey(segment))
                                            {
                                                groupName = segmentGroupNameDic[segment];
                                                attachType = AttachType.Attach;
                                            }

                                            InMeshAttach attach = new InMeshAttach(startLine.LineID, attachType, groupName);

                                            mesh.Attaches.Add(attach);

                                            // Only the first matching segment is used for an edge,
                                            // so overlapping segments do not add duplicate
                                            // records.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // 表裏
            for (int i = 0; i < 2; i++)
            {
                List<AttachInfo> infoList = frontFaceOutSideInfoList;
                if (i.Equals(1)) infoList = backFaceOutSideInfoList;

                foreach (AttachInfo info in infoList)
                {
                    if (!(info.AttachType.Equals(AttachType.Empty)))
                    {
                        InMesh[] meshes = inMeshesArray[i];
                        foreach (InMesh mesh in meshes)
                        {
                            // 線分単位のループ
                            foreach (InMeshLine startLine in mesh.Lines)
                            {
                                InMeshAttach attach = new InMeshAttach(startLine.LineID, info.AttachType, info.TargetName);

                                mesh.Attaches.Add(attach);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// InModelの部材単位の格点リストに添架情報を設定する
        /// </summary>
        /// <param name="scallop"></param>
        /// <returns></returns>
        internal void SetAttchesToInterferenceMeshesByScallop(MdScallop scallop, InMesh[][] inMeshesArray)
        {
            //基準線と対応する表裏格点をディクショナリに取得
            Dictionary<int, OBDENORCoord3D> frontPointList = new Dictionary<int, OBDENORCoord3D>();
            Dictionary<int, OBDENORCoord3D> backPointList = new Dictionary<int, OBDENORCoord3D>();
            foreach (MdPoint point in scallop.FrontPoints)
            {
                frontPointList.Add(point.PointID, point.ToOBDENORCoord3D());
            }
            foreach (MdPoint point in scallop.BackPoints)
            {
                backPointList.Add(point.PointID, point.ToOBDENORCoord3D());
            }

            //添架格点リスト取得、設定
            List<AttachInfo> frontFaceOutSideInfoList = new List<AttachInfo>();
            List<AttachInfo> backFaceOutSideInfoList = new List<AttachInfo>();

            List<OBDENORCoord3D[]> frontFaceOutSideSegmentList = new List<OBDENORCoord3D[]>();
            List<OBDENORCoord3D[]> backFaceOutSideSegmentList = new List<OBDENORCoord3D[]>();
            Dictionary<OBDENORCoord3D[], string> segmentGroupNameDic = new Dictionary<OBDENORCoord3D[], string>();

            // As for the member, Empty attachments are skipped, front and back entries apply to
            // the whole face, and side entries are turned into point-pair segments.
            foreach (MdAttach segment in scallop.Attachs)
            {
                // 添架タイプ'なし'は設定しない
                if (segment.AttachType.Equals(AttachType.Empty))
                {
                    continue;
                }

                if (segment.FaceType.Equals(FaceType.Front))
                {
                    //表面外周
                    AttachType attachType = segment.AttachType;

                    string targetGroupName = string.Empty;

                    //グループ設置側なら含める
                    if (segment.AttachType.Equals(AttachType.Attach))
                    {
                        targetGroupName = segment.TargetGroupName;
                    }

                    AttachInfo info = new AttachInfo(attachType, targetGroupName);

                    frontFaceOutSideInfoList.Add(info);

                }
                else if (segment.FaceType.Equals(FaceType.Back))
                {
                    //裏面外周
                    AttachType attachType = segment.AttachType;

                    string targetGroupName = string.Empty;

                    //グループ設置側なら含める
                    if (segment.AttachType.Equals(AttachType.Attach))
                    {
                        targetGroupName = segment.TargetGroupName;
                    }

                    AttachInfo info = new AttachInfo(attachType, targetGroupName);

                    backFaceOutSideInfoList.Add(info);
                }
                else if (segment.FaceType.Equals(FaceType.Side))
                {
                    //表面と裏面の内周設置
                    string[] splitGroup = segment.Area.Split('-');
                    List<int> intGroup = new List<int>();

                    //有効な基準点番号を数値にして格納する
                    foreach (string group in splitGroup)
                    {
                        if (group != null && (!group.Trim().Equals(string.Empty)))
                        {
                            int pointID = 0;
                            bool isBool = Int32.TryParse(group.Trim(), out pointID);
                            if (isBool) // 数値の文字列のみ格納する
                            {
                                intGroup.Add(pointID);
                            }
                        }
                    }

                    //連続する基準格点から割り出し、正常に基準格点がDictionaryに登録されていたら
                    for (int c = 0; c < intGroup.Count - 1; c++)
                    {
                        int mmPointIndex = intGroup[c];
                        int pmPointIndex = intGroup[c + 1];

                        //線分取得
                        if (frontPointList.ContainsKey(mmPointIndex) && frontPointList.ContainsKey(pmPointIndex))
                        {
                            OBDENORCoord3D[] segment1 = new OBDENORCoord3D[2];
                            segment1[0] = frontPointList[mmPointIndex];
                            segment1[1] = frontPointList[pmPointIndex];
                            frontFaceOutSideSegmentList.Add(segment1);

                            if (segment.AttachType.Equals(AttachType.Attach))
                            {
                                segmentGroupNameDic.Add(segment1, segment.TargetGroupName);
                            }
                        }
                        if (backPointList.ContainsKey(mmPointIndex) && backPointList.ContainsKey(pmPointIndex))
                        {
                            OBDENORCoord3D[] segment2 = new OBDENORCoord3D[2];
                            segment2[0] = backPointList[mmPointIndex];
                            segment2[1] = backPointList[pmPointIndex];
                            backFaceOutSideSegmentList.Add(segment2);

                            if (segment.AttachType.Equals(AttachType.Attach))
                            {
                                // Keyed by the new array reference, as for member segments.
                                segmentGroupNameDic.Add(segment2, segment.TargetGroupName);
                            }
                        }
                    }
                }
            }


            // 表裏
            for (int i = 0; i < 2; i++)
            {
                // Front segments go to the face-0 meshes and back segments to the face-1 meshes of
                // the member passed in.
                List<OBDENORCoord3D[]> segmentList = frontFaceOutSideSegmentList;
                if (i.Equals(1)) segmentList = backFaceOutSideSegmentList;

                if (!segmentList.Count.Equals(0))
                {
                    InMesh[] meshes = inMeshesArray[i];
                    foreach (InMesh mesh in meshes)
                    {
                        // 格点エッジ分ループ
                        int lineCount = mesh.Lines.Count;
                        for (int j = 0; j < lineCount; j++)
                        {
                            InMeshLine startLine = mesh.Lines[j];
                            InMeshLine endLine = mesh.Lines[GetAftIndex(j, lineCount)];
                            if (startLine.IsMemberOutward)
                            {

                                OBDENORCoord3D startCoord = new OBDENORCoord3D(startLine.XS, startLine.YS, startLine.ZS);
                                OBDENORCoord3D endCoord = new OBDENORCoord3D(endLine.XS, endLine.YS, endLine.ZS);


                                //対象セグメント分ループ
                                foreach (OBDENORCoord3D[] segment in segmentList)
                                {
                                    // Both edge end points must lie on the scallop segment for a
                                    // match.
                                    bool startFlag = IsOnLineCoord(startCoord, segment[0], segment[1]);
                                    bool endFlag = IsOnLineCoord(endCoord, segment[0], segment[1]);

                                    if (startFlag)
                                    {
                                        if (endFlag)
                                        {
                                            // Attach with a group name when the segment was
                                            // registered; otherwise Free.
                                            AttachType attachType = AttachType.Free;
                                            string groupName = string.Empty;
                                            if (segmentGroupNameDic.ContainsKey(segment))
                                            {
                                                groupName = segmentGroupNameDic[segment];

                                                attachType = AttachType.Attach;
                                            }                                         

                                            InMeshAttach attach = new InMeshAttach(startLine.LineID, attachType, groupName);

                                            mesh.Attaches.Add(attach);

                                            // The first matching scallop segment ends the search
                                            // for this edge.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // 表裏
            for (int i = 0; i < 2; i++)
            {
                // Each scallop face entry adds a record to every line of every mesh on that face.
                // These come on top of any records the member itself already added.
                List<AttachInfo> infoList = frontFaceOutSideInfoList;
                if (i.Equals(1)) infoList = backFaceOutSideInfoList;

                foreach (AttachInfo info in infoList)
                {
                    if (!(info.AttachType.Equals(AttachType.Empty)))
                    {
                        InMesh[] meshes = inMeshesArray[i];
                        foreach (InMesh mesh in meshes)
                        {
                            // 線分単位のループ
                            foreach (InMeshLine startLine in mesh.Lines)
                            {
                                InMeshAttach attach = new InMeshAttach(startLine.LineID, info.AttachType, info.TargetName);

                                mesh.Attaches.Add(attach);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 干渉用のモデルファイルを保存する
        /// </summary>
        /// <param name="filePathName"></param>
        internal void SaveInterferenceFile(InModel data, string filePathName)
        {
            // XmlSerializer writes through the text writer, so indentation and code page 932 apply
            // to the saved model.
            XmlTextWriter xw = null;

            try
            {
                // FileMode.Create overwrites any existing file at this path.
                FileStream fs = new FileStream(filePathName, FileMode.Create);
                xw = new XmlTextWriter(fs, Encoding.GetEncoding(932)); // エンコーディングに 932 (Shift_Jis) を指定する
                xw.Formatting = Formatting.Indented; // 読みやすい形で書くように指定する

                //名前空間を削除
                XmlSerializerNamespaces ns =
                    new XmlSerializerNamespaces();
                // Mapping the empty prefix to an empty namespace stops the serializer from adding
                // the default xsi and xsd namespace declarations to the root element.
                ns.Add("", "");

                XmlSerializer serializer = new XmlSerializer(typeof(InModel));
                serializer.Serialize(xw, data, ns);

            }
            catch (Exception ex)
            {
                // Errors are passed on to Execute, where the message becomes an interference error
                // line.
                throw ex;
            }
            finally
            {
                if (xw != null)
                {
                    // Closing the XmlTextWriter also closes the underlying FileStream, so the file
                    // is released before the external tool opens it.
                    if (!xw.WriteState.Equals(WriteState.Closed))
                    {
                        xw.Close();
                        xw = null;
                        GC.Collect();
                    }
                }
            }
        }

        /// <summary>
        /// 結果のモデルファイルを読み込む
        /// </summary>
        /// <param name="filePathName"></param>
        internal InRtModel LoadInterferenceResultFile(string filePathName)
        {
            //ファイル読み込み
            StreamReader sr = null;
            // Any read error empties the list, and the method then returns null rather than
            // throwing.
            List<string> lineList = new List<string>();
            try
            {
                FileStream fs = new FileStream(filePathName, FileMode.Open);
                sr = new StreamReader(fs, Encoding.GetEncoding(932));  // エンコーディングに 932 (Shift_Jis) を指定する
                // Reads every line to the end, blank lines included.
                while (sr.Peek() >= 0)
                {
                    lineList.Add(sr.ReadLine());
                }
            }
            catch
            {
                lineList.Clear();
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                    GC.Collect();
                }
            }

            InRtModel rtModel = null;
            if (!lineList.Count.Equals(0))
            {
                rtModel = new InRtModel();
                //変換
                foreach (string line in lineList)
                {
                    // Each row needs at least 8 comma-separated fields: type, key1, member1, sec1,
                    // key2, member2, sec2, length. With fewer fields the index throws, and Execute
                    // reports the message as an error.
                    string[] element = line.Split(new char[] { ',' });

                    int index = -1;
                    string interType = element[++index].Trim();
                    string key1 = element[++index].Trim();
                    string member1 = element[++index].Trim();
                    string sec1 = element[++index].Trim();
                    string key2 = element[++index].Trim();
                    string member2 = element[++index].Trim();
                    string sec2 = element[++index].Trim();
                    string length = element[++index].Trim();

                    bool isNear = false;
                    // Only that exact type text marks a near result; any other value counts as a
                    // contact.
                    if (interType.Equals("近接"))
                    {
                        isNear = true;
                    }

                    // Numbers that fail to parse are left at 0, so malformed fields give 0 and 0.0
                    // instead of an error.
                    int intMember1 = 0;
                    Int32.TryParse(member1, out intMember1);

                    int intMember2 = 0;
                    Int32.TryParse(member2, out intMember2);

                    double doubleLength = 0.0;
                    double.TryParse(length, out doubleLength);

                    // Only keys, member numbers, the near flag and the length are passed; the
                    // three remaining arguments are null.
                    InRtInterference inter = new InRtInterference(
                        key1, intMember1, key2, intMember2, isNear, doubleLength, null, null, null);

                    rtModel.Interferences.Add(inter);
                }
            }

            return rtModel;
        }


        /// <summary>
        /// 作業フォルダを取得する
        /// </summary>
        /// <param name="jobDirPath"></param>
        /// <returns></returns>
        internal string CreateInterferenceFolder(string jobDirPath)
        {
            // Tries InterWork1, InterWork2, and so on, and creates the first one that does not
            // exist. Example: with InterWork1 and InterWork2 present it creates InterWork3. When
            // all 9999 exist it returns an empty string.
            string wkFolderPath = string.Empty;
            for (int index = 1; index < 10000; index++)
            {
                string folderName = "InterWork" + index;
                wkFolderPath = System.IO.Path.Combine(jobDirPath, folderName);
                if (!Directory.Exists(wkFolderPath))
                {
                    Directory.CreateDirectory(wkFolderPath);
                    break;
                }
                else if (index.Equals(9999))
                {
                    wkFolderPath = string.Empty;
                }
            }

            return wkFolderPath;
        }

        /// <summary>
        /// 外部干渉チェックexeを起動して、干渉チェックを行う
        /// </summary>
        /// <param name="interFilePath"></param>
        /// <param name="interResultFilePath"></param>
        /// <returns></returns>
        internal string ExecuteInterferenceCheck(string interFilePath, string interResultFilePath)
        {
            //実行
            Process process = new Process();
            // No shell and no window, so the streams can be redirected. The tool runs in the work
            // folder.
            ProcessStartInfo info = new ProcessStartInfo();
            info.CreateNoWindow = true;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.WorkingDirectory = System.IO.Path.GetDirectoryName(interFilePath);
            info.FileName = Path.Combine(Application.StartupPath,"InterferenceCheck.exe");
            // Both paths are quoted so folders with spaces reach the tool as single arguments.
            info.Arguments = "\"" + interFilePath + "\" \"" + interResultFilePath + "\" ";

            process.StartInfo = info;
            // Stdout is drained asynchronously into a handler that discards it, while stderr is
            // read synchronously. This keeps either pipe from filling and stalling the child while
            // the other is being read.
            process.OutputDataReceived += new DataReceivedEventHandler(OnProcessOutputDataReceived);
            string msg = string.Empty;

            try
            {
                process.Start();
                process.BeginOutputReadLine();
                StreamReader sr = process.StandardError;
                // ReadToEnd returns only once the tool closes stderr; the text collected becomes
                // the message the caller treats as failure when non-empty.
                msg = sr.ReadToEnd();
                process.WaitForExit();
            }
            catch (Exception ex)
            {
                // A start failure, such as a missing executable, is returned as the message
                // instead of being thrown.
                msg = ex.Message;
            }

            // The caller compares the result with string.Empty, so a null is turned into empty,
            // which means success.
            if (msg == null)
            {
                msg = string.Empty;
            }

            return msg;
        }

        //プロセスの標準出力イベントハンドラ
        private void OnProcessOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
        }


        /// <summary>
        /// 干渉チェック結果クラスの結果リストを取り出す
        /// </summary>
        /// <param name="resultData"></param>
        /// <param name="member1"></param>
        /// <param name="member2"></param>
        /// <returns></returns>
        private List<M3InterferenceResult> GetInterferenceResultList(M3InterferenceResultData resultData, MdMemberBase member1, MdMemberBase member2)
        {
            // Pairs are matched in either order. Example: way with drain, or drain with way, both
            // go to DrainAndWay.
            string memberTypeGroupName1 = GetMemberTypeGroupName(member1);
            string memberTypeGroupName2 = GetMemberTypeGroupName(member2);
            List<M3InterferenceResult> list = null;
            
            // Both sides must be main structure for the MainAndMain branch; other combinations
            // fall through to the mixed categories below.
            if (memberTypeGroupName1.Equals(mainStructString) && memberTypeGroupName2.Equals(mainStructString))
            {
                list = resultData.MainAndMainInterferences;
            }
            else if ((memberTypeGroupName1.Equals(drainString) && memberTypeGroupName2.Equals(mainStructString)) ||
                     (memberTypeGroupName2.Equals(drainString) && memberTypeGroupName1.Equals(mainStructString)))
            {
                list = resultData.DrainAndMainInterferences;
            }
            else if ((memberTypeGroupName1.Equals(iWayString) && memberTypeGroupName2.Equals(mainStructString)) ||
                     (memberTypeGroupName2.Equals(iWayString) && memberTypeGroupName1.Equals(mainStructString)))
            {
                list = resultData.WayAndMainInterferences;
            }
            else if ((memberTypeGroupName1.Equals(freeShapeString) && memberTypeGroupName2.Equals(mainStructString)) ||
                     (memberTypeGroupName2.Equals(freeShapeString) && memberTypeGroupName1.Equals(mainStructString)))
            {
                list = resultData.FreeShapeAndMainInterferences;
            }
            else if ((memberTypeGroupName1.Equals(drainString) && memberTypeGroupName2.Equals(iWayString)) ||
                     (memberTypeGroupName2.Equals(drainString) && memberTypeGroupName1.Equals(iWayString)))
            {
                list = resultData.DrainAndWayInterferences;
            }
            else if ((memberTypeGroupName1.Equals(drainString) && memberTypeGroupName2.Equals(freeShapeString)) ||
                     (memberTypeGroupName2.Equals(drainString) && memberTypeGroupName1.Equals(freeShapeString)))
            {
                list = resultData.DrainAndFreeShapeInterferences;
            }
            else if ((memberTypeGroupName1.Equals(iWayString) && memberTypeGroupName2.Equals(freeShapeString)) ||
                     (memberTypeGroupName2.Equals(iWayString) && memberTypeGroupName1.Equals(freeShapeString)))
            {
                list = resultData.WayAndFreeShapeInterferences;
            }
            else
            {
                //とりあえず入れておく
                list = resultData.MainAndMainInterferences;
            }
            return list;
        }
    }
}
