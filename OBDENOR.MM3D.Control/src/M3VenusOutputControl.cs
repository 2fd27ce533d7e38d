/*
 * Converts the members of an M3InputData into a VnModel and writes it as indented XML with
 * XmlSerializer, moving a progress bar one step per member. Output picks a branch by runtime type
 * for each selected member: steel, concrete, free, pipe, bar, PC or block. Each branch builds
 * output meshes, a pipe figure or a wire figure, and steel, pipe, bar and PC members can also be
 * added to one of two clash-check models. After the loop only one check runs, the regular one
 * winning when both flags are set. Its results are attached to output members by key through
 * SetInterferenceResult before SaveData writes the file. Bar and PC outlines come from addWireBase
 * and its position-tagged twin addWireBase2, which share the point lookup helpers at the end of
 * the class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using System.Windows.Forms;

using OBDENOR.Common.DXF.Model;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.Common.Mathematics;
using OBDENOR.Common.MeshCreator;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MM3D.Interference.Entity;
using OBDENOR.MM3D.Venus.Entity;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// Venus出力コントロールクラス
    /// </summary>
    public class M3VenusOutputControl : M3OutputControl
    {
        /// <summary>
        /// The class declares no fields, and Output keeps all of its working data in local
        /// variables, so nothing carries over from one call to the next.
        /// </summary>
        public M3VenusOutputControl()
        {

        }

        /// <summary>
        /// No checks are done, so the result is always two empty strings, the same shape as Output
        /// returns on success.
        /// </summary>
        public override string[] CheckError(M3InputData inputData)
        {
            //戻り値を作成
            string[] returns = new string[2];
            // Index 0 is the summary slot and index 1 the detail slot, the same layout Output
            // fills when members fail or the clash check fails.
            returns[0] =  string.Empty;
            returns[1] =  string.Empty;

            return returns;
        }
        /// <summary>
        /// モデルデータを出力する
        /// </summary>
        public override string[] Output(M3InputData inputData)
        {
            // processCount goes up once for every member, selected or not, and then twice around
            // SaveData. It must not pass processMaxValue, which the seven spare steps prevent.
            int processCount = 0;
            // The progress maximum is one step per member plus seven spare steps. Two are used
            // around saving, and the loop at the end fills the rest.
            int processMaxValue = inputData.Members.Count + 7;
            // Both hole modes are passed to CreateMeshesOfMember for every steel member. The
            // rectangular hole mode is also read again below to decide which bolt holes are
            // written as round holes.
            M3BoltOutputType boltOutputType = inputData.VenusOutputData.BoltOutputType;
            M3RectHoleOutputType rectHoleOutputType = inputData.VenusOutputData.RectHoleOutputType;
            // The two interference data objects are used only to build input settings for their
            // checks and are not read when the matching flag is off.
            M3InterferenceData interferenceData = inputData.InterferenceData;
            M3PcInterferenceData pcInterferenceData = inputData.PcInterferenceData;
            // When both flags are set, the steel and pipe branches feed only the regular model,
            // bar and PC members still feed the PC model, and after the loop only the regular
            // check is run.
            bool isInterferenceCheck = inputData.VenusOutputData.IsInterferenceCheck;
            bool isPcInterferenceCheck = inputData.VenusOutputData.IsPcInterferenceCheck;

            //進捗を開始
            this.SetProcessProgress("", "", 0, processMaxValue, ProcessProgressType.Start);

            // デバッグフラグ
            bool isDelete = true;
            // If a file named "InterDebug" exists next to the application, the clash-check work
            // folder is kept instead of deleted.
            string rtInterDebugFilePathName = Path.Combine(Application.StartupPath, "InterDebug");
            if (File.Exists(rtInterDebugFilePathName))
                isDelete = false;


            //有効ファミリー名を取得
            M3LayerGroup layerGroup = GetActiveLayerGroup(inputData.LayerData);

            //有効レイヤー情報を取得
            M3LayerSet layerSet = GetActiveLayerSet(layerGroup);

            //モデルデータを作成
            VnModel vnModel = new VnModel();

            //基本情報を作成
            VnJobInfo vnJobInfo = new VnJobInfo(inputData.JobInfo.JobName, inputData.JobInfo.FabName, inputData.JobInfo.JobMark);
            // The job record, the route lines and the hidden property names below are copied on
            // every run. The output area selection filters only the members.
            vnModel.JobInfo = vnJobInfo;

            // ルート情報
            foreach (MdRouteLine mdRouteLine in inputData.RouteLines)
            {
                // Each route line keeps its name and the order of its points. The coordinates are
                // copied one by one into new VnPoint objects, so the output holds no reference to
                // the input points.
                VnRouteLine vnRouteLine = new VnRouteLine(mdRouteLine.LineName);
                foreach (MdRoutePoint point in mdRouteLine.RoutePoints)
                {
                    vnRouteLine.RoutePoints.Add(new VnPoint(point.X, point.Y, point.Z));
                }
                // A route line with no points is still added, as an empty named line.
                vnModel.RouteLines.Add(vnRouteLine);
            }

            // ツリー画面未表示の属性
            vnModel.NotTreePropertyNames.AddRange(inputData.NotTreePropertyNames.ToArray());

            //干渉チェックの準備
            InModel inModel = null;
            // These stay null unless the regular check is on. Every later use of inModel or
            // interferenceControl sits behind the same isInterferenceCheck test.
            M3InterferenceControl interferenceControl = null;
            // One dictionary serves both check setups. If both flags are set, the PC block below
            // replaces the one made here. The member loop uses it to merge connected parts into
            // one clash member, just as connectMemberDictionary merges output members.
            Dictionary<string, InMember> interferenceConnectDictionary = null;
            if (isInterferenceCheck)
            {
                inModel = new InModel();
                interferenceControl = new M3InterferenceControl();
                // The input settings are derived from the user's regular interference data and set
                // on the model before any member is registered.
                inModel.InputSetting = interferenceControl.GetInterferenceInputSetting(interferenceData);
                interferenceConnectDictionary = new Dictionary<string, InMember>();
            }

            //デバッグ干渉チェックの準備
            InPcModel inPcModel = null;
            M3PcInterFerenceControl pcInterferenceControl = null;
            // The PC check is prepared with three setting groups, all derived from the PC
            // interference data: general, bar and PC-to-PC.
            if (isPcInterferenceCheck)
            {
                inPcModel = new InPcModel();
                pcInterferenceControl = new M3PcInterFerenceControl();
                inPcModel.InputSetting = pcInterferenceControl.GetInterferenceInputSetting(pcInterferenceData);
                inPcModel.InputBarSetting = pcInterferenceControl.GetBarInterferenceInputSetting(pcInterferenceData);
                // inputData.PcInterferenceData is the same object already held in
                // pcInterferenceData, so all three settings come from one source.
                inPcModel.InputPcPcSetting = pcInterferenceControl.GetPcInterferenceInputSetting(inputData.PcInterferenceData);
                interferenceConnectDictionary = new Dictionary<string, InMember>();
            }

            //エラーが発生した部材
            List<string> returnErrors = new List<string>();

            //継部材の辞書
            Dictionary<string, VnMember> connectMemberDictionary = new Dictionary<string, VnMember>();

            //部材キーの番号
            int memberCount = 0;

            //部材ループ
            foreach (MdMemberBase mdMemberBase in inputData.Members)
            {
                // Members not selected for output are skipped but still move the progress bar
                // forward.
                if (inputData.OutputAreaData.OutputMemberFullNames.Contains(mdMemberBase.FullName))
                {
                    #region Member
                    //Member
                    if (mdMemberBase is MdMember)
                    {
                        // The cast cannot fail, because the type test just above matched.
                        MdMember mdMember = (MdMember)mdMemberBase;
                        // Members without a figure or meshes are skipped silently: no output and
                        // no error entry.
                        if (mdMember.BaseFigure != null && !mdMember.BaseFigure.Meshes.Count.Equals(0))
                        {
                            // Any exception in this block, including one thrown inside either
                            // clash-check branch, adds this part's FullName to returnErrors, and
                            // the loop goes on with the next member.
                            try
                            {
                                //Meshを作成
                                VnMember vnMember = null;

                                // レイヤー情報ある場合、チェックする。
                                M3Layer layer = GetMemberLayer(mdMember, layerGroup, layerSet);
                                // Members whose layer cannot be found use colour number 7.
                                int layerColorNumber = 7;
                                // A layer that cannot be found is not an error. The member is
                                // still written, only with the fallback colour number.
                                if (layer != null)
                                    layerColorNumber = layer.ColorNumber;
                                // DXFCommon.ConvertColor turns the colour number from the layer,
                                // or the fallback, into the Color stored on the output member.
                                Color color = DXFCommon.ConvertColor(layerColorNumber);

                                // The key is "M" plus a running counter shared by every member
                                // type. For example, a steel member, then a concrete member with
                                // two mesh types, then a pipe get M1, M2, M3 and M4. The same key
                                // is given to the clash-check member, and SetInterferenceResult
                                // matches results back to output members by this key, so both
                                // sides must keep using the same value.
                                string key = "M" + ++memberCount;
                                // An empty ConnectFullName marks a standalone part. Any other
                                // value names the group of connected parts, and that name, not the
                                // part's FullName, becomes the output member's name.
                                if (!mdMember.ConnectFullName.Equals(string.Empty))
                                {
                                    // ルータの継部材ある場合
                                    if (connectMemberDictionary.ContainsKey(mdMember.ConnectFullName))
                                    {
                                        // Parts that share a ConnectFullName are merged into the
                                        // first part's VnMember. They keep the first part's key,
                                        // name and layer colour.
                                        vnMember = connectMemberDictionary[mdMember.ConnectFullName];
                                    }
                                    else
                                    {
                                        // The counter has already moved on for this part, so a
                                        // later part that joins this member uses up a number that
                                        // never appears. For example, two connected parts and then
                                        // a standalone member give M1 and M3, and M2 is unused.
                                        vnMember = new VnMember(key, mdMember.ConnectFullName, color);
                                        connectMemberDictionary.Add(mdMember.ConnectFullName, vnMember);
                                    }
                                }
                                else
                                {
                                    // ルータの継部材ない場合
                                    vnMember = new VnMember(key, mdMember.FullName, color);
                                }
                                // Called again for each later connected part, so their property
                                // values are merged into the shared member instead of replacing
                                // it.
                                AddProperties(vnMember, mdMember.Properties.ToArray());

                                //メッシュを取得
                                McMesh3D[][] mcMeshes = this.CreateMeshesOfMember(mdMember, boltOutputType, rectHoleOutputType);

                                // 主材と継部材の場合、頂点インデックスが１つずれるためずらす。
                                int indexOffset = vnMember.Meshes.Count;

                                //メッシュを作成
                                foreach (McMesh3D[] meshes in mcMeshes)
                                {
                                    // Groups are flattened, so every mesh of every group becomes
                                    // one VnMesh. Numbers are 1-based and continue from the meshes
                                    // already on the member: if an earlier connected part left
                                    // three meshes, this part's meshes start at 4.
                                    foreach (McMesh3D mcMesh in meshes)
                                    {
                                        //メッシュを作成
                                        VnMesh vnMesh = new VnMesh(++indexOffset);

                                        //ポイントを作成
                                        foreach (McLine3D mcLine in mcMesh.Lines)
                                        {
                                            // Only the start of each edge is written. Because the
                                            // edges form a closed loop, the start points alone
                                            // describe the face outline.
                                            McPoint3D position = mcLine.StartPoint;
                                            vnMesh.Points.Add(new VnPoint(position.X, position.Y, position.Z));
                                        }
                                        // Meshes are appended, never replaced, so a shared
                                        // connected member collects the meshes of all its parts in
                                        // processing order.
                                        vnMember.Meshes.Add(vnMesh);
                                    }
                                }

                                //ボルト孔を作成
                                foreach (MdBoltGroup boltGroup in mdMember.BoltGroups)
                                {
                                    // Points are indexed by PointID. A repeated ID in one group
                                    // throws here, the catch marks the whole member as an error,
                                    // and nothing from it is output.
                                    Dictionary<int, MdPoint> frontPointDic = new Dictionary<int, MdPoint>();
                                    Dictionary<int, MdPoint> backPointDic = new Dictionary<int, MdPoint>();
                                    //全点を取得
                                    foreach (MdPoint mdPoint in boltGroup.FrontPoints)
                                    {
                                        // Front and back points are kept in separate dictionaries,
                                        // because each hole needs the same ID looked up on both
                                        // faces.
                                        frontPointDic.Add(mdPoint.PointID, mdPoint);
                                    }
                                    foreach (MdPoint mdPoint in boltGroup.BackPoints)
                                    {
                                        backPointDic.Add(mdPoint.PointID, mdPoint); 
                                    }
                                    // Without RectHole mode, every hole in the group is written,
                                    // straight from the group's own list.
                                    List<MdBoltHole> mdBoltHoles = boltGroup.BoltHoles;
                                    // In RectHole mode only holes whose group has exactly one entry
                                    // are kept. Groups with several entries produce no round hole
                                    // here.
                                    if (rectHoleOutputType == M3RectHoleOutputType.RectHole)
                                    {
                                        MdBoltHole[][] divideBoltHoles = this.GetDivideBoltHoles(boltGroup);
                                        // A new list replaces the reference, so filtering never
                                        // changes the group's own BoltHoles list.
                                        mdBoltHoles = new List<MdBoltHole>();
                                        foreach (MdBoltHole[] divideHole in divideBoltHoles)
                                        {
                                            // For example, if GetDivideBoltHoles returns arrays of
                                            // lengths 1, 3 and 1, only the two single holes are
                                            // written here.
                                            if (divideHole.Length.Equals(1))
                                                mdBoltHoles.Add(divideHole[0]);
                                        }
                                    }

                                    //各ボルト孔を作成
                                    foreach (MdBoltHole mdBoltHole in mdBoltHoles)
                                    {
                                        // Each hole centre must exist in both front and back
                                        // points. A missing ID throws and the member is reported
                                        // as an error.
                                        MdPoint fPoint = frontPointDic[mdBoltHole.CenterPointID];
                                        MdPoint bPoint = backPointDic[mdBoltHole.CenterPointID];
                                        // Each hole is written with its diameter and the
                                        // coordinates of the matching front and back points, front
                                        // first.
                                        VnBoltHole vnBoltHole = new VnBoltHole(mdBoltHole.Diameter, fPoint.X, fPoint.Y, fPoint.Z, bPoint.X, bPoint.Y, bPoint.Z);
                                        // Holes from every connected part go onto the shared
                                        // member, in processing order.
                                        vnMember.BoltHoles.Add(vnBoltHole);
                                    }
                                }

                                //モデルデータに作成したMeshを登録する
                                if (!vnModel.Members.Contains(vnMember))
                                    vnModel.Members.Add(vnMember);

                                //干渉チェック
                                if (isInterferenceCheck)
                                {
                                    #region 干渉チェック
                                    // The clash member mirrors the output member: it has the same
                                    // key, is merged by the same ConnectFullName, and takes this
                                    // part's type name and group name.
                                    InMember inMember = null;
                                    // A new clash member starts its mesh IDs at 1.
                                    // CreateInterferenceMeshes is given this start ID for the
                                    // meshes of this part.
                                    int meshID = 1;
                                    string typeName = GetMemberTypeName(mdMember);
                                    if (!mdMember.ConnectFullName.Equals(string.Empty))
                                    {
                                        // ルータの継部材ある場合
                                        if (interferenceConnectDictionary.ContainsKey(mdMember.ConnectFullName))
                                        {
                                            inMember = interferenceConnectDictionary[mdMember.ConnectFullName];
                                            // A connected clash member continues its mesh IDs from
                                            // the last mesh already added. If the first part had
                                            // meshes 1..5, the next part starts at 6. Count - 1
                                            // assumes the earlier part added at least one mesh;
                                            // with none the index is -1 and the catch below
                                            // records this member as an error.
                                            InMesh oldMesh = inMember.Meshes[inMember.Meshes.Count - 1];
                                            // For example, if the shared member's last mesh has
                                            // MeshID 5, meshID becomes 6 for this part.
                                            meshID = oldMesh.MeshID + 1;
                                        }
                                        else
                                        {
                                            // The constructor gets the first part's key, type name
                                            // and group name. Later parts of the same connected
                                            // member do not change them.
                                            inMember = new InMember(key, typeName, mdMember.GroupName);
                                            interferenceConnectDictionary.Add(mdMember.ConnectFullName, inMember);
                                        }
                                    }
                                    else
                                    {
                                        // ルータの継部材ない場合
                                        inMember = new InMember(key, typeName, mdMember.GroupName);
                                    }

                                    //メッシュを取得
                                    InMesh[][] inMeshes = interferenceControl.CreateInterferenceMeshes(mcMeshes, meshID);
                                    // The groups returned by CreateInterferenceMeshes are
                                    // flattened into the clash member's mesh list in the order
                                    // they are returned.
                                    foreach (InMesh[] meshes in inMeshes)
                                    {
                                        inMember.Meshes.AddRange(meshes);
                                    }

                                    //干渉の取り付けて用のメッシュを取得
                                    interferenceControl.SetAttchesToInterferenceMeshes(mdMember, inMeshes);

                                    //スカラップメッシュを設定
                                    foreach (MdScallop mdScallop in mdMember.Scallops)
                                    {
                                        // Each scallop of the member is applied to the same mesh
                                        // groups, after the general attachments set just above.
                                        interferenceControl.SetAttchesToInterferenceMeshesByScallop(mdScallop, inMeshes);
                                    }

                                    //部材を登録
                                    List<InMemberBase> inMembers = interferenceControl.GetInterferenceMemberList(inModel, mdMember);
                                    // Several parts of one connected member share the same
                                    // InMember, so it is registered only once.
                                    if (!inMembers.Contains(inMember))
                                        inMembers.Add(inMember);
                                    #endregion
                                }
                                else if (isPcInterferenceCheck)
                                {
                                    #region デバッグ干渉チェック
                                    // The PC branch builds a clash member the same way as the
                                    // regular one, but adds no attachment or scallop meshes.
                                    InMember inMember = null;
                                    int meshID = 1;
                                    string typeName = GetMemberTypeName(mdMember);
                                    if (!mdMember.ConnectFullName.Equals(string.Empty))
                                    {
                                        // ルータの継部材ある場合
                                        if (interferenceConnectDictionary.ContainsKey(mdMember.ConnectFullName))
                                        {
                                            // With both flags set this branch is never reached, so
                                            // here the dictionary is always the one made in the PC
                                            // setup.
                                            inMember = interferenceConnectDictionary[mdMember.ConnectFullName];
                                            // Same mesh ID continuation as the regular clash
                                            // check: the next part starts one past the last MeshID
                                            // on the shared member.
                                            InMesh oldMesh = inMember.Meshes[inMember.Meshes.Count - 1];
                                            meshID = oldMesh.MeshID + 1;
                                        }
                                        else
                                        {
                                            inMember = new InMember(key, typeName, mdMember.GroupName);
                                            interferenceConnectDictionary.Add(mdMember.ConnectFullName, inMember);
                                        }
                                    }
                                    else
                                    {
                                        // ルータの継部材ない場合
                                        inMember = new InMember(key, typeName, mdMember.GroupName);
                                    }

                                    //メッシュを取得
                                    InMesh[][] inMeshes = pcInterferenceControl.CreateInterferenceMeshes(mcMeshes, meshID);
                                    // The meshes come from the PC control's
                                    // CreateInterferenceMeshes, starting from meshID, and are
                                    // flattened in order just like the regular branch.
                                    foreach (InMesh[] meshes in inMeshes)
                                    {
                                        inMember.Meshes.AddRange(meshes);
                                    }

                                    //部材を登録
                                    List<InMemberBase> inMembers = pcInterferenceControl.GetInterferenceMemberList(inPcModel, mdMember);
                                    if (!inMembers.Contains(inMember))
                                        inMembers.Add(inMember);
                                    #endregion

                                }
                            }
                            catch
                            {
                                //エラーが発生した部材IDを取得
                                returnErrors.Add(mdMember.FullName);
                            }
                        }
                    }
                    #endregion

                    #region ConcMember
                    //ConcMember
                    else if (mdMemberBase is MdConcMember)
                    {
                        // The cast cannot fail, because the type test just above matched.
                        MdConcMember mdConcMember = (MdConcMember)mdMemberBase;
                        // A concrete member with no figure, or one with no meshes, is skipped
                        // without an error entry.
                        if (mdConcMember.BaseFigure != null && !mdConcMember.BaseFigure.Meshes.Count.Equals(0))
                        {
                            // A failure on any mesh type stops the rest: members already made for
                            // earlier types stay in the model, and the FullName is reported once.
                            try
                            {
                                // コンクリートは部材が複数メッシュがあるため、ここでメッシュのタイプ別に部材を作成する

                                List<string> conmesTypes = new List<string>();
                                // Mesh types are collected once each, in the order they first
                                // appear. The concrete member is then split into one output member
                                // per type.
                                for (int i = 0; i < mdConcMember.BaseFigure.Meshes.Count; i++)
                                {
                                    // isAdd stays true when no earlier type matches. This includes
                                    // the first mesh, because the list is still empty and the
                                    // inner loop does not run.
                                    bool isAdd = true;
                                    for (int j = 0; j < conmesTypes.Count; j++)
                                    {
                                        // The check uses string ==, which is ordinal and
                                        // case-sensitive, so types that differ only in case count
                                        // as different.
                                        string conmesType = mdConcMember.BaseFigure.Meshes[i].MeshType;
                                        if (conmesType == conmesTypes[j])
                                        {
                                            isAdd = false;
                                            break;
                                        }
                                    }
                                    if (isAdd)
                                    {
                                        string conmesType = mdConcMember.BaseFigure.Meshes[i].MeshType;
                                        conmesTypes.Add(conmesType);
                                    }
                                }

                                // Each distinct type gets its own key and member. For mesh types
                                // A, B, A, C the loop runs three times and creates FullName\A,
                                // FullName\B and FullName\C.
                                for (int i = 0; i < conmesTypes.Count; i++)
                                {
                                    //Meshを作成
                                    VnMember vnMember = null;

                                    // レイヤー情報ある場合、チェックする。
                                    M3Layer layer = GetMemberLayer(mdConcMember, layerGroup, layerSet);
                                    // The layer is looked up from the concrete member itself, not
                                    // from the mesh type, and the lookup is repeated on each pass
                                    // of the loop.
                                    int layerColorNumber = 7;
                                    if (layer != null)
                                        layerColorNumber = layer.ColorNumber;
                                    Color color = DXFCommon.ConvertColor(layerColorNumber);

                                    // Concrete members join no clash check and carry no bolt
                                    // holes. Each type member holds only meshes and properties.
                                    string key = "M" + ++memberCount;
                                    // The name becomes "FullName\type", so each mesh type of one
                                    // concrete member shows as its own entry with its own key.
                                    vnMember = new VnMember(key, mdConcMember.FullName + "\\" + conmesTypes[i], color);
                                    // Every type member gets the full property set of the concrete
                                    // member, not only the properties related to its type.
                                    AddProperties(vnMember, mdConcMember.Properties.ToArray());

                                    //メッシュを取得
                                    McMesh3D[][] mcMeshes = this.CreateMeshesOfConcMember(mdConcMember, conmesTypes[i]);

                                    // 主材と継部材の場合、頂点インデックスが１つずれるためずらす。
                                    int indexOffset = vnMember.Meshes.Count;

                                    //メッシュを作成
                                    foreach (McMesh3D[] meshes in mcMeshes)
                                    {
                                        // vnMember is new here, so indexOffset starts at 0 and
                                        // each type member numbers its meshes from 1.
                                        foreach (McMesh3D mcMesh in meshes)
                                        {
                                            //メッシュを作成
                                            VnMesh vnMesh = new VnMesh(++indexOffset);

                                            //ポイントを作成
                                            foreach (McLine3D mcLine in mcMesh.Lines)
                                            {
                                                McPoint3D position = mcLine.StartPoint;
                                                vnMesh.Points.Add(new VnPoint(position.X, position.Y, position.Z));
                                            }
                                            // Only the meshes that CreateMeshesOfConcMember
                                            // returned for this type are added to this member.
                                            vnMember.Meshes.Add(vnMesh);
                                        }
                                    }


                                    //モデルデータに作成したMeshを登録する
                                    if (!vnModel.Members.Contains(vnMember))
                                        vnModel.Members.Add(vnMember);
                                }
                            }
                            catch
                            {
                                //エラーが発生した部材IDを取得
                                returnErrors.Add(mdMemberBase.FullName);
                            }
                        }
                    }
                    #endregion

                    #region FreeMember
                    // FreeMember
                    else if (mdMemberBase is MdFreeMember)
                    {
                        // The cast cannot fail, because the type test just above matched.
                        MdFreeMember mdFreeMember = (MdFreeMember)mdMemberBase;
                        // A free member with no figure, or one with no meshes, is skipped without
                        // an error entry.
                        if (mdFreeMember.BaseFigure != null && !mdFreeMember.BaseFigure.Meshes.Count.Equals(0))
                        {
                            // A free member is converted like a standalone steel member, but
                            // without connected parts, bolt holes or a clash check.
                            try
                            {
                                //Meshを作成
                                VnMember vnMember = null;

                                // レイヤー情報ある場合、チェックする。
                                M3Layer layer = GetMemberLayer(mdFreeMember, layerGroup, layerSet);
                                int layerColorNumber = 7;
                                if (layer != null)
                                    layerColorNumber = layer.ColorNumber;
                                Color color = DXFCommon.ConvertColor(layerColorNumber);

                                // The free member uses up the next number from the same counter as
                                // every other member type.
                                string key = "M" + ++memberCount;
                                vnMember = new VnMember(key, mdFreeMember.FullName, color);
                                AddProperties(vnMember, mdFreeMember.Properties.ToArray());

                                //メッシュを取得
                                McMesh3D[][] mcMeshes = this.CreateMeshesOfFreeMember(mdFreeMember);

                                // 主材と継部材の場合、頂点インデックスが１つずれるためずらす。
                                int indexOffset = vnMember.Meshes.Count;

                                //メッシュを作成
                                foreach (McMesh3D[] meshes in mcMeshes)
                                {
                                    // vnMember is new, so its meshes are numbered from 1, and
                                    // groups are flattened just as for steel.
                                    foreach (McMesh3D mcMesh in meshes)
                                    {
                                        //メッシュを作成
                                        VnMesh vnMesh = new VnMesh(++indexOffset);

                                        //ポイントを作成
                                        foreach (McLine3D mcLine in mcMesh.Lines)
                                        {
                                            McPoint3D position = mcLine.StartPoint;
                                            vnMesh.Points.Add(new VnPoint(position.X, position.Y, position.Z));
                                        }
                                        vnMember.Meshes.Add(vnMesh);
                                    }
                                }

                                //モデルデータに作成したMeshを登録する
                                if (!vnModel.Members.Contains(vnMember))
                                    vnModel.Members.Add(vnMember);
                            }
                            catch
                            {
                                //エラーが発生した部材IDを取得
                                returnErrors.Add(mdMemberBase.FullName);
                            }
                        }
                    }
                    #endregion

                    #region PipeMember
                    // PipeMember
                    else if (mdMemberBase is MdPipeMember)
                    {
                        MdPipeMember mdPipeMember = (MdPipeMember)mdMemberBase;
                        // A pipe keeps its centre-line definition instead of meshes: outside and
                        // inside diameters, base points with their IDs, and line and arc elements.
                        MdPipeBaseFigure mdPipeBaseFigure = mdPipeMember.BaseFigure;
                        // EdgeFace may be null. In that case the output pipe gets no edge face.
                        MdPipeEdgeFace mdPipeEdgeFace = mdPipeMember.EdgeFace;
                        // A pipe needs at least one base point and one element. Otherwise it is
                        // skipped without an error entry.
                        if (mdPipeBaseFigure != null && !mdPipeBaseFigure.BasePoints.Count.Equals(0) && !mdPipeBaseFigure.Elements.Count.Equals(0))
                        {
                            try
                            {
                                // レイヤー情報ある場合、チェックする。
                                M3Layer layer = GetMemberLayer(mdPipeMember, layerGroup, layerSet);
                                int layerColorNumber = 7;
                                if (layer != null)
                                    layerColorNumber = layer.ColorNumber;
                                Color color = DXFCommon.ConvertColor(layerColorNumber);

                                //スキーマの部材を作成
                                string key = "M" + ++memberCount;
                                // A pipe is never merged with other parts, so it always gets a new
                                // output member.
                                VnPipeMember vnPipeMember = new VnPipeMember(key, mdPipeMember.FullName, color);
                                AddProperties(vnPipeMember, mdPipeMember.Properties.ToArray());

                                // 基準線情報をコピー
                                VnPipeBaseFigure vnPipeBaseFigure = new VnPipeBaseFigure(mdPipeBaseFigure.OutsideDiameter, mdPipeBaseFigure.InsideDiameter);
                                // BaseFigure is attached first, and the points and elements are
                                // then added to the same object.
                                vnPipeMember.BaseFigure = vnPipeBaseFigure;
                                foreach (MdPoint basePoint in mdPipeBaseFigure.BasePoints)
                                {
                                    // Base point IDs are kept as given, so the renumbered elements
                                    // below still refer to the original point IDs.
                                    vnPipeBaseFigure.BasePoints.Add(new VnRefPoint(basePoint.PointID, basePoint.X, basePoint.Y, basePoint.Z));
                                }
                                // Element IDs are renumbered from 1. Only lines and arcs are
                                // copied, and other element types are dropped without using up an
                                // ID.
                                int elementID = 0;
                                foreach (MdElement element in mdPipeBaseFigure.Elements)
                                {
                                    if (element is MdLine)
                                    {
                                        MdLine mdLine = (MdLine)element;
                                        // A line keeps its start and end point IDs, and only the
                                        // element ID is new.
                                        vnPipeBaseFigure.Elements.Add(new VnLine(++elementID, mdLine.StartPointID, mdLine.EndPointID));
                                    }
                                    else if (element is MdArc)
                                    {
                                        MdArc mdArc = (MdArc)element;
                                        // An arc keeps its start, middle and end point IDs in that
                                        // order.
                                        vnPipeBaseFigure.Elements.Add(new VnArc(++elementID, mdArc.StartPointID, mdArc.MidPointID, mdArc.EndPointID));
                                    }
                                }

                                // エッジ面情報をコピー
                                if (mdPipeEdgeFace != null)
                                {
                                    // Both cut flags are copied, and each face outline is copied
                                    // as a list of points in its original order.
                                    VnPipeEdgeFace vnPipeEdgeFace = new VnPipeEdgeFace(mdPipeEdgeFace.IsStartCut, mdPipeEdgeFace.IsEndCut);
                                    vnPipeMember.EdgeFace = vnPipeEdgeFace;
                                    foreach (MdFacePoint startPoint in mdPipeEdgeFace.StartFacePoints)
                                    {
                                        vnPipeEdgeFace.StartFacePoints.Add(new VnPoint(startPoint.X, startPoint.Y, startPoint.Z));
                                    }
                                    foreach (MdFacePoint endPoint in mdPipeEdgeFace.EndFacePoints)
                                    {
                                        vnPipeEdgeFace.EndFacePoints.Add(new VnPoint(endPoint.X, endPoint.Y, endPoint.Z));
                                    }
                                }

                                //モデルデータに作成したパイプ部材を登録する
                                vnModel.Members.Add(vnPipeMember);

                                //干渉チェック
                                if (isInterferenceCheck)
                                {
                                    // Pipes join only the regular clash check. The PC check gets
                                    // no pipe members.
                                    InPipeMember inPipeMember = interferenceControl.CreateInterferencePipeMember(mdPipeMember, key);
                                    // Unlike steel, the pipe clash member is made in one call from
                                    // the pipe and its key, with no meshes built here. It is added
                                    // without a duplicate check, because pipes are never merged.
                                    List<InMemberBase> inMembers = interferenceControl.GetInterferenceMemberList(inModel, mdPipeMember);
                                    inMembers.Add(inPipeMember);
                                }
                            }
                            catch
                            {
                                //エラーが発生した部材IDを取得
                                returnErrors.Add(mdMemberBase.FullName);
                            }
                        }
                    }
                    #endregion

                    #region BarMember
                    // BarMember
                    else if (mdMemberBase is MdBarMember)
                    {
                        MdBarMember mdBarMember = (MdBarMember)mdMemberBase;
                        MdBarBaseFigure mdBarBaseFigure = mdBarMember.BaseFigure;
                        // Both end shapes are passed to addWireBase, where each Type string
                        // chooses a hook, an extension or nothing at that end.
                        MdBarEdgeType mdEndingFigure = mdBarMember.EndingFigure;
                        MdBarEdgeType mdBeginningFigure = mdBarMember.BeginningFigure;

                        if (mdBarBaseFigure != null && !mdBarBaseFigure.BasePoints.Count.Equals(0) && !mdBarBaseFigure.Elements.Count.Equals(0))
                        {
                            try
                            {
                                // レイヤー情報ある場合、チェックする。
                                M3Layer layer = GetMemberLayer(mdBarMember, layerGroup, layerSet);
                                int layerColorNumber = 7;
                                if (layer != null)
                                    layerColorNumber = layer.ColorNumber;
                                Color color = DXFCommon.ConvertColor(layerColorNumber);

                                //スキーマの部材を作成
                                string key = "M" + ++memberCount;
                                // The wire member gets its key, name and colour here. Its base
                                // figure is filled by addWireBase.
                                VnWireMember vnWireMember = new VnWireMember(key, mdBarMember.FullName, color);
                                // Always created, but filled only when the PC clash check runs.
                                // Otherwise it is discarded.
                                VnInWireMember vnInWireMember = new VnInWireMember(key, mdBarMember.FullName, color);
                                AddProperties(vnWireMember, mdBarMember.Properties.ToArray());
                                // addWireBase writes into member.BaseFigure directly, so it relies
                                // on the VnWireMember constructor having created one. Type 0 keeps
                                // the bar radius in the bend calculations.
                                addWireBase(0, vnWireMember, mdBarBaseFigure, mdBeginningFigure, mdEndingFigure);

                                //モデルデータに作成した鉄筋部材を登録する
                                vnModel.Members.Add(vnWireMember);

                                //干渉チェック
                                if (isPcInterferenceCheck)
                                {
                                    // Built separately from the output wire so that each element
                                    // carries a position ID for the PC clash check.
                                    addWireBase2(0, vnInWireMember, mdBarBaseFigure, mdBeginningFigure, mdEndingFigure);
                                    // 干渉ルート
                                    InWireMember inWireMember = pcInterferenceControl.CreateInterferenceBarMember(mdBarMember, vnInWireMember, key);
                                    // The bar clash member is built from the bar and from the
                                    // position-tagged copy, then added without a duplicate check.
                                    List<InMemberBase> inMembers = pcInterferenceControl.GetInterferenceMemberList(inPcModel, mdBarMember);
                                    inMembers.Add(inWireMember);
                                }
                            }
                            catch
                            {
                                //エラーが発生した部材IDを取得
                                returnErrors.Add(mdMemberBase.FullName);
                            }
                        }
                    }
                    #endregion

                    #region PcMember
                    // PcMember
                    else if (mdMemberBase is MdPcMember)
                    {
                        MdPcMember mdPcMember = (MdPcMember)mdMemberBase;
                        // PC members reuse the bar figure type for their base figure.
                        MdBarBaseFigure mdBarBaseFigure = mdPcMember.BaseFigure;
                        // エッジ形状の情報は使用しないため空データを作る。
                        MdBarEdgeType mdEndingFigure = new MdBarEdgeType("Free", 0d, 0.0d, 0.0d, 0.0d, 0);
                        // Both ends are typed "Free". addWireBase adds a Free end shape only when
                        // ExtendLength is above zero, and never builds a hook for it.
                        MdBarEdgeType mdBeginningFigure = new MdBarEdgeType("Free", 0d, 0.0d, 0.0d, 0.0d, 0);

                        // A PC member needs at least one base point and one element. Otherwise it
                        // is skipped without an error entry.
                        if (mdBarBaseFigure != null && !mdBarBaseFigure.BasePoints.Count.Equals(0) && !mdBarBaseFigure.Elements.Count.Equals(0))
                        {
                            try
                            {
                                // レイヤー情報ある場合、チェックする。
                                M3Layer layer = GetMemberLayer(mdPcMember, layerGroup, layerSet);
                                int layerColorNumber = 7;
                                if (layer != null)
                                    layerColorNumber = layer.ColorNumber;
                                Color color = DXFCommon.ConvertColor(layerColorNumber);

                                //スキーマの部材を作成
                                string key = "M" + ++memberCount;
                                VnWireMember vnWireMember = new VnWireMember(key, mdPcMember.FullName, color);
                                AddProperties(vnWireMember, mdPcMember.Properties.ToArray());
                                // Type 1 sets the bar radius to zero inside addWireBase, so
                                // fillets and bends use no bar radius.
                                addWireBase(1, vnWireMember, mdBarBaseFigure, mdBeginningFigure, mdEndingFigure);

                                //モデルデータに作成したPC部材を登録する
                                vnModel.Members.Add(vnWireMember);

                                //干渉チェック
                                if (isPcInterferenceCheck)
                                {
                                    // Unlike the bar branch, no position-tagged copy is made. The
                                    // PC clash member is built from vnWireMember itself, the same
                                    // object that goes into the output.
                                    InWireMember inWireMember = pcInterferenceControl.CreateInterferencePcMember(mdPcMember, vnWireMember, key);
                                    List<InMemberBase> inMembers = pcInterferenceControl.GetInterferenceMemberList(inPcModel, mdPcMember);
                                    inMembers.Add(inWireMember);
                                }
                            }
                            catch
                            {
                                //エラーが発生した部材IDを取得
                                returnErrors.Add(mdMemberBase.FullName);
                            }
                        }
                    }
                    #endregion
                    else if(mdMemberBase is MdBlockMember)
                    {
                        #region BlockMember
                        // Block members get no geometry check and no geometry, only a key, name,
                        // colour and properties.
                        MdBlockMember mdBlockMember = (MdBlockMember)mdMemberBase;
                        // Blocks get no geometry check. Any exception from the layer lookup or the
                        // properties is reported under the block's FullName.
                        try
                        {
                            // レイヤー情報ある場合、チェックする。
                            M3Layer layer = GetMemberLayer(mdBlockMember, layerGroup, layerSet);
                            int layerColorNumber = 7;
                            if (layer != null)
                                layerColorNumber = layer.ColorNumber;
                            Color color = DXFCommon.ConvertColor(layerColorNumber);

                            //スキーマの部材を作成
                            string key = "M" + ++memberCount;
                            // A block takes the next key like every other member, so it shifts the
                            // numbering of every member after it.
                            VnWireMember vnWireMember = new VnWireMember(key, mdBlockMember.FullName, color);
                            // Properties are merged into an empty list, so they come out grouped
                            // by name in their original order.
                            AddProperties(vnWireMember, mdBlockMember.Properties.ToArray());

                            //モデルデータに作成したブロック部材を登録する
                            vnModel.Members.Add(vnWireMember);
                        }
                        catch
                        {
                            //エラーが発生した部材IDを取得
                            returnErrors.Add(mdMemberBase.FullName);
                        }
                        #endregion
                    }
                    else
                    {
                        // Unknown member types add this fixed text to the error list instead of
                        // the member's name.
                        returnErrors.Add("Blcok");
                    }
                }

                //進捗を更新
                this.SetProcessProgress("", "", ++processCount, processMaxValue, ProcessProgressType.Change);
            }

            // An empty message means the clash check succeeded or was not run. Any other text is
            // shown to the user.
            string interferenceErrorMessage = string.Empty;

            #region 干渉チェック
            //干渉チェック
            if (isInterferenceCheck)
            {
                // The path starts empty so the finally block can tell whether
                // CreateInterferenceFolder got as far as returning a folder.
                string interferenceFolderPath = string.Empty;
                // Every step from creating the folder to reading the results is inside the try. A
                // failure becomes the error message and does not stop the export, so the model is
                // still saved.
                try
                {
                    //ファイル名を取得
                    string interferenceFileName = interferenceControl.InterferenceFileName;
                    string interferenceResultFileName = interferenceControl.InterferenceResultFileName;

                    //フォルダを作成
                    string outputFolderPath = Path.GetDirectoryName(inputData.VenusOutputData.OutputFilePathName);
                    // The work folder is created next to the output file, inside the folder of the
                    // chosen output path.
                    interferenceFolderPath = interferenceControl.CreateInterferenceFolder(outputFolderPath);

                    //干渉ファイルを作成
                    string interferenceFilePath = Path.Combine(interferenceFolderPath, interferenceFileName);
                    // The input file must be written before the check runs, because the check
                    // reads it from disk.
                    interferenceControl.SaveInterferenceFile(inModel, interferenceFilePath);

                    //結果ファイルを保存
                    string resultFilePath = Path.Combine(interferenceFolderPath, interferenceResultFileName);

                    //干渉チェックを実行
                    interferenceErrorMessage = interferenceControl.ExecuteInterferenceCheck(interferenceFilePath, resultFilePath);

                    //干渉チェックが正しく完了していたら部材に設定する
                    if (interferenceErrorMessage.Equals(string.Empty))
                    {
                        // Results are read only when the check reports no error. A null result
                        // model leaves the members without clash entries and adds no message.
                        InRtModel inRtModel = interferenceControl.LoadInterferenceResultFile(resultFilePath);
                        if (inRtModel != null)
                        {
                            // Results are matched to output members by key, so the key given to
                            // each clash member must equal its output member's key.
                            this.SetInterferenceResult(vnModel, inRtModel);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is kept. It is appended to the summary text at the end.
                    interferenceErrorMessage = ex.Message;
                }
                finally
                {
                    // The work folder is removed even when the check fails, unless the debug file
                    // exists. Its path stays empty if creating it failed, so no delete is tried.
                    if (isDelete && !interferenceFolderPath.Equals(string.Empty) && Directory.Exists(interferenceFolderPath))
                        Directory.Delete(interferenceFolderPath, true);
                }
            }
            else if (isPcInterferenceCheck)
            {
                string interferenceFolderPath = string.Empty;
                // Same sequence as the regular check: create the folder, save the input file, run
                // the check, then load and attach the results. Here the PC model and control are
                // used.
                try
                {
                    //ファイル名を取得
                    string interferenceFileName = pcInterferenceControl.InterferenceFileName; 
                    string interferenceResultFileName = pcInterferenceControl.InterferenceResultFileName;

                    //フォルダを作成
                    string outputFolderPath = Path.GetDirectoryName(inputData.VenusOutputData.OutputFilePathName);
                    interferenceFolderPath = pcInterferenceControl.CreateInterferenceFolder(outputFolderPath);

                    //干渉ファイルを作成
                    string interferenceFilePath = Path.Combine(interferenceFolderPath, interferenceFileName);
                    // The PC model is saved with its three setting groups and every member
                    // registered during the loop, including bar and PC wires.
                    pcInterferenceControl.SaveInterferenceFile(inPcModel, interferenceFilePath);

                    //結果ファイルを保存
                    string resultFilePath = Path.Combine(interferenceFolderPath, interferenceResultFileName);

                    //干渉チェックを実行
                    interferenceErrorMessage = pcInterferenceControl.ExecuteInterferenceCheck(interferenceFilePath, resultFilePath);

                    //干渉チェックが正しく完了していたら部材に設定する
                    if (interferenceErrorMessage.Equals(string.Empty))
                    {
                        InRtModel inRtModel = pcInterferenceControl.LoadInterferenceResultFile(resultFilePath);
                        if (inRtModel != null)
                        {
                            // PC results use the same key matching as the regular check.
                            this.SetInterferenceResult(vnModel, inRtModel);
                        }
                    }
                }
                catch (Exception ex)
                {
                    interferenceErrorMessage = ex.Message;
                }
                finally
                {
                    // The same InterDebug file also keeps the PC work folder.
                    if (isDelete && !interferenceFolderPath.Equals(string.Empty) && Directory.Exists(interferenceFolderPath))
                        Directory.Delete(interferenceFolderPath, true);
                }
            }
            #endregion

            //モデルデータを保存
            this.SetProcessProgress("", "", ++processCount, processMaxValue, ProcessProgressType.Change);
            // Saving happens outside any try. A write failure propagates to the caller, and no
            // return array is produced.
            this.SaveData(vnModel, inputData.VenusOutputData.OutputFilePathName);
            // Both steps around SaveData are counted even though the save may throw. In that case
            // the second step is never reported.
            this.SetProcessProgress("", "", ++processCount, processMaxValue, ProcessProgressType.Change);

            //進捗を終了
            for (int i = processCount + 1; i < processMaxValue; i++)
            {
                // The remaining steps up to processMaxValue - 1 are reported one by one. For
                // example, with 10 members the maximum is 17: the member loop ends at 10, the save
                // brings the count to 12, and this loop reports 13 to 16.
                this.SetProcessProgress("", "", i, processMaxValue, ProcessProgressType.Change);
            }
            // The End call passes 0 as the value, and only the progress type marks completion.
            this.SetProcessProgress("", "", 0, processMaxValue, ProcessProgressType.End);


            //戻り値を作成
            string[] returns = new string[2];
            returns[0] = string.Empty;
            returns[1] = string.Empty;
            // returns[0] is the short summary, and returns[1] lists each failed member on its own
            // line. Both stay empty on full success.
            if (returnErrors.Count != 0)
            {
                // The summary is set only when at least one member failed. Members that were
                // skipped for lacking geometry are not counted.
                returns[0] = "■出力は完了しましたが、エラー発生部材があります。" + Environment.NewLine + "　エラー部材箇所は、詳細ボタンで確認してください。";
                StringBuilder builder = new StringBuilder();
                builder.Append("■エラーが発生した部材は、以下の通りです。");
                foreach (string returnError in returnErrors)
                {
                    // Names follow processing order, each on a new line after a full-width space.
                    builder.Append(Environment.NewLine).Append("　").Append(returnError);
                }
                returns[1] = builder.ToString();
            }
            // When no member failed, returns[0] is still empty here, so the combined text begins
            // with a newline before the clash message.
            if (!interferenceErrorMessage.Equals(string.Empty))
            {
                returns[0] = returns[0] + Environment.NewLine + "■出力は完了しましたが、干渉チェックに失敗しました。" + Environment.NewLine + "  " + interferenceErrorMessage;
                // This overwrites the detail text built above, so when the clash check fails the
                // per-member error list is replaced by the summary message, and returns[1] equals
                // returns[0].
                returns[1] = returns[0];
            }

            // The two strings are returned even when some members or the clash check failed. Only
            // exceptions outside the per-member and clash-check try blocks, such as from SaveData,
            // reach the caller.
            return returns;
        }

        #region モデルデータに属性を登録する
        /// <summary>
        /// モデルデータに属性を登録する
        /// </summary>
        /// <param name="vnMember">Vnデータの部材</param>
        /// <param name="mdProperties">Mdデータの属性情報</param>
        public void AddProperties(VnMemberBase vnMember, MdProperty[] mdProperties)
        {
            //属性の連結対応
            Dictionary<string, List<string>> propDictionary = new Dictionary<string, List<string>>();
            // propNameGequence records names in first-seen order, existing properties first. The
            // rebuilt list therefore keeps a stable order that Dictionary enumeration alone would
            // not guarantee.
            List<string> propNameGequence = new List<string>();
            // The first pass loads the member's current properties back into value lists. A value
            // that was already joined with underscores by an earlier call stays one string.
            foreach (VnProperty prop in vnMember.Properties)
            {
                List<string> propValueList = null;
                // For a new member the Properties list is empty, so this pass does nothing and
                // only the second pass fills the dictionary.
                if (propDictionary.ContainsKey(prop.Name))
                {
                    propValueList = propDictionary[prop.Name];
                }
                else
                {
                    propValueList = new List<string>();
                    propDictionary.Add(prop.Name, propValueList);
                }
                // Duplicate values are skipped, so merging the same connected part twice does not
                // repeat text.
                if (!propValueList.Contains(prop.Value))
                    propValueList.Add(prop.Value);

                //属性名シーケンスを登録
                if (!propNameGequence.Contains(prop.Name))
                    propNameGequence.Add(prop.Name);
            }

            // The existing properties are cleared only after they have been copied into the
            // dictionary, so no value is lost.
            vnMember.Properties.Clear();
            // New properties are merged into the same lists. A name repeated within mdProperties
            // itself is merged too, and identical values collapse into one.
            foreach (MdProperty prop in mdProperties)
            {
                List<string> propValueList = null;
                if (propDictionary.ContainsKey(prop.Name))
                {
                    propValueList = propDictionary[prop.Name];
                }
                else
                {
                    propValueList = new List<string>();
                    propDictionary.Add(prop.Name, propValueList);
                }
                // Values are compared as whole strings, so an earlier joined value "A_B" and a new
                // value "A" count as different.
                if (!propValueList.Contains(prop.Value))
                    propValueList.Add(prop.Value);

                //属性名シーケンスを登録
                if (!propNameGequence.Contains(prop.Name))
                    propNameGequence.Add(prop.Name);
            }
            // Each name yields one property whose values are joined by "_". For example, W = A
            // from the first part and W = B from the second become W = "A_B", while a name with
            // one value is written unchanged.
            foreach (string propName in propNameGequence)
            {
                List<string> propValues = propDictionary[propName];
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < propValues.Count; i++)
                {
                    // The separator goes before every value except the first, so a single value is
                    // written with no underscore.
                    if (!i.Equals(0))
                        builder.Append("_");
                    builder.Append(propValues[i]);
                }
                VnProperty vnProperty = new VnProperty(propName, builder.ToString());
                // Properties are rebuilt in first-seen name order, so names from the member come
                // before names seen only in mdProperties.
                vnMember.Properties.Add(vnProperty);
            }
        }
        #endregion

        /// <summary>
        /// モデルデータを保存する
        /// </summary>
        private void SaveData(VnModel data, string filePathName)
        {
            // writer is declared outside the try so the finally block can close it whatever
            // happens inside.
            XmlTextWriter writer = null;
            try
            {
                //書き込み用ストリームを作成
                FileStream stream = new FileStream(filePathName, FileMode.Create);

                //Shift-JISで保存する
                writer = new XmlTextWriter(stream, Encoding.GetEncoding(932));

                //書き込みようフォーマットを作成        
                writer.Formatting = Formatting.Indented;

                //名前空間を未定義にする
                XmlSerializerNamespaces xmlnss = new XmlSerializerNamespaces();
                // The empty prefix and namespace stop the serializer from writing the default xsi
                // and xsd namespace attributes.
                xmlnss.Add(string.Empty, string.Empty);

                //データを保存
                XmlSerializer serializer = new XmlSerializer(typeof(VnModel));
                // The whole VnModel is written in one call, and the element and attribute names
                // come from VnModel's public members and any serialization attributes on them.
                serializer.Serialize(writer, data, xmlnss); //書き込むオブジェクト
            }
            catch (Exception ex)
            {
                // The exception is rethrown so a write failure reaches Output and then its caller.
                throw ex;
            }
            finally
            {
                // The WriteState check keeps an already closed writer from being closed again.
                if (writer != null && !writer.WriteState.Equals(WriteState.Closed))
                {
                    
                    // Closing the writer also closes the underlying file stream, so the file is
                    // released.
                    writer.Close();
                    writer = null;
                    GC.Collect();
                }
            }
        }
        /// <summary>
        /// 干渉結果の情報を書き込む
        /// </summary>
        /// <param name="vnModel"></param>
        /// <param name="inRtModel"></param>
        private void SetInterferenceResult(VnModel vnModel, InRtModel inRtModel)
        {
            //干渉を登録
            Dictionary<string, List<VnInterference>> interferenceDictionary = new Dictionary<string, List<VnInterference>>();
            // Results are grouped by the member key of the self side. One member can collect many
            // clashes.
            foreach (InRtInterference interference in inRtModel.Interferences)
            {
                List<VnInterference> interferences = null;
                // Entries are grouped by SelfKey. For example, three results with SelfKey M4 end
                // up in one list of three entries for member M4.
                if (interferenceDictionary.ContainsKey(interference.SelfKey))
                {
                    interferences = interferenceDictionary[interference.SelfKey];
                }
                else
                {
                    interferences = new List<VnInterference>();
                    interferenceDictionary.Add(interference.SelfKey, interferences);
                }
                // Each entry records the other member's key, the IDs on both sides, whether it is
                // only a near miss, the length and the location.
                VnInterference vnInterference = new VnInterference(interference.SelfID, interference.TargetKey, interference.TargetID, interference.IsNear, interference.Length, interference.X, interference.Y, interference.Z);
                // Entries keep the order in which they appear in the result model.
                interferences.Add(vnInterference);
            }

            //VnDataに干渉を登録する
            foreach (VnMemberBase vnMember in vnModel.Members)
            {
                // Result keys with no matching output member are ignored.
                if (interferenceDictionary.ContainsKey(vnMember.MemberKey))
                {
                    // Output keys are unique: connected parts share one VnMember and every other
                    // member has its own key. So each list is attached to at most one member.
                    List<VnInterference> interferences = interferenceDictionary[vnMember.MemberKey];
                    // AddRange appends, so entries already on the member are kept.
                    vnMember.Interferences.AddRange(interferences.ToArray());
                }
            }
        }
        /// <summary>
        /// Rebuilds member.BaseFigure as one chain of numbered points joined by lines and
        /// three-point arcs, in the order start shape, element loop, end shape. Each piece appends
        /// its points after the last one and refers back by pointID - n, so this order must be
        /// kept. iWireType 1 sets the bar radius to zero, and any other value keeps half the
        /// outside diameter.
        /// </summary>
        public void addWireBase(int iWireType, VnWireMember member, MdBarBaseFigure baseFigure,
                                MdBarEdgeType beginningFigure, MdBarEdgeType endingFigure)
        {
            // Both counters hold the last ID used, and every add pre-increments them, so points
            // and elements are each numbered from 1 with no gaps.
            int elementID = 0;
            int pointID = 0;
            // These three variables are reused for different points in each phase, so their
            // meaning changes from section to section.
            MdPoint3DR startPoint, endPoint, computationPoint;
            bool IsSameMeshOut = false;
            OBDENORPoint3D MP2;
            OBDENORPoint3D PstartPoint;
            OBDENORPoint3D PendPoint;
            OBDENORPoint3D PPoint;
            OBDENORPoint3D PCenPoint;
            OBDENORPoint3D PPoint1;
            OBDENORPoint3D PPoint2;
            OBDENORPoint3D PPoint3;
            OBDENORPoint3D PExtendPoint;
            OBDENORPoint3D PHookUpPoint;
            OBDENORPoint3D PHookCenPoint;
            OBDENORPoint3D PHookStartPoint;
            OBDENORPoint3D PHookEndPoint;
            OBDENORPoint3D PStraightPoint;
            OBDENORPoint3D PStraightEndPoint;
            OBDENORPoint3D PSCenPoint;
            OBDENORPoint3D PSStartPoint;
            OBDENORPoint3D PSEndPoint;
            double a;
            double b;
            double d;
            double barR = baseFigure.OutsideDiameter * 0.5;
            // Type 1 (precast) draws with zero bar radius, so bends use only half of R. For
            // example, with R = 40 and diameter 10, a bar bends at b = 25 and a precast part at b
            // = 20.
            if(iWireType == 1) barR = 0;

            // Elements[0] and Elements[elementCount - 1] are read at once. Output calls this only
            // after checking that the figure has at least one element and one base point.
            int elementCount = baseFigure.Elements.Count;

            // The bar frame uses the first element's two points. The end of the last element
            // decides whether the bar is closed.
            startPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[0]);
            endPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[0]);
            computationPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);

            // Only the diameter is copied to the output figure, and every point and element below
            // is rebuilt.
            member.BaseFigure.OutsideDiameter = baseFigure.OutsideDiameter;
            // Point IDs are compared, not coordinates. The bar counts as a closed loop only when
            // the first element starts at the same base point ID that the last element ends at.
            if (startPoint.PointID == computationPoint.PointID)
            {
                IsSameMeshOut = true;
            }

            // An end treatment applies only for a "Hook", or for a "Free" end with a positive
            // extension. Anything else, including a Free end with zero length, just starts the bar
            // at its first point.
            if (string.Compare(beginningFigure.Type, "Free") == 0 && beginningFigure.ExtendLength > 0 ||
                string.Compare(beginningFigure.Type, "Hook") == 0)
            {
                // A closed bar gets a start shape only for a Hook on a straight first element. A
                // closed bar with a Free extension gets none, and the pointID == 0 check below
                // then adds the plain start point.
                if (IsSameMeshOut)
                {
                    if (string.Compare(beginningFigure.Type, "Hook") == 0)
                    {
                        // An arc or circle as the first element gets no hook, so the bar starts at
                        // its first point.
                        if (baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines)
                        {
                            PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                        startPoint.Y,
                                                        startPoint.Z);
                            PendPoint = new OBDENORPoint3D(endPoint.X,
                                                        endPoint.Y,
                                                        endPoint.Z);

                            // For a closed bar, the start of the last element serves as the third
                            // reference point that fixes the bending plane.
                            computationPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);
                            // PPoint, the start of the last element, is the third point passed
                            // with the first element's start and end to shozhx and daizhx.
                            PPoint = new OBDENORPoint3D(computationPoint.X,
                                                    computationPoint.Y,
                                                    computationPoint.Z);

                            a = beginningFigure.R;
                            // b is the bend radius to the bar centre line: half of R plus half the
                            // bar diameter. For example, R = 40 and diameter 10 give b = 25.
                            b = a * 0.5 + barR;
                            PPoint1 = new OBDENORPoint3D(0, 0, 0);
                            PPoint2 = new OBDENORPoint3D(0, 0, 0);
                            PPoint3 = new OBDENORPoint3D(0, 0, 0);
                            PHookUpPoint = new OBDENORPoint3D(0, 0, 0);

                            // The extended hook adds seven points and four elements. Without an
                            // extension it adds four points and two elements.
                            if (beginningFigure.ExtendLength > 0)
                            {
                                // The flag 1 sets the local frame direction at the start. The
                                // ending code uses -1 for the reverse direction.
                                MP2 = M3Basic.shozhx(PstartPoint, PendPoint, PPoint, 1, PPoint);
                                // d is the value azm returns for MP2, and it is used as an angle
                                // in radians through Math.Cos and Math.Sin.
                                d = M3Basic.azm(MP2);
                                double ExE1 = beginningFigure.ExtendLength;
                                // PExtendPoint lies ExtendLength from the origin in direction d.
                                // For example, ExtendLength 100 with d = 0 gives (100, 0, 0).
                                PExtendPoint = new OBDENORPoint3D(ExE1 * Math.Cos(d), ExE1 * Math.Sin(d), 0);
                                // The hook centre is placed by trans with a local offset of -b in
                                // Y from PExtendPoint, turned by d. The ending code uses +b
                                // instead.
                                PCenPoint = M3Basic.trans(0, -b, 0, PExtendPoint, d);
                                // The angle is given in degrees. For example, 135 becomes about
                                // 2.356 rad. Here ang1 = pi/2 - ang, which is about -0.785 rad.
                                double ang = beginningFigure.Angle / 180 * 3.141592654;
                                double ang1 = (3.141592654 * 0.5) - ang;
                                PHookEndPoint = M3Basic.trans(b * Math.Cos(ang1), b * Math.Sin(ang1), 0, PCenPoint, d);
                                // ang2 is halfway between the bend start and ang1, and the point
                                // it gives is the middle of the hook arc. With Angle 135, ang2 =
                                // pi/2 - 1.178, which is about 0.393 rad.
                                double ang2 = (3.141592654 * 0.5) - (ang * 0.5);
                                PHookStartPoint = M3Basic.trans(b * Math.Cos(ang2), b * Math.Sin(ang2), 0, PCenPoint, d);
                                double HooL = beginningFigure.HookLength;
                                // The tail direction is d turned by ang1 - pi/2, and the tail runs
                                // HookLength from the hook end.
                                double HooD = d + ang1 - (3.141592654 * 0.5);
                                PStraightEndPoint = M3Basic.sxy(PHookEndPoint, HooD, HooL);
                                double cen = d * 0.5;
                                // PSCenPoint sits b above the local X axis, at b / tan(cen) along
                                // it. For example, b = 25 and d = pi/2 give cen = pi/4 and the
                                // point (25, 25, 0).
                                PSCenPoint = new OBDENORPoint3D((b / Math.Tan(cen)), b, 0);
                                PStraightPoint = new OBDENORPoint3D(PCenPoint.X, 0, 0);
                                double StrD1 = d + (3.141592654 * 0.5);
                                // PSStartPoint and PSEndPoint both lie at distance b from
                                // PSCenPoint, in directions d + pi/2 and cen + pi.
                                PSStartPoint = M3Basic.sxy(PSCenPoint, StrD1, b);
                                double StrD2 = cen + 3.141592654;
                                PSEndPoint = M3Basic.sxy(PSCenPoint, StrD2, b);
                                // The hook points are built in a local 2D frame and then mapped
                                // back to model space along the first element.
                                PPoint1 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PExtendPoint);
                                PPoint2 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookEndPoint);
                                PPoint3 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookStartPoint);
                                PHookUpPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PStraightEndPoint);

                                // The order of points is tail end (1), hook end (2), arc middle
                                // (3), extension point (4). The bar is therefore written from the
                                // tip of the hook back toward its start.
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                   PHookUpPoint.X,
                                                                                   PHookUpPoint.Y,
                                                                                   PHookUpPoint.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                   PPoint2.X,
                                                                                   PPoint2.Y,
                                                                                   PPoint2.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                   PPoint3.X,
                                                                                   PPoint3.Y,
                                                                                   PPoint3.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                   PPoint1.X,
                                                                                   PPoint1.Y,
                                                                                   PPoint1.Z));
                                // Fixed IDs 1 to 4 are correct only because these are the first
                                // four points added to this member. Adding any point before them
                                // would break the references.
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, 1, 2));
                                // The hook arc runs from the hook end through the middle point to
                                // the extension point, since VnArc takes start, middle and end IDs
                                // in that order.
                                member.BaseFigure.Elements.Add(new VnArc(++elementID, 2, 3, 4));

                                // The corner points are converted with the same daizhx call and
                                // reference points as the hook points.
                                PStraightPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PStraightPoint);
                                PSStartPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PSStartPoint);
                                PSEndPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PSEndPoint);
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                   PSStartPoint.X,
                                                                                   PSStartPoint.Y,
                                                                                   PSStartPoint.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                   PSEndPoint.X,
                                                                                   PSEndPoint.Y,
                                                                                   PSEndPoint.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                   PStraightPoint.X,
                                                                                   PStraightPoint.Y,
                                                                                   PStraightPoint.Z));
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, 4, 5));
                                // The second line and arc reuse point 4 (the extension end) and
                                // continue with IDs 5 to 7. They depend on exactly seven points
                                // having been added in this order.
                                member.BaseFigure.Elements.Add(new VnArc(++elementID, 5, 6, 7));
                            }
                            else
                            {
                                // Without an extension no d is used. The corner comes from half
                                // the azm angle of MP2's X and Y.
                                MP2 = M3Basic.shozhx(PstartPoint, PendPoint, PPoint, 1, PPoint);
                                double angl = M3Basic.azm(0, 0, MP2.X, MP2.Y) * 0.5;
                                // With no extension, the bend centre sits at b / tan(half the
                                // corner angle) along the local X axis. A zero or straight corner
                                // angle makes tan zero or undefined.
                                PExtendPoint = new OBDENORPoint3D(b / Math.Tan(angl), b, 0);
                                double ang = beginningFigure.Angle / 180 * 3.141592654;
                                // PExtendPoint, at height b, is the centre from which the hook end
                                // and middle are measured. Angle 90 gives ang1 = pi and ang2 =
                                // 5pi/4.
                                double ang1 = (3.141592654 * 1.5) - ang;
                                double ang2 = (3.141592654 * 1.5) - (ang * 0.5);
                                // With ang1 = pi the hook end lies b to the left of the centre, at
                                // (PExtendPoint.X - b, b, 0).
                                PHookEndPoint = new OBDENORPoint3D(b * Math.Cos(ang1) + PExtendPoint.X, b * Math.Sin(ang1) + PExtendPoint.Y, 0);
                                PHookStartPoint = new OBDENORPoint3D(b * Math.Cos(ang2) + PExtendPoint.X, b * Math.Sin(ang2) + PExtendPoint.Y, 0);
                                PStraightPoint = new OBDENORPoint3D(PExtendPoint.X, 0, 0);

                                double HooL = beginningFigure.HookLength;
                                // The hook tail direction is perpendicular to the bend end angle.
                                // The tail runs HookLength from the hook end point.
                                double HooD = ang1 - (3.141592654 * 0.5);
                                PHookCenPoint = new OBDENORPoint3D(PHookEndPoint.X + HooL * Math.Cos(HooD),
                                                                PHookEndPoint.Y + HooL * Math.Sin(HooD),
                                                                0);
                                // PPoint1 is the straight point on the local X axis under the
                                // centre. It becomes point 4, from which the element loop then
                                // continues.
                                PPoint1 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PStraightPoint);
                                PPoint2 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookEndPoint);
                                PPoint3 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookStartPoint);
                                PHookUpPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookCenPoint);

                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PHookUpPoint.X, PHookUpPoint.Y, PHookUpPoint.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint2.X, PPoint2.Y, PPoint2.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint3.X, PPoint3.Y, PPoint3.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint1.X, PPoint1.Y, PPoint1.Z));
                                // Like above, the fixed IDs 1 to 4 assume these four points were
                                // the first ones added.
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, 1, 2));
                                member.BaseFigure.Elements.Add(new VnArc(++elementID, 2, 3, 4));
                            }
                        }
                    }
                }
                else
                {
                    // For an open bar, both the Free and Hook start shapes are built from the
                    // first element's own start and end points.
                    PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                    startPoint.Y,
                                                    startPoint.Z);
                    PendPoint = new OBDENORPoint3D(endPoint.X,
                                                endPoint.Y,
                                                endPoint.Z);
                    if (string.Compare(beginningFigure.Type, "Free") == 0)
                    {
                        // A Free extension is built only on a straight first element. With an arc
                        // or circle, the pointID == 0 check below adds the plain start point
                        // instead.
                        if (baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines)
                        {
                            // The negative length moves the new point backwards from the start,
                            // away from the end. This prolongs the first line by ExtendLength
                            // before the original start.
                            PPoint1 = M3Basic.sxyz(PstartPoint,
                                                    PendPoint,
                                                    -beginningFigure.ExtendLength);

                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint1.X,
                                                                               PPoint1.Y,
                                                                               PPoint1.Z));
                            // The original start is added as point 2, after the extension point,
                            // so the first loop element is written from point 2.
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PstartPoint.X,
                                                                               PstartPoint.Y,
                                                                               PstartPoint.Z));
                            // The extension line joins point 1 (extended) to point 2 (original
                            // start). The loop then continues from point 2.
                            member.BaseFigure.Elements.Add(new VnLine(++elementID, 1, 2));
                        }
                    }
                    else
                    {
                        PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                    startPoint.Y,
                                                    startPoint.Z);
                        PendPoint = new OBDENORPoint3D(endPoint.X,
                                                    endPoint.Y,
                                                    endPoint.Z);
                        // For an open hook the third reference point comes from the end figure's
                        // AddPoint. It fixes the plane the hook bends in.
                        PPoint = new OBDENORPoint3D(beginningFigure.AddPoint.X,
                                                beginningFigure.AddPoint.Y,
                                                beginningFigure.AddPoint.Z);
                        // As in the closed case, b is half of R plus the bar radius. For example,
                        // R = 30 with diameter 16 gives b = 23, and the PC type gives b = 15.
                        a = beginningFigure.R;
                        b = a * 0.5 + barR;
                        double HooL = beginningFigure.HookLength;
                        double ang = beginningFigure.Angle / 180 * 3.141592654;
                        double ang1 = (3.141592654 * 1.5) - ang;
                        double ang2 = (3.141592654 * 1.5) - (ang * 0.5);
                        double HooD = ang1 - (3.141592654 * 0.5);
                        PPoint1 = new OBDENORPoint3D(0, 0, 0);
                        PPoint2 = new OBDENORPoint3D(0, 0, 0);
                        PPoint3 = new OBDENORPoint3D(0, 0, 0);
                        PHookUpPoint = new OBDENORPoint3D(0, 0, 0);
                        // The hook is written only when the first element is a line. Otherwise
                        // the bar starts at its first point.
                        if (baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines)
                        {
                            // PPoint1 comes from IxvaBex.GetOnLinePoint with the negated extension
                            // length, and the hook is placed relative to it instead of the
                            // original start.
                            PPoint1 = IxvaBex.GetOnLinePoint(PstartPoint,
                                                            PendPoint,
                                                            -beginningFigure.ExtendLength);
                            PExtendPoint = new OBDENORPoint3D(0, b, 0);
                            // Angle 180 gives ang1 = pi/2 and ang2 = pi. With b = 25 the hook end
                            // is (0, 50, 0) and the arc middle is (-25, 25, 0) in the local frame.
                            PHookEndPoint = new OBDENORPoint3D(b * Math.Cos(ang1), b + b * Math.Sin(ang1), 0);
                            PHookStartPoint = new OBDENORPoint3D(b * Math.Cos(ang2), b + b * Math.Sin(ang2), 0);
                            // With Angle 180, HooD is 0, so the tail runs along the local +X axis
                            // from the hook end for HookLength.
                            PHookCenPoint = new OBDENORPoint3D(PHookEndPoint.X + HooL * Math.Cos(HooD),
                                                            PHookEndPoint.Y + HooL * Math.Sin(HooD),
                                                            0);
                            // All three hook points are mapped with PPoint1 and the first line's
                            // end as the first two reference points and AddPoint as the third.
                            PPoint2 = M3Basic.daizhx(PPoint1, PendPoint, PPoint, 1, PHookEndPoint);
                            PPoint3 = M3Basic.daizhx(PPoint1, PendPoint, PPoint, 1, PHookStartPoint);
                            PHookUpPoint = M3Basic.daizhx(PPoint1, PendPoint, PPoint, 1, PHookCenPoint);
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PHookUpPoint.X,
                                                                               PHookUpPoint.Y,
                                                                               PHookUpPoint.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint2.X,
                                                                               PPoint2.Y,
                                                                               PPoint2.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint3.X,
                                                                               PPoint3.Y,
                                                                               PPoint3.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint1.X,
                                                                               PPoint1.Y,
                                                                               PPoint1.Z));
                            member.BaseFigure.Elements.Add(new VnLine(++elementID, 1, 2));
                            member.BaseFigure.Elements.Add(new VnArc(++elementID, 2, 3, 4));
                            // Only with an extension is the original start added as point 5. Otherwise
                            // point 4 (PPoint1) is the last point, and the element loop continues from
                            // it.
                            if (beginningFigure.ExtendLength > 0)
                            {
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                PstartPoint.X,
                                                                                PstartPoint.Y,
                                                                                PstartPoint.Z));
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, 4, 5));
                            }
                        }
                    }
                }
                // A start shape that adds no point leaves the bar to start at its first point.
                if (pointID == 0)
                {
                    member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, startPoint.X, startPoint.Y, startPoint.Z));
                }
            }
            else
            {
                // With no end treatment, the first output point is the original start, with ID 1.
                // Every later element joins from pointID - 1, so the last point added before the
                // loop must always be the current start of the bar.
                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, startPoint.X, startPoint.Y, startPoint.Z));
            }

            // Each input element appends points only after the last one added and takes pointID -
            // 1 or an earlier ID as its start. Input point IDs are used only to look up
            // coordinates, never copied.
            for (int count = 0; count < elementCount; count++)
            {
                MdElement element = baseFigure.Elements[count];
                // MdLines is handled first, so it never reaches the last-element skip or the
                // fillet logic.
                if (element is MdLines)
                {
                    MdLines arc = (MdLines)element;
                    // MdLines elements are always straight and never get a fillet.
                    endPoint = this.getPoint(baseFigure.BasePoints, arc.EndPointID);
                    //次の点を登録
                    member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, endPoint.X, endPoint.Y, endPoint.Z));

                    //要素を登録(直線)
                    member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 1, pointID));
                }
                else
                {
                    if (count == (elementCount - 1))
                    {
                        // For example, a closed figure of four MdLine elements with a start Hook
                        // writes elements 0 to 2 here and stops at element 3.
                        if (IsSameMeshOut &&
                            (string.Compare(beginningFigure.Type, "Hook") == 0 && (baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines) ||
                             string.Compare(endingFigure.Type, "Hook") == 0 && element is MdLine))
                        {
                            // On a closed loop with a start or end hook, the last plain line or
                            // arc is not output here, as the hook rebuilds that corner. Lines made
                            // with MdLines are still output, because that branch is handled before
                            // this check.
                            break;
                        }
                    }
                    if (element is MdLine)
                    {
                        MdLine line = (MdLine)element;
                        // endPoint is read by the line's end ID and keeps that point's R, which
                        // decides whether a fillet is tried.
                        endPoint = this.getPoint(baseFigure.BasePoints, line.EndPointID);
                        bool IsArcCreate = true;
                        // A corner fillet is drawn only when the end point carries a radius R, the
                        // element is not the last one, and the next element is not an arc. An arc
                        // already supplies its own bend.
                        if (endPoint.R == 0 || count == (elementCount - 1)) IsArcCreate = false;
                        if (count < (elementCount - 1))
                        {
                            // For example, with lines L1 and L2 followed by arc A3: L1 gets a
                            // fillet if its end carries R, L2 does not because an arc follows, and
                            // A3 is handled as an arc.
                            MdElement elementEx = baseFigure.Elements[count + 1];
                            if (elementEx is MdArc) IsArcCreate = false;
                        }

                        if (IsArcCreate)
                        {
                            // startPoint is this line's start and computationPoint is the next
                            // element's end, so rSetLines gets both legs of the corner meeting at
                            // endPoint.
                            startPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[count]);
                            computationPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[count + 1]);
                            // A positive return from rSetLines means no fillet could be built. The
                            // code then falls back to a sharp corner through the original end
                            // point, so the chain stays connected either way.
                            int iRet = M3Basic.rSetLines(iWireType, barR, startPoint, endPoint, computationPoint, out PPoint1, out PPoint2, out PPoint3);
                            // Zero or a negative return counts as success, and only a positive
                            // value drops back to a sharp corner.
                            if (0 < iRet)
                            {
                                IsArcCreate = false;
                            }
                            else
                            {
                                // Three points are added for the fillet: the end of the straight
                                // part, the arc middle and the arc end. The straight line runs
                                // from the previous last point (pointID - 3) to the first of
                                // these, and the arc spans all three.
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint1.X, PPoint1.Y, PPoint1.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint2.X, PPoint2.Y, PPoint2.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint3.X, PPoint3.Y, PPoint3.Z));

                                //要素を登録(直線)
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 3, pointID - 2));

                                //要素を登録(円弧)
                                member.BaseFigure.Elements.Add(new VnArc(++elementID, pointID - 2, pointID - 1, pointID));
                            }
                        }
                        //円弧出力なれば
                        if (!IsArcCreate)
                        {
                            //次の点を登録
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, endPoint.X, endPoint.Y, endPoint.Z));

                            //要素を登録(直線)
                            member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 1, pointID));
                        }

                    }
                    else if (element is MdArc)
                    {
                        // The arc start is the last point already added. Only the middle and end
                        // are appended.
                        endPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[count]);
                        // For example, with 7 as the last point the arc adds 8 (middle) and 9
                        // (end) and is written as 7-8-9.
                        MdPoint3DR midPoint = this.getMidPoint(baseFigure.BasePoints, baseFigure.Elements[count]);

                        //次の点を登録
                        member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, midPoint.X, midPoint.Y, midPoint.Z));
                        member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, endPoint.X, endPoint.Y, endPoint.Z));


                        //要素を登録(円弧)
                        member.BaseFigure.Elements.Add(new VnArc(++elementID, pointID - 2, pointID - 1, pointID));
                    }
                    else if (element is MdCircle)
                    {
                        // A circle is written as one three-point arc from its first point through
                        // its second to its third. The first point is not added again.
                        startPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[count]);
                        endPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[count]);
                        // The circle's middle is read through getMidPoint, which uses PointID2 for
                        // circles.
                        MdPoint3DR midPoint = this.getMidPoint(baseFigure.BasePoints, baseFigure.Elements[count]);

                        //次の点を登録
                        member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, midPoint.X, midPoint.Y, midPoint.Z));
                        member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, endPoint.X, endPoint.Y, endPoint.Z));

                        //要素を登録(円弧)
                        member.BaseFigure.Elements.Add(new VnArc(++elementID, pointID - 2, pointID - 1, pointID));    
                    }
                }
            }

            // The last element's points are re-read, because the loop above overwrote these
            // variables.
            startPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);
            // The end shape depends only on the ending figure. For a closed bar, only a Hook on a
            // straight last element adds anything.
            endPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);
            // Same test as at the start: a Hook, or a Free end with a positive extension.
            if (string.Compare(endingFigure.Type, "Free") == 0 && endingFigure.ExtendLength > 0 ||
                string.Compare(endingFigure.Type, "Hook") == 0)
            {
                if (IsSameMeshOut)
                {
                    if (string.Compare(endingFigure.Type, "Hook") == 0)
                    {
                        if (baseFigure.Elements[elementCount - 1] is MdLine || baseFigure.Elements[elementCount - 1] is MdLines)
                        {
                            // In the closed case, start and end are swapped, so the local frame
                            // looks back along the last element from its end point. The third
                            // reference point is the end of the first element.
                            endPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);
                            // After the swap, PstartPoint is the end of the last element and
                            // PendPoint is its start.
                            startPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);

                            PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                        startPoint.Y,
                                                        startPoint.Z);
                            PendPoint = new OBDENORPoint3D(endPoint.X,
                                                        endPoint.Y,
                                                        endPoint.Z);

                            // The third reference point is the end of the first element, matching
                            // the start section, which used the start of the last element.
                            computationPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[0]);
                            PPoint = new OBDENORPoint3D(computationPoint.X,
                                                    computationPoint.Y,
                                                    computationPoint.Z);

                            a = endingFigure.R;
                            b = a * 0.5 + barR;
                            if (endingFigure.ExtendLength > 0)
                            {
                                // -1 sets the frame from the end. With an extension the order of
                                // points is straight part, corner arc, extension, hook arc, then
                                // tail.
                                MP2 = M3Basic.shozhx(PstartPoint, PendPoint, PPoint, -1, PPoint);
                                d = M3Basic.azm(MP2);
                                double ExE1 = endingFigure.ExtendLength;
                                PExtendPoint = new OBDENORPoint3D(ExE1 * Math.Cos(d), ExE1 * Math.Sin(d), 0);
                                // At this end the hook centre is offset by +b, while the start
                                // uses -b.
                                PCenPoint = M3Basic.trans(0, b, 0, PExtendPoint, d);
                                double ang = endingFigure.Angle / 180 * 3.141592654;
                                // ang1 = Angle - pi/2 here, the negative of the start's pi/2 -
                                // Angle. Angle 135 gives about 0.785 rad.
                                double ang1 = ang - (3.141592654 * 0.5);
                                PHookEndPoint = M3Basic.trans(b * Math.Cos(ang1), b * Math.Sin(ang1), 0, PCenPoint, d);
                                double ang2 = (ang * 0.5) - (3.141592654 * 0.5);
                                PHookStartPoint = M3Basic.trans(b * Math.Cos(ang2), b * Math.Sin(ang2), 0, PCenPoint, d);
                                double HooL = endingFigure.HookLength;
                                // HooD adds pi/2 here, where the start subtracts it.
                                double HooD = d + ang1 + (3.141592654 * 0.5);
                                PStraightEndPoint = M3Basic.sxy(PHookEndPoint, HooD, HooL);
                                double cen;
                                // The direction d is folded into the range -pi..pi before halving.
                                // For example, d = 5.5 rad gives cen = (5.5 - 6.283) / 2, about
                                // -0.39.
                                if (d > 3.141592654)
                                {
                                    cen = (d - (3.141592654 * 2)) * 0.5;
                                }
                                else
                                {
                                    cen = d * 0.5;
                                }
                                // The absolute value keeps the centre distance positive when cen
                                // is negative. A cen of zero divides by zero.
                                double bS = Math.Abs(b / Math.Sin(cen));
                                // PSCenPoint lies bS from the origin in direction cen. With b = 25
                                // and cen = -pi/4, bS is about 35.36 and the point is about (25,
                                // -25, 0).
                                PSCenPoint = new OBDENORPoint3D(bS * Math.Cos(cen), bS * Math.Sin(cen), 0);
                                PStraightPoint = new OBDENORPoint3D(PCenPoint.X, 0, 0);
                                double StrD1 = d - (3.141592654 * 0.5);
                                PSStartPoint = M3Basic.sxy(PSCenPoint, StrD1, b);
                                double StrD2 = cen + 3.141592654;
                                PSEndPoint = M3Basic.sxy(PSCenPoint, StrD2, b);

                                PPoint1 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PExtendPoint);
                                PPoint2 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PHookEndPoint);
                                PPoint3 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PHookStartPoint);
                                PHookUpPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PStraightEndPoint);
                                PStraightPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PStraightPoint);
                                PSStartPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PSStartPoint);
                                PSEndPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PSEndPoint);

                                // This line joins the last loop point to the corner straight
                                // point, closing the loop before the hook.
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PStraightPoint.X, PStraightPoint.Y, PStraightPoint.Z));
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 1, pointID));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PSEndPoint.X, PSEndPoint.Y, PSEndPoint.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PSStartPoint.X, PSStartPoint.Y, PSStartPoint.Z));
                                member.BaseFigure.Elements.Add(new VnArc(++elementID, pointID - 2, pointID - 1, pointID));

                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint1.X, PPoint1.Y, PPoint1.Z));
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 1, pointID));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint3.X, PPoint3.Y, PPoint3.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint2.X, PPoint2.Y, PPoint2.Z));
                                member.BaseFigure.Elements.Add(new VnArc(++elementID, pointID - 2, pointID - 1, pointID));

                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PHookUpPoint.X, PHookUpPoint.Y, PHookUpPoint.Z));
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 1, pointID));
                            }
                            else
                            {
                                // Without an extension the frame flag is 1 even at this end, the
                                // same as at the start.
                                MP2 = M3Basic.shozhx(PstartPoint, PendPoint, PPoint, 1, PPoint);
                                // Without an extension the end reuses the start's geometry, but
                                // adds PStraightPoint first so the chain continues from the last
                                // loop point.
                                double angl = M3Basic.azm(0, 0, MP2.X, MP2.Y) * 0.5;
                                PExtendPoint = new OBDENORPoint3D(b / Math.Tan(angl), b, 0);
                                double ang = endingFigure.Angle / 180 * 3.141592654;
                                double ang1 = (3.141592654 * 1.5) - ang;
                                double ang2 = (3.141592654 * 1.5) - (ang * 0.5);
                                PHookEndPoint = new OBDENORPoint3D(b * Math.Cos(ang1) + PExtendPoint.X, b * Math.Sin(ang1) + PExtendPoint.Y, 0);
                                PHookStartPoint = new OBDENORPoint3D(b * Math.Cos(ang2) + PExtendPoint.X, b * Math.Sin(ang2) + PExtendPoint.Y, 0);
                                PStraightPoint = new OBDENORPoint3D(PExtendPoint.X, 0, 0);

                                double HooL = endingFigure.HookLength;
                                double HooD = ang1 - (3.141592654 * 0.5);
                                PHookCenPoint = new OBDENORPoint3D(PHookEndPoint.X + HooL * Math.Cos(HooD),
                                                                PHookEndPoint.Y + HooL * Math.Sin(HooD),
                                                                0);
                                PPoint1 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PStraightPoint);
                                PPoint2 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookEndPoint);
                                PPoint3 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookStartPoint);
                                PHookUpPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookCenPoint);
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint1.X, PPoint1.Y, PPoint1.Z));
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 1, pointID));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint3.X, PPoint3.Y, PPoint3.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint2.X, PPoint2.Y, PPoint2.Z));
                                member.BaseFigure.Elements.Add(new VnArc(++elementID, pointID - 2, pointID - 1, pointID));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PHookUpPoint.X, PHookUpPoint.Y, PHookUpPoint.Z));
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 1, pointID));
                            }
                        }
                    }
                }
                else
                {
                    // For an open bar the end shapes are built from the last element's own start
                    // and end points.
                    PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                    startPoint.Y,
                                                    startPoint.Z);
                    PendPoint = new OBDENORPoint3D(endPoint.X,
                                                endPoint.Y,
                                                endPoint.Z);
                    if (string.Compare(endingFigure.Type, "Free") == 0)
                    {
                        // An end extension is built only on a straight last element. After an arc
                        // or circle, the bar simply stops at its last point.
                        if (baseFigure.Elements[elementCount - 1] is MdLine || baseFigure.Elements[elementCount - 1] is MdLines)
                        {
                            // The end and start are passed in reverse order, so the negative
                            // length moves the point past the end of the last line.
                            PPoint1 = M3Basic.sxyz(PendPoint,
                                                    PstartPoint,
                                                    -endingFigure.ExtendLength);
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint1.X,
                                                                               PPoint1.Y,
                                                                               PPoint1.Z));
                            // The extension line goes from the last element's end to the new
                            // point.
                            member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 1, pointID));
                        }
                    }
                    else
                    {
                        PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                    startPoint.Y,
                                                    startPoint.Z);
                        PendPoint = new OBDENORPoint3D(endPoint.X,
                                                    endPoint.Y,
                                                    endPoint.Z);
                        // The ending figure's AddPoint is the third reference point for the end
                        // hook.
                        PPoint = new OBDENORPoint3D(endingFigure.AddPoint.X,
                                                endingFigure.AddPoint.Y,
                                                endingFigure.AddPoint.Z);
                        a = endingFigure.R;
                        b = a * 0.5 + barR;
                        double HooL = endingFigure.HookLength;
                        double ang = endingFigure.Angle / 180 * 3.141592654;
                        double ang1 = (3.141592654 * 1.5) - ang;
                        double ang2 = (3.141592654 * 1.5) - (ang * 0.5);
                        double HooD = ang1 - (3.141592654 * 0.5);
                        PPoint1 = new OBDENORPoint3D(0, 0, 0);
                        PPoint2 = new OBDENORPoint3D(0, 0, 0);
                        PPoint3 = new OBDENORPoint3D(0, 0, 0);
                        PHookUpPoint = new OBDENORPoint3D(0, 0, 0);
                        if (baseFigure.Elements[elementCount - 1] is MdLine || baseFigure.Elements[elementCount - 1] is MdLines)
                        {
                            // The last line's end and start are passed in the opposite order from
                            // the start section, and the extension length is negated the same way.
                            PPoint1 = IxvaBex.GetOnLinePoint(PendPoint,
                                                            PstartPoint,
                                                            -endingFigure.ExtendLength);
                            PExtendPoint = new OBDENORPoint3D(0, b, 0);
                            PHookEndPoint = new OBDENORPoint3D(b * Math.Cos(ang1), b + b * Math.Sin(ang1), 0);
                            PHookStartPoint = new OBDENORPoint3D(b * Math.Cos(ang2), b + b * Math.Sin(ang2), 0);
                            PHookCenPoint = new OBDENORPoint3D(PHookEndPoint.X + HooL * Math.Cos(HooD),
                                                            PHookEndPoint.Y + HooL * Math.Sin(HooD),
                                                            0);
                            // The hook is mapped with PPoint1 and the last line's start as the
                            // first two reference points, so the last line is used in reverse.
                            PPoint2 = M3Basic.daizhx(PPoint1, PstartPoint, PPoint, 1, PHookEndPoint);
                            PPoint3 = M3Basic.daizhx(PPoint1, PstartPoint, PPoint, 1, PHookStartPoint);
                            PHookUpPoint = M3Basic.daizhx(PPoint1, PstartPoint, PPoint, 1, PHookCenPoint);

                            // Without an extension, the hook arc starts directly at the last
                            // element's end point.
                            if (endingFigure.ExtendLength > 0)
                            {
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                PPoint1.X,
                                                                                PPoint1.Y,
                                                                                PPoint1.Z));
                                member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 1, pointID));
                            }
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint3.X,
                                                                               PPoint3.Y,
                                                                               PPoint3.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint2.X,
                                                                               PPoint2.Y,
                                                                               PPoint2.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PHookUpPoint.X,
                                                                               PHookUpPoint.Y,
                                                                               PHookUpPoint.Z));
                            // The arc runs from the point before the hook through PPoint3 to
                            // PPoint2. These are IDs pointID - 3, -2 and -1, because the hook-up
                            // point was added last. A final line then goes from PPoint2 to the
                            // hook-up point.
                            member.BaseFigure.Elements.Add(new VnArc(++elementID, pointID - 3, pointID - 2, pointID - 1));
                            member.BaseFigure.Elements.Add(new VnLine(++elementID, pointID - 1, pointID));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same geometry as addWireBase, but every element carries a position ID for the PC clash
        /// check. Any geometry change must be made in both methods to keep them matching.
        /// </summary>
        public void addWireBase2(int iWireType, VnInWireMember member, MdBarBaseFigure baseFigure,
                                MdBarEdgeType beginningFigure, MdBarEdgeType endingFigure)
        {
            // The counters work as in addWireBase, so the same input gives the same point and
            // element IDs in both methods.
            int elementID = 0;
            int pointID = 0;
            MdPoint3DR startPoint, endPoint, computationPoint;
            bool IsSameMeshOut = false;
            OBDENORPoint3D MP2;
            OBDENORPoint3D PstartPoint;
            OBDENORPoint3D PendPoint;
            OBDENORPoint3D PPoint;
            OBDENORPoint3D PCenPoint;
            OBDENORPoint3D PPoint1;
            OBDENORPoint3D PPoint2;
            OBDENORPoint3D PPoint3;
            OBDENORPoint3D PExtendPoint;
            OBDENORPoint3D PHookUpPoint;
            OBDENORPoint3D PHookCenPoint;
            OBDENORPoint3D PHookStartPoint;
            OBDENORPoint3D PHookEndPoint;
            OBDENORPoint3D PStraightPoint;
            OBDENORPoint3D PStraightEndPoint;
            OBDENORPoint3D PSCenPoint;
            OBDENORPoint3D PSStartPoint;
            OBDENORPoint3D PSEndPoint;
            double a;
            double b;
            double d;
            double barR = baseFigure.OutsideDiameter * 0.5;
            // As in addWireBase, type 1 uses zero bar radius.
            if(iWireType == 1) barR = 0;
            int elementCount = baseFigure.Elements.Count;

            startPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[0]);
            endPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[0]);
            // computationPoint holds the end of the last element, and its ID is compared with the
            // first element's start to detect a closed bar.
            computationPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);

            // Position IDs of the first and last base elements. Hook arcs at the ends are given at
            // least these values.
            int startElementPositon = this.getElementPosition(baseFigure.Elements[0]);
            int endElementPositon = this.getElementPosition(baseFigure.Elements[elementCount - 1]);
            // ElementPositon is the position written on each added element. It starts as the first
            // element's position, becomes the figure's PositionID when a start shape applies, and
            // is then set per element in the loop.
            int ElementPositon = this.getElementPosition(baseFigure.Elements[0]);

            member.BaseFigure.OutsideDiameter = baseFigure.OutsideDiameter;
            // The closed-bar test compares point IDs, as in addWireBase.
            if (startPoint.PointID == computationPoint.PointID)
            {
                IsSameMeshOut = true;
            }

            if (string.Compare(beginningFigure.Type, "Free") == 0 && beginningFigure.ExtendLength > 0 ||
                string.Compare(beginningFigure.Type, "Hook") == 0)
            {
                // Added end elements take the position ID of the end figure instead of the first
                // element.
                ElementPositon = beginningFigure.PositionID;
                if (IsSameMeshOut)
                {
                    if (string.Compare(beginningFigure.Type, "Hook") == 0)
                    {
                        if (baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines)
                        {
                            PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                        startPoint.Y,
                                                        startPoint.Z);
                            PendPoint = new OBDENORPoint3D(endPoint.X,
                                                        endPoint.Y,
                                                        endPoint.Z);

                            computationPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);
                            PPoint = new OBDENORPoint3D(computationPoint.X,
                                                    computationPoint.Y,
                                                    computationPoint.Z);

                            a = beginningFigure.R;
                            b = a * 0.5 + barR;
                            PPoint1 = new OBDENORPoint3D(0, 0, 0);
                            PPoint2 = new OBDENORPoint3D(0, 0, 0);
                            PPoint3 = new OBDENORPoint3D(0, 0, 0);
                            PHookUpPoint = new OBDENORPoint3D(0, 0, 0);

                            if (beginningFigure.ExtendLength > 0)
                            {
                                MP2 = M3Basic.shozhx(PstartPoint, PendPoint, PPoint, 1, PPoint);
                                d = M3Basic.azm(MP2);
                                double ExE1 = beginningFigure.ExtendLength;
                                PExtendPoint = new OBDENORPoint3D(ExE1 * Math.Cos(d), ExE1 * Math.Sin(d), 0);
                                PCenPoint = M3Basic.trans(0, -b, 0, PExtendPoint, d);
                                double ang = beginningFigure.Angle / 180 * 3.141592654;
                                double ang1 = (3.141592654 * 0.5) - ang;
                                PHookEndPoint = M3Basic.trans(b * Math.Cos(ang1), b * Math.Sin(ang1), 0, PCenPoint, d);
                                double ang2 = (3.141592654 * 0.5) - (ang * 0.5);
                                PHookStartPoint = M3Basic.trans(b * Math.Cos(ang2), b * Math.Sin(ang2), 0, PCenPoint, d);
                                double HooL = beginningFigure.HookLength;
                                double HooD = d + ang1 - (3.141592654 * 0.5);
                                PStraightEndPoint = M3Basic.sxy(PHookEndPoint, HooD, HooL);
                                double cen = d * 0.5;
                                PSCenPoint = new OBDENORPoint3D((b / Math.Tan(cen)), b, 0);
                                PStraightPoint = new OBDENORPoint3D(PCenPoint.X, 0, 0);
                                double StrD1 = d + (3.141592654 * 0.5);
                                PSStartPoint = M3Basic.sxy(PSCenPoint, StrD1, b);
                                double StrD2 = cen + 3.141592654;
                                PSEndPoint = M3Basic.sxy(PSCenPoint, StrD2, b);
                                PPoint1 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PExtendPoint);
                                PPoint2 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookEndPoint);
                                PPoint3 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookStartPoint);
                                PHookUpPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PStraightEndPoint);

                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PHookUpPoint.X, PHookUpPoint.Y, PHookUpPoint.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint2.X, PPoint2.Y, PPoint2.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint3.X, PPoint3.Y, PPoint3.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint1.X, PPoint1.Y, PPoint1.Z));
                                // Fixed IDs 1 to 4 are correct only because these are the first
                                // points added.
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, 1, 2, ElementPositon));
                                member.BaseFigure.Elements.Add(new VnInArc(++elementID, 2, 3, 4, ElementPositon));

                                PStraightPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PStraightPoint);
                                PSStartPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PSStartPoint);
                                PSEndPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PSEndPoint);
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PSStartPoint.X, PSStartPoint.Y, PSStartPoint.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PSEndPoint.X, PSEndPoint.Y, PSEndPoint.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PStraightPoint.X, PStraightPoint.Y, PStraightPoint.Z));
                                // All four closed-hook elements carry the beginning figure's
                                // PositionID. Raising the position to startElementPositon happens
                                // only on the open-hook path.
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, 4, 5, ElementPositon));
                                member.BaseFigure.Elements.Add(new VnInArc(++elementID, 5, 6, 7, ElementPositon));
                            }
                            else
                            {
                                MP2 = M3Basic.shozhx(PstartPoint, PendPoint, PPoint, 1, PPoint);
                                double angl = M3Basic.azm(0, 0, MP2.X, MP2.Y) * 0.5;
                                PExtendPoint = new OBDENORPoint3D(b / Math.Tan(angl), b, 0);
                                double ang = beginningFigure.Angle / 180 * 3.141592654;
                                double ang1 = (3.141592654 * 1.5) - ang;
                                double ang2 = (3.141592654 * 1.5) - (ang * 0.5);
                                PHookEndPoint = new OBDENORPoint3D(b * Math.Cos(ang1) + PExtendPoint.X, b * Math.Sin(ang1) + PExtendPoint.Y, 0);
                                PHookStartPoint = new OBDENORPoint3D(b * Math.Cos(ang2) + PExtendPoint.X, b * Math.Sin(ang2) + PExtendPoint.Y, 0);
                                PStraightPoint = new OBDENORPoint3D(PExtendPoint.X, 0, 0);

                                double HooL = beginningFigure.HookLength;
                                double HooD = ang1 - (3.141592654 * 0.5);
                                PHookCenPoint = new OBDENORPoint3D(PHookEndPoint.X + HooL * Math.Cos(HooD),
                                                                PHookEndPoint.Y + HooL * Math.Sin(HooD),
                                                                0);
                                PPoint1 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PStraightPoint);
                                PPoint2 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookEndPoint);
                                PPoint3 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookStartPoint);
                                PHookUpPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookCenPoint);

                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PHookUpPoint.X, PHookUpPoint.Y, PHookUpPoint.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint2.X, PPoint2.Y, PPoint2.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint3.X, PPoint3.Y, PPoint3.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint1.X, PPoint1.Y, PPoint1.Z));
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, 1, 2, ElementPositon));
                                member.BaseFigure.Elements.Add(new VnInArc(++elementID, 2, 3, 4, ElementPositon));
                            }
                        }
                    }
                }
                else
                {
                    PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                    startPoint.Y,
                                                    startPoint.Z);
                    PendPoint = new OBDENORPoint3D(endPoint.X,
                                                endPoint.Y,
                                                endPoint.Z);
                    if (string.Compare(beginningFigure.Type, "Free") == 0)
                    {
                        if (baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines)
                        {
                            PPoint1 = M3Basic.sxyz(PstartPoint,
                                                    PendPoint,
                                                    -beginningFigure.ExtendLength);

                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint1.X,
                                                                               PPoint1.Y,
                                                                               PPoint1.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PstartPoint.X,
                                                                               PstartPoint.Y,
                                                                               PstartPoint.Z));
                            // The extension line takes the beginning figure's PositionID, not the
                            // first element's.
                            member.BaseFigure.Elements.Add(new VnInLine(++elementID, 1, 2, ElementPositon));
                        }
                    }
                    else
                    {
                        PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                    startPoint.Y,
                                                    startPoint.Z);
                        PendPoint = new OBDENORPoint3D(endPoint.X,
                                                    endPoint.Y,
                                                    endPoint.Z);
                        PPoint = new OBDENORPoint3D(beginningFigure.AddPoint.X,
                                                beginningFigure.AddPoint.Y,
                                                beginningFigure.AddPoint.Z);
                        a = beginningFigure.R;
                        b = a * 0.5 + barR;
                        double HooL = beginningFigure.HookLength;
                        double ang = beginningFigure.Angle / 180 * 3.141592654;
                        double ang1 = (3.141592654 * 1.5) - ang;
                        double ang2 = (3.141592654 * 1.5) - (ang * 0.5);
                        double HooD = ang1 - (3.141592654 * 0.5);
                        PPoint1 = new OBDENORPoint3D(0, 0, 0);
                        PPoint2 = new OBDENORPoint3D(0, 0, 0);
                        PPoint3 = new OBDENORPoint3D(0, 0, 0);
                        PHookUpPoint = new OBDENORPoint3D(0, 0, 0);
                        if (baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines)
                        {
                            PPoint1 = IxvaBex.GetOnLinePoint(PstartPoint,
                                                            PendPoint,
                                                            -beginningFigure.ExtendLength);
                            PExtendPoint = new OBDENORPoint3D(0, b, 0);
                            PHookEndPoint = new OBDENORPoint3D(b * Math.Cos(ang1), b + b * Math.Sin(ang1), 0);
                            PHookStartPoint = new OBDENORPoint3D(b * Math.Cos(ang2), b + b * Math.Sin(ang2), 0);
                            PHookCenPoint = new OBDENORPoint3D(PHookEndPoint.X + HooL * Math.Cos(HooD),
                                                            PHookEndPoint.Y + HooL * Math.Sin(HooD),
                                                            0);
                            PPoint2 = M3Basic.daizhx(PPoint1, PendPoint, PPoint, 1, PHookEndPoint);
                            PPoint3 = M3Basic.daizhx(PPoint1, PendPoint, PPoint, 1, PHookStartPoint);
                            PHookUpPoint = M3Basic.daizhx(PPoint1, PendPoint, PPoint, 1, PHookCenPoint);
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PHookUpPoint.X,
                                                                               PHookUpPoint.Y,
                                                                               PHookUpPoint.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint2.X,
                                                                               PPoint2.Y,
                                                                               PPoint2.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint3.X,
                                                                               PPoint3.Y,
                                                                               PPoint3.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint1.X,
                                                                               PPoint1.Y,
                                                                               PPoint1.Z));
                            member.BaseFigure.Elements.Add(new VnInLine(++elementID, 1, 2, ElementPositon));
                            int tmpPosition = ElementPositon;
                            // The hook arc's position is raised to the first element's position when
                            // it is lower. The hook's straight parts keep the figure's own position.
                            if (tmpPosition < startElementPositon) tmpPosition = startElementPositon;
                            member.BaseFigure.Elements.Add(new VnInArc(++elementID, 2, 3, 4, tmpPosition));
                            if (beginningFigure.ExtendLength > 0)
                            {
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                PstartPoint.X,
                                                                                PstartPoint.Y,
                                                                                PstartPoint.Z));
                                // Point 5 exists only when there is an extension, as in addWireBase.
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, 4, 5, ElementPositon));
                            }
                        }
                    }
                }
                // A start shape that adds no point leaves the bar to start at its first point.
                if (pointID == 0)
                {
                    // The fallback start point is added as in addWireBase, so the loop can begin
                    // from point 1.
                    member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, startPoint.X, startPoint.Y, startPoint.Z));
                }
            }
            else
            {
                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, startPoint.X, startPoint.Y, startPoint.Z));
            }

            // The element loop matches addWireBase step for step and only adds each element's
            // PositionID to the lines and arcs.
            for (int count = 0; count < elementCount; count++)
            {
                MdElement element = baseFigure.Elements[count];
                // Inside the loop each element keeps its own position ID, which overrides the
                // end-figure value set above.
                ElementPositon = this.getElementPosition(baseFigure.Elements[count]);
                if (element is MdLines)
                {
                    MdLines arc = (MdLines)element;
                    endPoint = this.getPoint(baseFigure.BasePoints, arc.EndPointID);
                    //次の点を登録
                    member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, endPoint.X, endPoint.Y, endPoint.Z));

                    //要素を登録(直線)
                    member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 1, pointID, ElementPositon));
                }
                else
                {
                    if (count == (elementCount - 1))
                    {
                        if (IsSameMeshOut &&
                            (string.Compare(beginningFigure.Type, "Hook") == 0 && (baseFigure.Elements[0] is MdLine || baseFigure.Elements[0] is MdLines) ||
                             string.Compare(endingFigure.Type, "Hook") == 0 && element is MdLine))
                        {
                            // A closed loop with a start or end hook skips its last non-MdLines
                            // element, matching addWireBase.
                            break;
                        }
                    }
                    if (element is MdLine)
                    {
                        MdLine line = (MdLine)element;
                        endPoint = this.getPoint(baseFigure.BasePoints, line.EndPointID);
                        bool IsArcCreate = true;
                        if (endPoint.R == 0 || count == (elementCount - 1)) IsArcCreate = false;
                        if (count < (elementCount - 1))
                        {
                            MdElement elementEx = baseFigure.Elements[count + 1];
                            if (elementEx is MdArc) IsArcCreate = false;
                        }

                        if (IsArcCreate)
                        {
                            startPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[count]);
                            computationPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[count + 1]);
                            // Same fillet rule and the same rSetLines call as addWireBase, so the
                            // fillet points match between the two outputs.
                            int iRet = M3Basic.rSetLines(iWireType, barR, startPoint, endPoint, computationPoint, out PPoint1, out PPoint2, out PPoint3);
                            if (0 < iRet)
                            {
                                IsArcCreate = false;
                            }
                            else
                            {
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint1.X, PPoint1.Y, PPoint1.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint2.X, PPoint2.Y, PPoint2.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint3.X, PPoint3.Y, PPoint3.Z));

                                //要素を登録(直線)
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 3, pointID - 2, ElementPositon));

                                //要素を登録(円弧)
                                member.BaseFigure.Elements.Add(new VnInArc(++elementID, pointID - 2, pointID - 1, pointID, ElementPositon));
                            }
                        }
                        //円弧出力なれば
                        if (!IsArcCreate)
                        {
                            //次の点を登録
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, endPoint.X, endPoint.Y, endPoint.Z));

                            //要素を登録(直線)
                            member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 1, pointID, ElementPositon));
                        }

                    }
                    else if (element is MdArc)
                    {
                        // The arc takes its own element's PositionID, which was read at the top of
                        // this pass.
                        endPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[count]);
                        MdPoint3DR midPoint = this.getMidPoint(baseFigure.BasePoints, baseFigure.Elements[count]);

                        //次の点を登録
                        member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, midPoint.X, midPoint.Y, midPoint.Z));
                        member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, endPoint.X, endPoint.Y, endPoint.Z));


                        //要素を登録(円弧)
                        member.BaseFigure.Elements.Add(new VnInArc(++elementID, pointID - 2, pointID - 1, pointID, ElementPositon));
                    }
                    else if (element is MdCircle)
                    {
                        startPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[count]);
                        endPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[count]);
                        MdPoint3DR midPoint = this.getMidPoint(baseFigure.BasePoints, baseFigure.Elements[count]);

                        //次の点を登録
                        member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, midPoint.X, midPoint.Y, midPoint.Z));
                        member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, endPoint.X, endPoint.Y, endPoint.Z));

                        //要素を登録(円弧)
                        member.BaseFigure.Elements.Add(new VnInArc(++elementID, pointID - 2, pointID - 1, pointID, ElementPositon));    
                    }
                }
            }

            startPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);
            endPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);
            // Ending elements, including any extension line, carry the ending figure's PositionID.
            // Only the open hook's arc is raised to the last element's position.
            if (string.Compare(endingFigure.Type, "Free") == 0 && endingFigure.ExtendLength > 0 ||
                string.Compare(endingFigure.Type, "Hook") == 0)
            {
                // Ending elements switch to the ending figure's position ID.
                ElementPositon = endingFigure.PositionID;
                if (IsSameMeshOut)
                {
                    if (string.Compare(endingFigure.Type, "Hook") == 0)
                    {
                        if (baseFigure.Elements[elementCount - 1] is MdLine || baseFigure.Elements[elementCount - 1] is MdLines)
                        {
                            // The closed end hook uses the same reversed frame as addWireBase.
                            endPoint = this.getStartPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);
                            startPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[elementCount - 1]);

                            PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                        startPoint.Y,
                                                        startPoint.Z);
                            PendPoint = new OBDENORPoint3D(endPoint.X,
                                                        endPoint.Y,
                                                        endPoint.Z);

                            computationPoint = this.getEndPoint(baseFigure.BasePoints, baseFigure.Elements[0]);
                            PPoint = new OBDENORPoint3D(computationPoint.X,
                                                    computationPoint.Y,
                                                    computationPoint.Z);

                            a = endingFigure.R;
                            b = a * 0.5 + barR;
                            if (endingFigure.ExtendLength > 0)
                            {
                                // -1 sets the frame from the end, as in addWireBase.
                                MP2 = M3Basic.shozhx(PstartPoint, PendPoint, PPoint, -1, PPoint);
                                d = M3Basic.azm(MP2);
                                double ExE1 = endingFigure.ExtendLength;
                                PExtendPoint = new OBDENORPoint3D(ExE1 * Math.Cos(d), ExE1 * Math.Sin(d), 0);
                                PCenPoint = M3Basic.trans(0, b, 0, PExtendPoint, d);
                                double ang = endingFigure.Angle / 180 * 3.141592654;
                                double ang1 = ang - (3.141592654 * 0.5);
                                PHookEndPoint = M3Basic.trans(b * Math.Cos(ang1), b * Math.Sin(ang1), 0, PCenPoint, d);
                                double ang2 = (ang * 0.5) - (3.141592654 * 0.5);
                                PHookStartPoint = M3Basic.trans(b * Math.Cos(ang2), b * Math.Sin(ang2), 0, PCenPoint, d);
                                double HooL = endingFigure.HookLength;
                                double HooD = d + ang1 + (3.141592654 * 0.5);
                                PStraightEndPoint = M3Basic.sxy(PHookEndPoint, HooD, HooL);
                                double cen;
                                // d is folded into -pi..pi before halving, as in addWireBase.
                                if (d > 3.141592654)
                                {
                                    cen = (d - (3.141592654 * 2)) * 0.5;
                                }
                                else
                                {
                                    cen = d * 0.5;
                                }
                                // The absolute value keeps bS positive for a negative cen, as in
                                // addWireBase.
                                double bS = Math.Abs(b / Math.Sin(cen));
                                PSCenPoint = new OBDENORPoint3D(bS * Math.Cos(cen), bS * Math.Sin(cen), 0);
                                PStraightPoint = new OBDENORPoint3D(PCenPoint.X, 0, 0);
                                double StrD1 = d - (3.141592654 * 0.5);
                                PSStartPoint = M3Basic.sxy(PSCenPoint, StrD1, b);
                                double StrD2 = cen + 3.141592654;
                                PSEndPoint = M3Basic.sxy(PSCenPoint, StrD2, b);

                                PPoint1 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PExtendPoint);
                                PPoint2 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PHookEndPoint);
                                PPoint3 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PHookStartPoint);
                                PHookUpPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PStraightEndPoint);
                                PStraightPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PStraightPoint);
                                PSStartPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PSStartPoint);
                                PSEndPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, -1, PSEndPoint);

                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PStraightPoint.X, PStraightPoint.Y, PStraightPoint.Z));
                                // The seven points and five elements are added in the same order
                                // as the closed end hook of addWireBase, and every element is
                                // tagged with the ending PositionID.
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 1, pointID, ElementPositon));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PSEndPoint.X, PSEndPoint.Y, PSEndPoint.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PSStartPoint.X, PSStartPoint.Y, PSStartPoint.Z));
                                member.BaseFigure.Elements.Add(new VnInArc(++elementID, pointID - 2, pointID - 1, pointID, ElementPositon));

                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint1.X, PPoint1.Y, PPoint1.Z));
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 1, pointID, ElementPositon));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint3.X, PPoint3.Y, PPoint3.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint2.X, PPoint2.Y, PPoint2.Z));
                                member.BaseFigure.Elements.Add(new VnInArc(++elementID, pointID - 2, pointID - 1, pointID, ElementPositon));

                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PHookUpPoint.X, PHookUpPoint.Y, PHookUpPoint.Z));
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 1, pointID, ElementPositon));
                            }
                            else
                            {
                                // The frame flag is 1 here too, the same as addWireBase's end hook
                                // without an extension.
                                MP2 = M3Basic.shozhx(PstartPoint, PendPoint, PPoint, 1, PPoint);
                                double angl = M3Basic.azm(0, 0, MP2.X, MP2.Y) * 0.5;
                                PExtendPoint = new OBDENORPoint3D(b / Math.Tan(angl), b, 0);
                                double ang = endingFigure.Angle / 180 * 3.141592654;
                                double ang1 = (3.141592654 * 1.5) - ang;
                                double ang2 = (3.141592654 * 1.5) - (ang * 0.5);
                                PHookEndPoint = new OBDENORPoint3D(b * Math.Cos(ang1) + PExtendPoint.X, b * Math.Sin(ang1) + PExtendPoint.Y, 0);
                                PHookStartPoint = new OBDENORPoint3D(b * Math.Cos(ang2) + PExtendPoint.X, b * Math.Sin(ang2) + PExtendPoint.Y, 0);
                                PStraightPoint = new OBDENORPoint3D(PExtendPoint.X, 0, 0);

                                double HooL = endingFigure.HookLength;
                                double HooD = ang1 - (3.141592654 * 0.5);
                                PHookCenPoint = new OBDENORPoint3D(PHookEndPoint.X + HooL * Math.Cos(HooD),
                                                                PHookEndPoint.Y + HooL * Math.Sin(HooD),
                                                                0);
                                PPoint1 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PStraightPoint);
                                PPoint2 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookEndPoint);
                                PPoint3 = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookStartPoint);
                                PHookUpPoint = M3Basic.daizhx(PstartPoint, PendPoint, PPoint, 1, PHookCenPoint);
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint1.X, PPoint1.Y, PPoint1.Z));
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 1, pointID, ElementPositon));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint3.X, PPoint3.Y, PPoint3.Z));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PPoint2.X, PPoint2.Y, PPoint2.Z));
                                member.BaseFigure.Elements.Add(new VnInArc(++elementID, pointID - 2, pointID - 1, pointID, ElementPositon));
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID, PHookUpPoint.X, PHookUpPoint.Y, PHookUpPoint.Z));
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 1, pointID, ElementPositon));
                            }
                        }
                    }
                }
                else
                {
                    PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                    startPoint.Y,
                                                    startPoint.Z);
                    PendPoint = new OBDENORPoint3D(endPoint.X,
                                                endPoint.Y,
                                                endPoint.Z);
                    if (string.Compare(endingFigure.Type, "Free") == 0)
                    {
                        if (baseFigure.Elements[elementCount - 1] is MdLine || baseFigure.Elements[elementCount - 1] is MdLines)
                        {
                            // The extension is computed the same way as in addWireBase, with end
                            // and start reversed and the length negated.
                            PPoint1 = M3Basic.sxyz(PendPoint,
                                                    PstartPoint,
                                                    -endingFigure.ExtendLength);
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint1.X,
                                                                               PPoint1.Y,
                                                                               PPoint1.Z));
                            member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 1, pointID, ElementPositon));
                        }
                    }
                    else
                    {
                        PstartPoint = new OBDENORPoint3D(startPoint.X,
                                                    startPoint.Y,
                                                    startPoint.Z);
                        PendPoint = new OBDENORPoint3D(endPoint.X,
                                                    endPoint.Y,
                                                    endPoint.Z);
                        PPoint = new OBDENORPoint3D(endingFigure.AddPoint.X,
                                                endingFigure.AddPoint.Y,
                                                endingFigure.AddPoint.Z);
                        a = endingFigure.R;
                        b = a * 0.5 + barR;
                        double HooL = endingFigure.HookLength;
                        double ang = endingFigure.Angle / 180 * 3.141592654;
                        double ang1 = (3.141592654 * 1.5) - ang;
                        double ang2 = (3.141592654 * 1.5) - (ang * 0.5);
                        double HooD = ang1 - (3.141592654 * 0.5);
                        PPoint1 = new OBDENORPoint3D(0, 0, 0);
                        PPoint2 = new OBDENORPoint3D(0, 0, 0);
                        PPoint3 = new OBDENORPoint3D(0, 0, 0);
                        PHookUpPoint = new OBDENORPoint3D(0, 0, 0);
                        if (baseFigure.Elements[elementCount - 1] is MdLine || baseFigure.Elements[elementCount - 1] is MdLines)
                        {
                            PPoint1 = IxvaBex.GetOnLinePoint(PendPoint,
                                                            PstartPoint,
                                                            -endingFigure.ExtendLength);
                            PExtendPoint = new OBDENORPoint3D(0, b, 0);
                            PHookEndPoint = new OBDENORPoint3D(b * Math.Cos(ang1), b + b * Math.Sin(ang1), 0);
                            PHookStartPoint = new OBDENORPoint3D(b * Math.Cos(ang2), b + b * Math.Sin(ang2), 0);
                            PHookCenPoint = new OBDENORPoint3D(PHookEndPoint.X + HooL * Math.Cos(HooD),
                                                            PHookEndPoint.Y + HooL * Math.Sin(HooD),
                                                            0);
                            // Hook points are mapped along the reversed last element, from the
                            // extension point back toward its start.
                            PPoint2 = M3Basic.daizhx(PPoint1, PstartPoint, PPoint, 1, PHookEndPoint);
                            PPoint3 = M3Basic.daizhx(PPoint1, PstartPoint, PPoint, 1, PHookStartPoint);
                            PHookUpPoint = M3Basic.daizhx(PPoint1, PstartPoint, PPoint, 1, PHookCenPoint);

                            // An extension point and line are added only for a positive
                            // ExtendLength. Otherwise the hook arc starts at the last loop point.
                            if (endingFigure.ExtendLength > 0)
                            {
                                member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                                PPoint1.X,
                                                                                PPoint1.Y,
                                                                                PPoint1.Z));
                                member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 1, pointID, ElementPositon));
                            }
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint3.X,
                                                                               PPoint3.Y,
                                                                               PPoint3.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PPoint2.X,
                                                                               PPoint2.Y,
                                                                               PPoint2.Z));
                            member.BaseFigure.BasePoints.Add(new VnRefPoint(++pointID,
                                                                               PHookUpPoint.X,
                                                                               PHookUpPoint.Y,
                                                                               PHookUpPoint.Z));
                            int tmpPosition = ElementPositon;
                            // Same rule at the far end: the arc position is never below the last
                            // element's position.
                            if (tmpPosition < endElementPositon) tmpPosition = endElementPositon;
                            // For example, figure PositionID 1 and last element position 3 give
                            // the hook arc position 3, while the extension line and tail line keep
                            // 1.
                            member.BaseFigure.Elements.Add(new VnInArc(++elementID, pointID - 3, pointID - 2, pointID - 1, tmpPosition));
                            member.BaseFigure.Elements.Add(new VnInLine(++elementID, pointID - 1, pointID, ElementPositon));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// 要素の位置IDを取得
        /// </summary>
        private int getElementPosition(MdElement element)
        {
            // An element type not listed here has position 0.
            int pos = 0;
            // Each of the four element types returns its own PositionID, and pos is only the
            // fallback for any other type.
            if (element is MdLine)
            {
                MdLine line = (MdLine)element;
                return line.PositionID;
            }
            else if (element is MdArc)
            {
                MdArc arc = (MdArc)element;
                return arc.PositionID;
            }
            else if (element is MdLines)
            {
                MdLines lines = (MdLines)element;
                return lines.PositionID;
            }
            else if (element is MdCircle)
            {
                MdCircle lines = (MdCircle)element;
                return lines.PositionID;
            }
            return pos;
        }

        /// <summary>
        /// Finds an element's start point in the base point list by ID. The result is a new
        /// MdPoint3DR built by getPoint, so changing it leaves basePoints untouched.
        /// </summary>
        private MdPoint3DR getStartPoint(List<MdPoint3DR> basePoints, MdElement element)
        {
            if (element is MdLine)
            {
                MdLine line = (MdLine)element;
                return this.getPoint(basePoints, line.StartPointID);
            }
            else if (element is MdArc)
            {
                MdArc arc = (MdArc)element;
                return this.getPoint(basePoints, arc.StartPointID);
            }
            else if (element is MdLines)
            {
                MdLines lines = (MdLines)element;
                return this.getPoint(basePoints, lines.StartPointID);
            }
            else if (element is MdCircle)
            {
                MdCircle lines = (MdCircle)element;
                return this.getPoint(basePoints, lines.PointID1);
            }
            // A circle's start is PointID1, and an unknown element type gives a zero point with
            // PointID 0.
            return new MdPoint3DR(0, 0, 0, 0, 0);
        }
        /// <summary>
        /// Mirrors getStartPoint for the end ID. addWireBase compares the first element's start
        /// with the last element's end to decide whether the bar is closed.
        /// </summary>
        private MdPoint3DR getEndPoint(List<MdPoint3DR> basePoints, MdElement element)
        {
            if (element is MdLine)
            {
                MdLine line = (MdLine)element;
                return this.getPoint(basePoints, line.EndPointID);
            }
            else if (element is MdArc)
            {
                MdArc arc = (MdArc)element;
                return this.getPoint(basePoints, arc.EndPointID);
            }
            else if (element is MdLines)
            {
                MdLines lines = (MdLines)element;
                return this.getPoint(basePoints, lines.EndPointID);
            }
            else if (element is MdCircle)
            {
                MdCircle lines = (MdCircle)element;
                // A circle's end is PointID3 and its middle is PointID2. It is output as one
                // three-point arc.
                return this.getPoint(basePoints, lines.PointID3);
            }
            return new MdPoint3DR(0, 0, 0, 0, 0);
        }
        /// <summary>
        /// Lines have no middle point, so MdLine and MdLines fall through to the all-zero point.
        /// Callers ask only for arcs and circles.
        /// </summary>
        private MdPoint3DR getMidPoint(List<MdPoint3DR> basePoints, MdElement element)
        {
            if (element is MdArc)
            {
                MdArc arc = (MdArc)element;
                return this.getPoint(basePoints, arc.MidPointID);
            }
            else if (element is MdCircle)
            {
                MdCircle lines = (MdCircle)element;
                return this.getPoint(basePoints, lines.PointID2);
            }
            return new MdPoint3DR(0, 0, 0, 0, 0);
        }

        /// <summary>
        /// The first point with a matching ID wins. A missing ID gives an all-zero point with ID 0
        /// and R 0, so a missing corner gets no fillet.
        /// </summary>
        private MdPoint3DR getPoint(List<MdPoint3DR> basePoints, int id)
        {
            // A linear search over every base point, so each lookup costs one pass of the list,
            // and the wire builders call it several times per element.
            foreach (MdPoint3DR point in basePoints)
            {
                // The returned point is a fresh copy carrying the same ID, coordinates and R.
                if (point.PointID == id)
                    return new MdPoint3DR(point.PointID, point.X, point.Y, point.Z, point.R);
            }
            return new MdPoint3DR(0, 0, 0, 0, 0);
        }
    }
}
