/*
 * Builds an input model for an external mesh-interference checker from the members of an
 * M3InputData, runs the checker as a child process, and maps its CSV result back to the source
 * members. Execute drives the flow. Each member inside the output area becomes meshes or a wire
 * figure wrapped in an InMember, InFreeMember or InWireMember under a generated key "M1", "M2" and
 * so on, and goes into the model list picked by GetInterferenceMemberList, while dicMembers
 * records which source members each key stands for. The model is written as XML into a new work
 * folder, MeshHit.exe is run on it, and each result record's keys are looked up in dicMembers and
 * sorted into result lists by member-group pair. Per-member failures are kept as full names, and
 * checker failures are kept as message lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;

using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Interference.Entity;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MM3D.Venus.Entity;
using OBDENOR.Common.DXF.Model;
using OBDENOR.Common;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.Common.MeshCreator;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// PC鋼材干渉チェック用出力コントローラクラス
    /// </summary>
    public class M3PcInterFerenceControl : M3OutputControl
    {
        // 定数

        /// <summary>コンクリートの文字列</summary>
        private const string concString = "コンクリート";

        /// <summary>鉄筋の文字列</summary>
        private const string barString = "鉄筋";

        /// <summary>PCの文字列</summary>
        private const string pcString = "PC";

        /// <summary>主構造の文字列</summary>
        private const string mainString = "Main";

        /// <summary>自由構造の文字列</summary>
        private const string freeString = "Free";

        /// <summary>干渉チェックファイル</summary>
        private const string interFileName = "interference.xml";

        /// <summary>結果ファイル</summary>
        private const string interResultFileName = "interferenceResult.csv";

        /// <summary>
        /// Holds no state of its own; every call to Execute builds its model, dictionaries and work
        /// folder from scratch.
        /// </summary>
        public M3PcInterFerenceControl()
        {
        }

        #region プロパティ

        /// <summary>
        /// Name under which the checker input is written inside each work folder; Execute uses the
        /// same constant directly when it builds the path.
        /// </summary>
        internal string InterferenceFileName
        {
            get { return interFileName; }
        }
        /// <summary>
        /// Name of the CSV the checker is told to write its findings to, next to the input file in
        /// the same work folder.
        /// </summary>
        internal string InterferenceResultFileName
        {
            get { return interResultFileName; }
        }
        #endregion

        #region 計算結果出力

        /// <summary>
        /// Performs no pre-output validation: it returns a two-element array with both entries
        /// empty, whatever inputData holds.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override string[] CheckError(M3InputData inputData)
        {
            string[] retMessages = new string[2];
            retMessages[0] = string.Empty;  // 表示メッセージ
            retMessages[1] = string.Empty;  // 再生成用データ

            return retMessages;
        }

        /// <summary>
        /// Writes nothing; the interference work of this control runs through Execute, not through
        /// this override.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override string[] Output(M3InputData inputData)
        {
            string[] retMessages = new string[2];
            retMessages[0] = string.Empty;  // 表示メッセージ
            retMessages[1] = string.Empty;  // 再生成用データ

            return retMessages;
        }

        /// <summary>
        /// PC鋼棒の干渉データを実行します。
        /// </summary>
        /// <param name="inputData">入力データ</param>
        public M3InterferenceResultData Execute(M3InputData inputData)
        {
            // Number of progress steps already reported; it rises once per member, then once after
            // the check and once after the result data.
            int workProgressCount = 0;
            // Counts one step per member plus 10 spare steps. The loop after the result step
            // advances through the remainder, so the bar always ends full.
            int allWorkCount = inputData.Members.Count + 10;
            // Opens the progress display at step 0 of allWorkCount; every later call reports
            // against the same total.
            SetProcessProgress("", "", 0, allWorkCount, ProcessProgressType.Start);

            #region DEBUG用設定
            // ファイルが存在したらDEBUG中と判断し、一時生成ファイルを削除しない。
            bool isDelete = true;
            // The marker only has to exist beside the executable; its content is never read.
            string interDebug = Path.Combine(Application.StartupPath, "InterDebug");
            if (File.Exists(interDebug))
            {
                isDelete = false;
            }
            #endregion

            #region データ生成

            // グループ用キーの連番
            int memberKeyCount = 0;

            // 干渉チェックデータ生成
            InPcModel pcModel = new InPcModel();
            // All three settings come from PcInterferenceData alone, so they are fixed before any
            // member is read and do not depend on which members are meshed.
            pcModel.InputSetting = GetInterferenceInputSetting(inputData.PcInterferenceData);
            pcModel.InputBarSetting = GetBarInterferenceInputSetting(inputData.PcInterferenceData);
            pcModel.InputPcPcSetting = GetPcInterferenceInputSetting(inputData.PcInterferenceData);

            // 結合部材紐付くメンバ名
            Dictionary<string, InMember> dicConnect = new Dictionary<string, InMember>();

            // メッシュ生成失敗メンバリスト
            List<string> errorMemberFullNames = new List<string>();

            // メンバ識別キー対メンバリスト
            Dictionary<string, List<MdMemberBase>> dicMembers = new Dictionary<string, List<MdMemberBase>>();

            // 部材をメッシュ化して詰める
            foreach (MdMemberBase memberBase in inputData.Members)
            {
                // Members not listed in the output area are skipped but still advance progress.
                if (inputData.OutputAreaData.OutputMemberFullNames.Contains(memberBase.FullName))
                {
                    // Joint, concrete and free members are sent as surface meshes, while bar and
                    // PC members are sent as wire figures built through M3VenusOutputControl. A
                    // member of any other type adds nothing to the model and is not recorded as an
                    // error.
                    if (memberBase is MdMember)
                    {
                        #region ジョイントの場合
                        MdMember member = (MdMember)memberBase;
                        // A joint member with no base figure or with zero meshes is skipped
                        // quietly; it gets no key and is not listed among the failed members.
                        if (member.BaseFigure != null && !member.BaseFigure.Meshes.Count.Equals(0))
                        {
                            // Any failure while building this member only records its full name.
                            // The member is left out of the check and processing continues.
                            try
                            {
                                // [00]-1【グループ用キーの設定】
                                string memberKey = string.Concat("M", ++memberKeyCount);

                                // [00]-2【メッシュ生成】
                                McMesh3D[][] meshesArray = this.CreateMeshesOfMember(member, M3BoltOutputType.Empty, M3RectHoleOutputType.RectHole);

                                // [01]-1【グループ部材オブジェクト取得】
                                InMember pcMember = null;
                                // A new group numbers its meshes from 1; only a member joining an
                                // existing group moves this start past the meshes already present.
                                int startMeshID = 1;
                                List<MdMemberBase> sameMembers = null;
                                // The section name is stored on the InMember that is created here,
                                // so for a joined group it comes from the first member only.
                                string sectionName = this.GetMemberTypeName(member);
                                #region 結合部材の場合
                                // Joint members that share a ConnectFullName merge into one
                                // InMember under the first member's key. Mesh IDs continue from
                                // the last mesh already added, so IDs stay unique within the
                                // group. The memberKey made above for the later members is then
                                // left unused, so keys can skip numbers.
                                if (!member.ConnectFullName.Equals(string.Empty))
                                {
                                    // 紐付く部材が存在している場合
                                    if (dicConnect.ContainsKey(member.ConnectFullName))
                                    {
                                        // 部材オブジェクトを取得する。
                                        pcMember = dicConnect[member.ConnectFullName];
                                        // メッシュIDを更新する。
                                        InMesh preMesh = pcMember.Meshes[pcMember.Meshes.Count - 1];
                                        // For example, if the group's last mesh so far has ID 12,
                                        // this member's meshes are numbered 13, 14 and so on.
                                        startMeshID = preMesh.MeshID + 1;
                                        sameMembers = dicMembers[pcMember.MemberKey];
                                    }
                                    // 存在しない場合
                                    else
                                    {
                                        // 部材オブジェクトが存在してない場合は部材を追加する。
                                        pcMember = new InMember(memberKey, sectionName, member.GroupName);
                                        // The first member seen for a ConnectFullName registers
                                        // the shared InMember; later members with that name find
                                        // it here.
                                        dicConnect.Add(member.ConnectFullName, pcMember);
                                        // 部材リストを生成してディクショナリに追加する。
                                        sameMembers = new List<MdMemberBase>();
                                        dicMembers.Add(memberKey, sameMembers);
                                    }
                                }
                                // 非結合部材の場合
                                else
                                {
                                    // 部材オブジェクトを生成する。
                                    pcMember = new InMember(memberKey, sectionName, member.GroupName);
                                    // 部材リストを生成してディクショナリに追加する。
                                    sameMembers = new List<MdMemberBase>();
                                    dicMembers.Add(memberKey, sameMembers);
                                }
                                // The member joins its key's list before its meshes are built, so
                                // one whose meshing then throws stays listed under the key while
                                // its name also goes into errorMemberFullNames.
                                sameMembers.Add(member);
                                #endregion
                                // [01]-2【干渉チェックメッシュ化】
                                InMesh[][] pcMeshesArray = this.CreateInterferenceMeshes(meshesArray, startMeshID);
                                foreach (InMesh[] meshes in pcMeshesArray)
                                {
                                    pcMember.Meshes.AddRange(meshes);
                                }

                                // [02]【干渉チェック部材リスト取得】
                                List<InMemberBase> interMemberList = this.GetInterferenceMemberList(pcModel, member);
                                // A joined InMember is reached again for every member of its
                                // group, so the Contains check keeps it from being listed twice.
                                if (!interMemberList.Contains(pcMember))
                                {
                                    interMemberList.Add(pcMember);
                                }
                            }
                            catch
                            {
                                errorMemberFullNames.Add(member.FullName);
                            }
                        }
                        #endregion
                    }
                    else if (memberBase is MdConcMember)
                    {
                        #region コンクリート部材の場合
                        MdConcMember member = (MdConcMember)memberBase;
                        // There is no mesh-count test here; a concrete member with no meshes
                        // leaves cNames empty and adds nothing, without an error entry.
                        if (member.BaseFigure != null)
                        {
                            try
                            {
                                // [00]-1【種類判定】
                                List<string> cNames = new List<string>();
                                // Collect the distinct MeshType values in order of first
                                // appearance. Each distinct type becomes its own InMember with its
                                // own key, so one concrete member can be reported under several
                                // keys.
                                for (int i = 0; i < member.BaseFigure.Meshes.Count; i++)
                                {
                                    // Linear search over the types found so far. For meshes typed
                                    // A, B, A, C in that order, cNames ends as A, B, C and three
                                    // keys are made.
                                    bool isNew = true;
                                    for (int j = 0; j < cNames.Count; j++)
                                    {
                                        string mType = member.BaseFigure.Meshes[i].MeshType;
                                        if (mType == cNames[j])
                                        {
                                            isNew = false;
                                            break;
                                        }
                                    }
                                    if (isNew)
                                    {
                                        cNames.Add(member.BaseFigure.Meshes[i].MeshType);
                                    }
                                }

                                for (int i = 0; i < cNames.Count; i++)
                                {
                                    // [00]-2【グループ用キーの設定】
                                    string memberKey = string.Concat("M", ++memberKeyCount);

                                    // [00]-3【メッシュ生成】
                                    McMesh3D[][] meshesArray = this.CreateMeshesOfConcMember(member, cNames[i]);

                                    // [01]-1【グループ部材オブジェクト取得】
                                    InMember pcMember = null;
                                    // Each type gets a new InMember, so its mesh IDs always start
                                    // from 1 rather than continuing from another type.
                                    int startMeshID = 1;
                                    List<MdMemberBase> sameMembers = null;
                                    string sectionName = this.GetMemberTypeName(member);
                                    // The mesh type itself is passed as the third constructor
                                    // argument, where joint members pass their group name.
                                    pcMember = new InMember(memberKey, sectionName, cNames[i]);
                                    sameMembers = new List<MdMemberBase>();
                                    dicMembers.Add(memberKey, sameMembers);
                                    sameMembers.Add(member);
                                    // [01]-2【干渉チェックメッシュ化】
                                    InMesh[][] pcMeshesArray = this.CreateInterferenceMeshes(member, cNames[i], meshesArray, startMeshID);
                                    foreach (InMesh[] meshes in pcMeshesArray)
                                    {
                                        pcMember.Meshes.AddRange(meshes);
                                    }

                                    // [02]【干渉チェック部材リスト取得】
                                    List<InMemberBase> interMemberList = this.GetInterferenceMemberList(pcModel, member);
                                    // Each pass creates a fresh InMember, so the Contains check
                                    // never finds it already listed.
                                    if (!interMemberList.Contains(pcMember))
                                    {
                                        interMemberList.Add(pcMember);
                                    }
                                }
                            }
                            catch
                            {
                                errorMemberFullNames.Add(member.FullName);
                            }
                        }
                        #endregion
                    }
                    else if (memberBase is MdFreeMember) 
                    {
                        #region 自由部材の場合
                        MdFreeMember member = (MdFreeMember)memberBase;
                        // A free member needs only a base figure; an empty one still gets a key
                        // and an InFreeMember.
                        if (member.BaseFigure != null)
                        {
                            try
                            {
                                // [00]-2【グループ用キーの設定】
                                string memberKey = string.Concat("M", ++memberKeyCount);

                                // [00]-3【メッシュ生成】
                                McMesh3D[][] meshesArray = this.CreateMeshesOfFreeMember(member);

                                // [01]-1【グループ部材オブジェクト取得】
                                InFreeMember pcMember = null;
                                int startMeshID = 1;
                                List<MdMemberBase> sameMembers = null;
                                string sectionName = this.GetMemberTypeName(member);
                                // Free members get an InFreeMember with an empty third argument,
                                // unlike joint and concrete members.
                                pcMember = new InFreeMember(memberKey, sectionName, "");
                                sameMembers = new List<MdMemberBase>();
                                dicMembers.Add(memberKey, sameMembers);
                                sameMembers.Add(member);
                                // [01]-2【干渉チェックメッシュ化】
                                InMesh[][] pcMeshesArray = this.CreateInterferenceMeshes(member, "", meshesArray, startMeshID);
                                foreach (InMesh[] meshes in pcMeshesArray)
                                {
                                    pcMember.Meshes.AddRange(meshes);
                                }

                                // [02]【干渉チェック部材リスト取得】
                                List<InMemberBase> interMemberList = this.GetInterferenceMemberList(pcModel, member);
                                if (!interMemberList.Contains(pcMember))
                                {
                                    interMemberList.Add(pcMember);
                                }
                            }
                            catch
                            {
                                errorMemberFullNames.Add(member.FullName);
                            }
                        }
                        #endregion
                    }
                    else if (memberBase is MdBarMember)
                    {
                        #region 鉄筋ケーブルの場合
                        MdBarMember member = (MdBarMember)memberBase;
                        // Only these two edge figures are swapped: the member's ending figure is
                        // passed as the start and its beginning figure as the end, into
                        // addWireBase2(..., endFigure, startFigure). Keep the pairing as it is, or
                        // the bar's end shapes will be built on the wrong ends.
                        MdBarBaseFigure baseFigure = member.BaseFigure;
                        MdBarEdgeType startFigure = member.EndingFigure;
                        MdBarEdgeType endFigure = member.BeginningFigure;

                        // A bar needs at least one base point and one element; otherwise it is
                        // skipped without a key or an error entry.
                        if (baseFigure != null &&
                            !baseFigure.BasePoints.Count.Equals(0) &&
                            !baseFigure.Elements.Count.Equals(0))
                        {
                            try
                            {
                                // [00]-1【グループ用キーの設定】
                                string memberKey = string.Concat("M", ++memberKeyCount);
                                // The key and its member list are registered before the wire
                                // figure is built, so a bar that then fails keeps its key in
                                // dicMembers with no entry in the model.
                                List<MdMemberBase> sameMembers = new List<MdMemberBase>();
                                sameMembers.Add(member);
                                dicMembers.Add(memberKey, sameMembers);

                                // [00]-2【ベース図形の生成】
                                M3VenusOutputControl venusControl = new M3VenusOutputControl();
                                // Both wire branches build their figure with DXF colour index 0
                                // converted by DXFCommon.
                                Color lineColor = DXFCommon.ConvertColor(0);
                                VnInWireMember vnMember = new VnInWireMember(memberKey, member.FullName, lineColor);
                                // The member's properties are copied onto the Venus wire member
                                // before its base figure is added.
                                venusControl.AddProperties(vnMember, member.Properties.ToArray());
                                venusControl.addWireBase2(0, vnMember, baseFigure, endFigure, startFigure);

                                // [01]【干渉チェック部材オブジェクト取得】
                                InWireMember interMember = this.CreateInterferenceBarMember(member, vnMember, memberKey);

                                // [02]【干渉チェック部材リスト取得】
                                List<InMemberBase> interMemberList = this.GetInterferenceMemberList(pcModel, member);
                                // Each bar gets its own InWireMember, so no duplicate check is
                                // needed before adding it.
                                interMemberList.Add(interMember);
                            }
                            catch
                            {
                                errorMemberFullNames.Add(member.FullName);
                            }
                        }
                        #endregion
                    }
                    else if (memberBase is MdPcMember)
                    {
                        #region PC鋼棒ケーブルの場合
                        MdPcMember member = (MdPcMember)memberBase;
                        MdBarBaseFigure baseFigure = member.BaseFigure;
                        // PC cables have no edge shapes, so both ends get a free-type edge with
                        // all dimensions zero.
                        MdBarEdgeType startFigure = new MdBarEdgeType(freeString, 0, 0, 0, 0, 0);
                        // Both free-type edges are made with zero dimensions, so passing them as
                        // endFigure then startFigure below gives the same ends either way.
                        MdBarEdgeType endFigure = new MdBarEdgeType(freeString, 0, 0, 0, 0, 0);

                        if (baseFigure != null &&
                            !baseFigure.BasePoints.Count.Equals(0) &&
                            !baseFigure.Elements.Count.Equals(0))
                        {
                            try
                            {
                                // [00]-1【グループ用キーの設定】
                                string memberKey = string.Concat("M", ++memberKeyCount);
                                List<MdMemberBase> sameMembers = new List<MdMemberBase>();
                                sameMembers.Add(member);
                                dicMembers.Add(memberKey, sameMembers);

                                // [00]-2【ベース図形の生成】
                                M3VenusOutputControl venusControl = new M3VenusOutputControl();
                                Color lineColor = DXFCommon.ConvertColor(0);
                                // PC cables use VnWireMember and addWireBase, while bars use
                                // VnInWireMember and addWireBase2; the conversion methods below
                                // expect these matching types.
                                VnWireMember vnMember = new VnWireMember(memberKey, member.FullName, lineColor);
                                venusControl.AddProperties(vnMember, member.Properties.ToArray());
                                venusControl.addWireBase(0, vnMember, baseFigure, endFigure, startFigure);

                                // [01]【干渉チェック部材オブジェクト取得】
                                InWireMember interMember = this.CreateInterferencePcMember(member, vnMember, memberKey);

                                // [02]【干渉チェック部材リスト取得】
                                List<InMemberBase> interMemberList = this.GetInterferenceMemberList(pcModel, member);
                                interMemberList.Add(interMember);
                            }
                            catch
                            {
                                errorMemberFullNames.Add(member.FullName);
                            }
                        }
                        #endregion
                    }
                }
                // Runs for every member, including skipped and failed ones. With 40 members the
                // total is 50, and the count stands at 40 when the loop ends.
                SetProcessProgress("", "", ++workProgressCount, allWorkCount, ProcessProgressType.Change);
            }

            // [03]【干渉チェックファイルの生成】
            string interCheckMessage = string.Empty;
            // Stays empty until a work folder is created, and the finally block tests it before
            // deleting anything.
            string jobWorkPath = string.Empty;
            #endregion

            // Created outside the try, so results added before an exception stay in it and are
            // returned alongside the error message lines.
            M3InterferenceResultData resultData = new M3InterferenceResultData();

            #region 干渉チェック実行
            try
            {
                // 計算用フォルダのパスを取得（固定ファイル名で出力）
                string jobDirPath = Path.GetDirectoryName(inputData.VenusOutputData.OutputFilePathName);
                jobWorkPath = this.CreateInterferenceFolder(jobDirPath);
                // 干渉チェックファイルを生成する。
                string interPath = Path.Combine(jobWorkPath, interFileName);
                // Any failure while writing the XML skips the check and goes to the catch below,
                // whose message becomes the reported error.
                this.SaveInterferenceFile(pcModel, interPath);

                // 干渉チェック結果ファイルのパス
                string interResultPath = Path.Combine(jobWorkPath, interResultFileName);

                // 干渉チェックを実行する。
                interCheckMessage = this.ExecuteInterferenceCheck(interPath, interResultPath);

                // 干渉チェック結果データを取得する。
                if (interCheckMessage.Equals(string.Empty))
                {
                    // 干渉チェック結果ダイアログデータ生成
                    InRtModel resultModel = this.LoadInterferenceResultFile(interResultPath);
                    // Null means the result file was missing, unreadable or empty, so no results
                    // are produced and no error message is added.
                    if (resultModel != null)
                    {
                        // 干渉チェック結果データ生成
                        foreach (InRtInterference inter in resultModel.Interferences)
                        {
                            // Records whose keys are not both known are dropped without notice.
                            if (dicMembers.ContainsKey(inter.SelfKey) &&
                                dicMembers.ContainsKey(inter.TargetKey))
                            {
                                List<MdMemberBase> members1 = dicMembers[inter.SelfKey];
                                List<MdMemberBase> members2 = dicMembers[inter.TargetKey];

                                // Only the first member of a key's list is used for type and name.
                                // For a joined group this is the first joint member seen, and
                                // every member of that group shares the same ConnectFullName, so
                                // any of them would give the same reported name.
                                MdMemberBase member1 = members1[0];
                                MdMemberBase member2 = members2[0];

                                // Type names come from GetMemberTypeName, the same call used for
                                // the section names sent to the checker.
                                string member1Type = GetMemberTypeName(member1);
                                string member2Type = GetMemberTypeName(member2);

                                string member1Name = member1.FullName;
                                string member2Name = member2.FullName;
                                // A joint member that belongs to a joined group is reported under
                                // its ConnectFullName rather than its own full name.
                                if (member1 is MdMember)
                                {
                                    MdMember temp = (MdMember)member1;
                                    if (!string.IsNullOrEmpty(temp.ConnectFullName))
                                    {
                                        member1Name = temp.ConnectFullName;
                                    }
                                }

                                if (member2 is MdMember)
                                {
                                    MdMember temp = (MdMember)member2;
                                    if (!string.IsNullOrEmpty(temp.ConnectFullName))
                                    {
                                        member2Name = temp.ConnectFullName;
                                    }
                                }

                                // Only the near flag and the length are kept; the vector fields
                                // read from the CSV are not passed on.
                                M3InterferenceResult interResult = new M3InterferenceResult(
                                    member1Type, member1Name,
                                    member2Type, member2Name,
                                    inter.IsNear, inter.Length);
                                // If this pair of groups has no result list, interResults is null
                                // and Add throws. The outer catch then replaces every result with
                                // that exception's message.
                                List<M3InterferenceResult> interResults = GetInterferenceResultList(resultData, member1, member2);
                                interResults.Add(interResult);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // 干渉チェックエラーメッセージ                
                interCheckMessage = ex.Message;
            }
            finally
            {
                // Removes the whole work folder, including the input and result files, unless the
                // InterDebug marker file exists next to the executable.
                if (isDelete && !jobWorkPath.Equals(string.Empty) && Directory.Exists(jobWorkPath))
                {
                    // 干渉チェックファイルを削除する
                    Directory.Delete(jobWorkPath, true);
                }
            }
            #endregion
            // Step reported after the check has run, whether it succeeded, failed or was skipped.
            SetProcessProgress("", "", ++workProgressCount, allWorkCount, ProcessProgressType.Change);

            #region 結果データ生成
            // Per-member failures are copied whether or not the check itself succeeded.
            foreach (string memberName in errorMemberFullNames)
            {
                resultData.ErrorMemberFullNames.Add(memberName);
            }

            // 干渉チェックに失敗した場合、エラーメッセージを表示
            if (!interCheckMessage.Equals(string.Empty))
            {
                // Each line of the checker's or exception's message becomes a separate error
                // entry.
                StringReader sr = new StringReader(interCheckMessage);
                // For a message "line one\nline two\n", ReadLine gives "line one", then "line
                // two", then null, so two entries are added; a blank line in the middle becomes an
                // empty entry.
                while (true)
                {
                    string checkMassage = sr.ReadLine();
                    if (checkMassage == null)
                    {
                        break;
                    }
                    resultData.InterferenceCheckErrorMessages.Add(checkMassage);
                }
            }
            #endregion

            // With 40 members and a total of 50, this reports 42, the loop then reports 43 to 49,
            // and End follows.
            SetProcessProgress("", "", ++workProgressCount, allWorkCount, ProcessProgressType.Change);
            for (int i = workProgressCount + 1; i < allWorkCount; i++)
            {
                SetProcessProgress("", "", i, allWorkCount, ProcessProgressType.Change);
            }
            SetProcessProgress("", "", 0, allWorkCount, ProcessProgressType.End);
            return resultData;
        }

        /// <summary>
        /// Returns the path of the folder it has just created, or an empty string when every
        /// candidate name is taken.
        /// </summary>
        internal string CreateInterferenceFolder(string jobDirPath)
        {
            string jobWorkPath = string.Empty;
            // Takes the first free InWork1..InWork9999 folder under jobDirPath. If all of them
            // exist, the result is empty. Path.Combine with an empty path then puts the check
            // files in the current directory, and the finally block in Execute skips deletion.
            for (int i = 1; i < 10000; i++)
            {
                // For example, if InterWork1 and InterWork2 already exist, InterWork3 is created
                // and returned.
                string folderName = string.Concat("InterWork", i);
                jobWorkPath = Path.Combine(jobDirPath, folderName);
                if (!Directory.Exists(jobWorkPath))
                {
                    // An exception from CreateDirectory is not caught here and reaches the catch
                    // in Execute.
                    Directory.CreateDirectory(jobWorkPath);
                    break;
                }
                // 9999個以上フォルダが存在していたらパス初期化
                if (i.Equals(9999))
                {
                    jobWorkPath = string.Empty;
                }
            }
            return jobWorkPath;
        }

        /// <summary>
        /// Anything the checker writes to standard error is treated as failure. An empty string
        /// means success, even if the exit code is non-zero. Standard output is drained
        /// asynchronously and discarded, so neither pipe can fill up and block the child process.
        /// </summary>
        internal string ExecuteInterferenceCheck(string interFilePath, string interResultFilePath)
        {
            // Runs MeshHit.exe from the application folder on the input and result paths and
            // returns its standard-error text as the outcome.
            Process proc = new Process();
            ProcessStartInfo procStartInfo = new ProcessStartInfo();
            procStartInfo.CreateNoWindow = true;
            procStartInfo.UseShellExecute = false;
            procStartInfo.RedirectStandardOutput = true;
            procStartInfo.RedirectStandardError = true;
            // The child runs inside the work folder, so relative paths it uses resolve there.
            procStartInfo.WorkingDirectory = Path.GetDirectoryName(interFilePath);
            procStartInfo.FileName = Path.Combine(Application.StartupPath, "MeshHit.exe");
            // Both paths are wrapped in double quotes, so folder names with spaces reach the
            // checker as single arguments.
            procStartInfo.Arguments = string.Concat("\"", interFilePath, "\"",
                                        " \"", interResultFilePath, "\" ");

            proc.StartInfo = procStartInfo;

            // The handler must be attached before BeginOutputReadLine so that every output line is
            // consumed.
            proc.OutputDataReceived += new DataReceivedEventHandler(OnProcessOutputDataReceived);
            string errorMessage = string.Empty;
            try
            {
                // If the executable cannot be started, the exception message is returned as the
                // error text instead of being thrown.
                proc.Start();
                proc.BeginOutputReadLine();
                StreamReader streamError = proc.StandardError;
                // Reading stderr to the end before WaitForExit avoids a deadlock when the child
                // writes more than the pipe buffer holds.
                errorMessage = streamError.ReadToEnd();
                proc.WaitForExit();
            }
            catch (System.Exception ex)
            {
                errorMessage = ex.Message;
            }
            // Guarantees a non-null return, so callers can compare against string.Empty without a
            // null check.
            if (errorMessage == null)
            {
                errorMessage = string.Empty;
            }
            return errorMessage;
        }

        /// <summary>
        /// Receives each line of the checker's standard output; the empty body drops them.
        /// </summary>
        private void OnProcessOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Turns the enabled checks into a flag set plus their limit values. For example, covering
        /// depth and bar-main enabled give ConcAndBar | BarAndMain, with ConcBar, DeckBar and
        /// BarMain set and the other values left at InPcCheckValue's defaults.
        /// </summary>
        internal InPcInputSetting GetInterferenceInputSetting(M3PcInterferenceData interData)
        {
            // Starts from Empty, so with no check enabled the setting carries no flags.
            InterferencePcCheckTypes checkTypes = InterferencePcCheckTypes.Empty;
            if (interData.IsCheckCoveringDepth)
            {
                checkTypes = checkTypes | InterferencePcCheckTypes.ConcAndBar;
            }
            if (interData.IsCheckPCSteelHit)
            {
                checkTypes = checkTypes | InterferencePcCheckTypes.BarAndPc;
            }

            if (interData.IsCheckBarMain)
            {
                checkTypes = checkTypes | InterferencePcCheckTypes.BarAndMain;
            }
            if (interData.IsCheckBarFree)
            {
                checkTypes = checkTypes | InterferencePcCheckTypes.BarAndFree;
            }

            InPcCheckValue pcCheckValue = new InPcCheckValue();
            // The deck cover depth is also gated by IsCheckCoveringDepth. There is no separate
            // flag for it.
            if (interData.IsCheckCoveringDepth)
            {
                pcCheckValue.ConcBar = interData.CoveringDepth;
            }
            if (interData.IsCheckCoveringDepth)
            {
                pcCheckValue.DeckBar = interData.DeckCoveringDepth;
            }
            if (interData.IsCheckPCSteelHit)
            {
                pcCheckValue.BarPc = interData.PCSteelLimit;
            }

            if (interData.IsCheckBarMain)
            {
                pcCheckValue.BarMain = interData.RBarMain;
            }

            if (interData.IsCheckBarFree)
            {
                pcCheckValue.BarFree = interData.RBarFree;
            }

            // The flags and the values travel together, so a value set here always has its
            // matching flag set as well.
            InPcInputSetting pcSet = new InPcInputSetting(checkTypes, pcCheckValue);
            return pcSet;
        }

        /// <summary>
        /// Builds the bar-to-bar pair list. For iBarType1 [0, 2, -1], iBarType2 [1, 2, 3] and
        /// rBarLimit [10, 20, 30], only index 0 passes, giving one entry from htBar[0] and htBar[1]
        /// with limit 10.
        /// </summary>
        internal InBarInputSetting GetBarInterferenceInputSetting(M3PcInterferenceData interData)
        {
            InBarInputSetting pcSet = new InBarInputSetting();

            List<string> checkBarTypes = new List<string>();
            List<double> checkBarValues = new List<double>();
            int i;
            // The loop length comes from iBarType1 alone; extra entries in the other two lists are
            // ignored.
            int maxCounter = interData.iBarType1.Count;
            // Pairs are read by index from iBarType1, iBarType2 and rBarLimit, so the three lists
            // must be at least as long as iBarType1. A pair is skipped when either side is -1 (not
            // entered) or when both sides are the same type.
            for (i = 0; i < maxCounter; i++)
            {
                // -1 は、入力で未入力を意味しているので除く。
                if (interData.iBarType1[i] >= 0 && interData.iBarType2[i] >= 0 &&
                    interData.iBarType1[i] != interData.iBarType2[i])
                {
                    // Written as "type1,type2" using htBar names. Element i of BarType matches
                    // element i of BarCheck.
                    checkBarTypes.Add(interData.htBar[interData.iBarType1[i]] + "," + interData.htBar[interData.iBarType2[i]]);
                    checkBarValues.Add(interData.rBarLimit[i]);
                }
            }
            // 鉄筋-バー部材の組み合わせを確認する
            pcSet.BarCheck = checkBarValues;
            // An empty pair list is still assigned, so BarType and BarCheck are never left unset.
            pcSet.BarType = checkBarTypes;

            return pcSet;
        }

        /// <summary>
        /// Builds the PC-to-PC pair list from iPcType1, iPcType2, htPc and rPcLimit in the same way
        /// as the bar pairs.
        /// </summary>
        internal InPcPcInputSetting GetPcInterferenceInputSetting(M3PcInterferenceData interData)
        {
            InPcPcInputSetting pcSet = new InPcPcInputSetting();

            List<string> checkPcTypes = new List<string>();
            List<double> checkPcValues = new List<double>();
            int i;
            int maxCounter = interData.iPcType1.Count;
            // Same rules as the bar pairs: iPcType2 and rPcLimit must be as long as iPcType1,
            // unentered (-1) and same-type pairs are dropped, and PcType and PcCheck stay
            // index-aligned.
            for (i = 0; i < maxCounter; i++)
            {
                // -1 は、入力で未入力を意味しているので除く。
                if (interData.iPcType1[i] >= 0 && interData.iPcType2[i] >= 0 &&
                    interData.iPcType1[i] != interData.iPcType2[i])
                {
                    // Each pair is written as the two htPc names joined by a comma, and its limit
                    // goes in at the same index of PcCheck.
                    checkPcTypes.Add(interData.htPc[interData.iPcType1[i]] + "," + interData.htPc[interData.iPcType2[i]]);
                    checkPcValues.Add(interData.rPcLimit[i]);
                }
            }

            // PC-PC部材の組み合わせを確認する
            pcSet.PcCheck = checkPcValues;
            // An empty pair list is still assigned when no row passes.
            pcSet.PcType = checkPcTypes;

            return pcSet;
        }

        /// <summary>
        /// Converts joint-member meshes row by row into checker meshes, numbering them from
        /// startMeshID; null input gives null.
        /// </summary>
        internal InMesh[][] CreateInterferenceMeshes(McMesh3D[][] meshesArray, int startMeshID)
        {
            if (meshesArray == null)
            {
                return null;
            }
            List<InMesh[]> pcMeshesArray = new List<InMesh[]>();

            // One below the start, so the first pre-increment yields startMeshID. IDs run on
            // across rows: from 13, two meshes in row 0 and three in row 1 get 13, 14 and 15, 16,
            // 17.
            int meshID = startMeshID - 1;
            for (int i = 0; i < meshesArray.GetLength(0); i++)
            {
                FaceType faceType = FaceType.Front;
                // Row index decides the face type: row 0 is concrete, row 1 is rebar, row 2 is PC,
                // and any later row falls back to concrete. Keep CreateMeshesOfMember's row order
                // in step with this.
                if (i.Equals(1))
                {
                    faceType = FaceType.Back;
                }
                else if (i.Equals(2))
                {
                    faceType = FaceType.Side;
                }

                McMesh3D[] meshes = meshesArray[i];
                List<InMesh> pcMeshes = new List<InMesh>();
                foreach (McMesh3D mesh in meshes)
                {
                    InMesh pcMesh = new InMesh(++meshID, faceType);

                    // Line IDs restart at 1 for each mesh, while mesh IDs keep rising across the
                    // whole call.
                    int lineID = 0;
                    foreach (McLine3D line in mesh.Lines)
                    {
                        bool isPolyline = false;
                        // A line is flagged as polyline only when all FaceMemberOutwardLine_OnlyFace bits are set. Only
                        // the start point of each line is written, so a mesh is sent as its
                        // ordered chain of vertices.
                        if (((byte)(line.LineType & McLineTypes.FaceMemberOutwardLine_OnlyFace) == (byte)(McLineTypes.FaceMemberOutwardLine_OnlyFace)))
                        {
                            isPolyline = true;
                        }
                        // Each line's end point is not written; it is expected to be the next
                        // line's start point.
                        McPoint3D p = line.StartPoint;
                        InMeshLine pcLine = new InMeshLine(
                            ++lineID, isPolyline, p.X, p.Y, p.Z);
                        pcMesh.Lines.Add(pcLine);
                    }
                    pcMeshes.Add(pcMesh);
                }
                pcMeshesArray.Add(pcMeshes.ToArray());
            }
            return pcMeshesArray.ToArray();
        }

        /// <summary>
        /// Same numbering as the joint overload, but the face type of each row depends on whether
        /// the matching concrete mesh is a "接続面".
        /// </summary>
        internal InMesh[][] CreateInterferenceMeshes(
            MdConcMember member, string cName, McMesh3D[][] meshesArray, int startMeshID)
        {
            if (meshesArray == null)
            {
                return null;
            }
            // There is one slot per concrete mesh, but a slot is filled only for meshes whose type
            // matches cName, or for all meshes when cName is empty. Slot i is then read per row of
            // meshesArray. This assumes row i of meshesArray lines up with the i-th filled slot;
            // unfilled slots stay 0, which means concrete.
            int[] m2cArray = new int[member.BaseFigure.Meshes.Count];
            // Next free slot in m2cArray; it advances only when a mesh passes the type filter.
            int index = 0;
            foreach (MdConcMesh m in member.BaseFigure.Meshes)
            {
                // With meshes typed "接続面", X, "接続面" and cName "接続面", the slots become 1, 1, 0;
                // with cName X they become 0, 0, 0.
                if (cName == "")
                {
                    if (m.MeshType == "接続面")
                    {
                        m2cArray[index++] = 1;
                    }
                    else
                    {
                        m2cArray[index++] = 0;
                    }
                }
                else if (m.MeshType == cName)
                {
                    if (m.MeshType == "接続面")
                    {
                        m2cArray[index++] = 1;
                    }
                    else
                    {
                        m2cArray[index++] = 0;
                    }
                }
            }
            index = 0;

            List<InMesh[]> pcMeshesArray = new List<InMesh[]>();

            int meshID = startMeshID - 1;
            // meshesArray must not have more rows than the concrete member has meshes, or reading
            // m2cArray throws and Execute records the member as failed.
            for (int i = 0; i < meshesArray.GetLength(0); i++)
            {
                FaceType faceType = FaceType.Front;
                // A value of 1 marks a "接続面" mesh, which is sent as a Joint face rather than
                // Front (concrete).
                if (m2cArray[i] == 1)
                {
                    faceType = FaceType.Joint;
                }

                McMesh3D[] meshes = meshesArray[i];
                List<InMesh> pcMeshes = new List<InMesh>();
                foreach (McMesh3D mesh in meshes)
                {
                    InMesh pcMesh = new InMesh(++meshID, faceType);

                    int lineID = 0;
                    foreach (McLine3D line in mesh.Lines)
                    {
                        bool isPolyline = false;
                        if (((byte)(line.LineType & McLineTypes.FaceMemberOutwardLine_OnlyFace) == (byte)(McLineTypes.FaceMemberOutwardLine_OnlyFace)))
                        {
                            isPolyline = true;
                        }
                        McPoint3D p = line.StartPoint;
                        InMeshLine pcLine = new InMeshLine(
                            ++lineID, isPolyline, p.X, p.Y, p.Z);
                        pcMesh.Lines.Add(pcLine);
                    }
                    pcMeshes.Add(pcMesh);
                }
                pcMeshesArray.Add(pcMeshes.ToArray());
            }
            return pcMeshesArray.ToArray();
        }

        /// <summary>
        /// The member and cName are not read; every mesh becomes a Front face numbered from
        /// startMeshID as in the other overloads.
        /// </summary>
        internal InMesh[][] CreateInterferenceMeshes(
            MdFreeMember member, string cName, McMesh3D[][] meshesArray, int startMeshID)
        {
            if (meshesArray == null)
            {
                return null;
            }

            List<InMesh[]> pcMeshesArray = new List<InMesh[]>();

            int meshID = startMeshID - 1;
            for (int i = 0; i < meshesArray.GetLength(0); i++)
            {
                FaceType faceType = FaceType.Front;

                McMesh3D[] meshes = meshesArray[i];
                List<InMesh> pcMeshes = new List<InMesh>();
                foreach (McMesh3D mesh in meshes)
                {
                    InMesh pcMesh = new InMesh(++meshID, faceType);

                    int lineID = 0;
                    foreach (McLine3D line in mesh.Lines)
                    {
                        bool isPolyline = false;
                        if (((byte)(line.LineType & McLineTypes.FaceMemberOutwardLine_OnlyFace) == (byte)(McLineTypes.FaceMemberOutwardLine_OnlyFace)))
                        {
                            isPolyline = true;
                        }
                        McPoint3D p = line.StartPoint;
                        InMeshLine pcLine = new InMeshLine(
                            ++lineID, isPolyline, p.X, p.Y, p.Z);
                        pcMesh.Lines.Add(pcLine);
                    }
                    pcMeshes.Add(pcMesh);
                }
                pcMeshesArray.Add(pcMeshes.ToArray());
            }
            return pcMeshesArray.ToArray();
        }

        /// <summary>
        /// Serializes the whole model as indented XML to filePathName, replacing any existing file,
        /// because FileMode.Create truncates it.
        /// </summary>
        internal void SaveInterferenceFile(InPcModel data, string filePathName)
        {
            XmlTextWriter writer = null;
            try
            {
                // The stream is handed to the writer, and closing the writer in finally closes
                // this stream too.
                FileStream wfs = new FileStream(filePathName, FileMode.Create);
                // Code page 932 is used here and for reading the result CSV, so both files share
                // one encoding with the checker.
                writer = new XmlTextWriter(wfs, Encoding.GetEncoding(932));
                writer.Formatting = Formatting.Indented;
                XmlSerializerNamespaces xns = new XmlSerializerNamespaces();
                // An empty prefix and namespace stop the serializer from writing the xsi/xsd
                // declarations on the root.
                xns.Add(string.Empty, string.Empty);    // 名前空間は定義しない。
                // The serializer works from the public shape of InPcModel, so renaming its members
                // changes the XML the checker reads.
                XmlSerializer serializer = new XmlSerializer(typeof(InPcModel));
                serializer.Serialize(writer, data, xns);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the writer only when it exists and is not already closed.
                if (writer != null && !writer.WriteState.Equals(WriteState.Closed))
                {
                    writer.Close();
                    writer = null;
                    GC.Collect();
                }
            }

        }

        /// <summary>
        /// Chooses which model list the member goes into, matching GetMemberTypeGroupName. Concrete
        /// members, and any unknown type, go to ConcMembers.
        /// </summary>
        internal List<InMemberBase> GetInterferenceMemberList(InPcModel model, MdMemberBase member)
        {
            string groupName = GetMemberTypeGroupName(member);
            List<InMemberBase> members = model.ConcMembers;
            if (groupName.Equals(barString))
            {
                members = model.BarMembers;
            }
            else if (groupName.Equals(pcString))
            {
                members = model.PcMembers;
            }
            else if (groupName.Equals(mainString))
            {
                members = model.MainMembers;
            }
            else if (groupName.Equals(freeString))
            {
                members = model.FreeMembers;
            }
            // Returns the model's own list, not a copy, so the caller's Add writes straight into
            // pcModel.
            return members;
        }


        /// <summary>
        /// Any type not listed below falls back to the concrete group. The order matters only if a
        /// type derives from more than one of these.
        /// </summary>
        private string GetMemberTypeGroupName(MdMemberBase member)
        {
            string fullName = member.FullName;
            string groupName = "";

            if (member is MdBarMember)
            {
                groupName = barString;
            }
            else if (member is MdPcMember)
            {
                groupName = pcString;
            }
            else if (member is MdMember)
            {
                // MdMember is tested after the bar and PC types, so a type deriving from MdMember
                // and from one of those would be grouped by the earlier test.
                groupName = mainString;
            }
            else if (member is MdFreeMember) 
            {
                groupName = freeString;
            }
            else
            {
                groupName = concString;
            }
            return groupName;
        }

        /// <summary>
        /// Builds the checker's wire member for a rebar from the Venus wire figure; a null bar
        /// gives null.
        /// </summary>
        internal InWireMember CreateInterferenceBarMember(MdBarMember barMember, VnInWireMember member, string memberKey)
        {
            if (barMember == null)
            {
                return null;
            }
            string sectionName = this.GetMemberTypeName(barMember);

            string groupName = sectionName;
            // The member key is used both as the key and as the third constructor argument. The
            // group name is the section type name.
            InWireMember wireMember = new InWireMember(memberKey, groupName, memberKey);
            if (member.BaseFigure != null)
            {
                VnInWireBaseFigure vnWireFig = member.BaseFigure;
                // The diameter is the one on the Venus figure built by addWireBase2, not a value
                // from the bar's properties.
                InWireBaseFigure wireFig = new InWireBaseFigure(vnWireFig.OutsideDiameter);
                foreach (VnRefPoint vnpoint in vnWireFig.BasePoints)
                {
                    // Point IDs are kept as given, so the start, middle and end IDs on the
                    // elements below still refer to the right points.
                    InPoint point = new InPoint(vnpoint.PointID, vnpoint.X, vnpoint.Y, vnpoint.Z);
                    wireFig.BasePoints.Add(point);
                }
                // Element IDs are renumbered from 1, and only for lines and arcs; other element
                // kinds are skipped and use no ID.
                int elemid = 0;
                foreach (VnInElement element in vnWireFig.Elements)
                {
                    InElement pcElement = null;

                    if (element is VnInLine)
                    {
                        VnInLine line = (VnInLine)element;
                        // Bar lines and arcs also carry a PositionID, which PC elements do not.
                        pcElement = new InLine(
                            ++elemid, line.StartPointID, line.EndPointID, line.PositionID);
                    }
                    else if (element is VnInArc)
                    {
                        VnInArc arc = (VnInArc)element;
                        pcElement = new InArc(
                            ++elemid, arc.StartPointID, arc.MidPointID, arc.EndPointID, arc.PositionID);
                    }
                    if (pcElement != null)
                    {
                        wireFig.Elements.Add(pcElement);
                    }
                }
                wireMember.BaseFigure = wireFig;
            }

            // 鉄筋アタッチ
            for (int i = 0; i < barMember.Attachs.Count; i++)
            {
                // Each attachment keeps only the target group name of the bar's attachment.
                InBarAttach attach = new InBarAttach(barMember.Attachs[i].TargetGroupName);
                wireMember.Attaches.Add(attach);
            }

            return wireMember;
        }

        /// <summary>
        /// Builds the PC cable's wire member; unlike a bar it carries no attachments and its
        /// elements have no PositionID.
        /// </summary>
        internal InWireMember CreateInterferencePcMember(MdPcMember barMember, VnWireMember member, string memberKey)
        {
            if (barMember == null)
            {
                return null;
            }
            string sectionName = this.GetMemberTypeName(barMember);

            string groupName = sectionName;
            InWireMember wireMember = new InWireMember(memberKey, groupName, memberKey);
            // Starts from the base figure's diameter; a property named "シース管外径" overrides it, and
            // when several match, the last one wins.
            double outsideDiameter = barMember.BaseFigure.OutsideDiameter;
            foreach (MdProperty property in barMember.Properties)
            {
                if (property.Name == "シース管外径")
                {
                    // A value that does not convert to a number throws, and Execute records the
                    // cable as a failed member.
                    outsideDiameter = Convert.ToDouble(property.Value);
                }
            }
            if (member.BaseFigure != null)
            {
                VnWireBaseFigure vnWireFig = member.BaseFigure;
                InWireBaseFigure wireFig = new InWireBaseFigure(outsideDiameter);
                foreach (VnRefPoint vnpoint in vnWireFig.BasePoints)
                {
                    InPoint point = new InPoint(vnpoint.PointID, vnpoint.X, vnpoint.Y, vnpoint.Z);
                    wireFig.BasePoints.Add(point);
                }
                int elemid = 0;
                foreach (VnElement element in vnWireFig.Elements)
                {
                    InElement pcElement = null;

                    if (element is VnLine)
                    {
                        VnLine line = (VnLine)element;
                        // Lines keep the Venus start and end point IDs, with the element ID
                        // renumbered.
                        pcElement = new InLine(
                            ++elemid, line.StartPointID, line.EndPointID);
                    }
                    else if (element is VnArc)
                    {
                        VnArc arc = (VnArc)element;
                        pcElement = new InArc(
                            ++elemid, arc.StartPointID, arc.MidPointID, arc.EndPointID);
                    }
                    if (pcElement != null)
                    {
                        wireFig.Elements.Add(pcElement);
                    }
                }
                wireMember.BaseFigure = wireFig;
            }

            return wireMember;
        }

        /// <summary>
        /// Reads every CSV line as a record, with no header skipped. A line with fewer than 11
        /// comma fields throws IndexOutOfRange, and that escapes to Execute's catch. A read failure
        /// or an empty file gives null rather than an empty model. Unparsable numbers become 0.
        /// </summary>
        internal InRtModel LoadInterferenceResultFile(string filePathName)
        {

            // CSV読み込み
            StreamReader sr = null;
            // Lines read so far; a failure part way clears them, so a partial file is treated as
            // empty.
            List<string> firstInfos = new List<string>();
            try
            {
                FileStream fs = new FileStream(filePathName, FileMode.Open);
                sr = new StreamReader(fs, Encoding.GetEncoding(932));
                // Reads until no more characters are available, keeping blank lines; a blank line
                // later fails the field count.
                while (sr.Peek() >= 0)
                {
                    firstInfos.Add(sr.ReadLine());
                }
            }
            catch
            {
                firstInfos.Clear();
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

            InRtModel resultModel = null;
            if (!firstInfos.Count.Equals(0))
            {
                resultModel = new InRtModel();
                // 読み込みデータ構造体生成
                foreach (string firstInfo in firstInfos)
                {
                    // Splits on every comma with no quote handling, and fields beyond the eleventh
                    // are ignored.
                    string[] infos = firstInfo.Split(',');
                    // Starts at -1 so that the first pre-increment reads field 0. Fields in order
                    // are type, self key, self member, self name, target key, target member,
                    // target name, length and the three vector parts.
                    int index = -1;
                    string interType = infos[++index].Trim();
                    string selfKey = infos[++index].Trim();
                    string selfMember = infos[++index].Trim();
                    string selfName = infos[++index].Trim();
                    string targetKey = infos[++index].Trim();
                    string targetMember = infos[++index].Trim();
                    string targetName = infos[++index].Trim();
                    string length = infos[++index].Trim();
                    string vecX = infos[++index].Trim();
                    string vecY = infos[++index].Trim();
                    string vecZ = infos[++index].Trim();
                    // An empty X means the record has no vector, so all three components are
                    // passed on as null.
                    if (vecX == "")
                    {
                        vecX = null;
                        vecY = null;
                        vecZ = null;
                    }

                    bool isNear = false;
                    // Only the type "近接" counts as near; any other type is reported as a hit.
                    if (interType.Equals("近接"))
                    {
                        isNear = true;
                    }

                    int selfMid = 0;
                    // TryParse leaves 0 when parsing fails. For "近接,M3,5,a,M7,2,b,1.5,,," the
                    // record is near, with members 5 and 2, length 1.5 and null vectors.
                    int.TryParse(selfMember, out selfMid);
                    int tgMid = 0;
                    int.TryParse(targetMember, out tgMid);
                    double len = 0;
                    double.TryParse(length, out len);

                    // Only the keys, member numbers, near flag, length and vector strings are
                    // kept; the self and target names are read but not stored.
                    InRtInterference interference = new InRtInterference(
                        selfKey, selfMid, targetKey, tgMid, isNear, len,
                        vecX, vecY, vecZ);
                    resultModel.Interferences.Add(interference);
                }
            }

            // Null when nothing was read; otherwise one record per line, in file order.
            return resultModel;
        }

        /// <summary>
        /// The group order matters: it is self group then target group, as the checker reports
        /// them. A pair that matches none of the listed combinations (for example bar then
        /// concrete) gives null, and the caller's Add on that null is caught as a general failure
        /// of the whole result read.
        /// </summary>
        private List<M3InterferenceResult> GetInterferenceResultList(M3InterferenceResultData resultData, MdMemberBase member1, MdMemberBase member2)
        {
            string memberGroup1 = GetMemberTypeGroupName(member1);
            string memberGroup2 = GetMemberTypeGroupName(member2);
            List<M3InterferenceResult> retList = null;
            // Seven combinations are recognised: concrete, PC, bar, main and free against bar, PC
            // against PC, and main against PC. For example, a self concrete key and a target bar
            // key go to ConcAndBarInterferences.
            if (memberGroup1.Equals(concString) && memberGroup2.Equals(barString))
            {
                retList = resultData.ConcAndBarInterferences;
            }
            else if (memberGroup1.Equals(pcString) && memberGroup2.Equals(barString))
            {
                retList = resultData.PcAndBarInterferences;
            }
            else if (memberGroup1.Equals(barString) && memberGroup2.Equals(barString))
            {
                retList = resultData.BarAndBarInterferences;
            }
            else if (memberGroup1.Equals(pcString) && memberGroup2.Equals(pcString))
            {
                retList = resultData.PcAndPcInterferences;
            }
            else if (memberGroup1.Equals(mainString) && memberGroup2.Equals(barString))
            {
                retList = resultData.MainAndBarInterferences;
            }
            else if (memberGroup1.Equals(mainString) && memberGroup2.Equals(pcString))
            {
                retList = resultData.MainAndPcInterferences;
            }
            else if (memberGroup1.Equals(freeString) && memberGroup2.Equals(barString))
            {
                retList = resultData.FreeAndBarInterferences;
            }
            // Returns resultData's own list, so the caller's Add changes resultData directly.
            return retList;
        }
        #endregion
    }
}
