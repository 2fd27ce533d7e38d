/*
 * Abstract base for output controls that leaves error checking and output to subclasses and shares
 * the geometry and layer helpers they use. It reports progress through the ProcessProgressed
 * event, resolves the active layer group, layer set and a member's layer from name and value
 * matches, and works out plate thickness from a thickness property or from the member's point
 * geometry. For faces, CreateFacesOfMember gathers coordinate polygons per face (index 0 front, 1
 * back, 2 mold) and merges bolt holes and rectangular holes. It moves holes found by
 * GetScallopHoles into the scallops and builds McFace3D objects whose line types are set before
 * return. CreateMeshesOfMember and CreateOutLinesOfMember both start from those faces and turn
 * them into meshes or outline segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OBDENOR.Common.Entity.Extra;
using OBDENOR.Common.Mathematics;
using OBDENOR.Common.MeshCreator;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model;
using OBDENOR.MM3D.Model.Entity;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// 出力処理コントロール基底クラス
    /// </summary>
    public abstract partial class M3OutputControl
    {
        /// <summary>
        /// 処理進捗イベント
        /// </summary>
        public event ProcessProgressEventHandler ProcessProgressed;

        /// <summary>
        /// エラー判定
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <returns>エラーメッセージ</returns>
        public abstract string[] CheckError(M3InputData inputData);

        /// <summary>
        /// 出力
        /// </summary>
        /// <param name="inputData">入力データ</param>
        /// <returns>処理結果</returns>
        public abstract string[] Output(M3InputData inputData);

        /// <summary>
        /// 処理進捗を呼ぶメソッド
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="processName">処理中の名称</param>
        /// <param name="processNo">処理No</param>
        /// <param name="processCount">処理回数</param>
        /// <param name="progressType">ProcessProgressType</param>
        protected virtual void SetProcessProgress(string title, string processName, int processNo, int processCount,
            ProcessProgressType progressType)
        {
            // Without subscribers no event-args object is built; handlers run synchronously on the
            // calling thread, and because the method is virtual a subclass can reroute or suppress
            // progress reports.
            if (ProcessProgressed != null)
            {
                ProcessProgressEventArgs e = new ProcessProgressEventArgs(title,
                    processName, processNo, processCount, progressType);
                this.ProcessProgressed(this, e);
            }
        }

        /// <summary>
        /// アクティブなM3LayerGroupを取得する
        /// </summary>
        /// <param name="layerData">M3LayerData</param>
        /// <returns>M3LayerGroupオブジェクト</returns>
        protected M3LayerGroup GetActiveLayerGroup(M3LayerData layerData)
        {
            // Returns the first group whose name equals ActiveLayerGroupName; if no group matches
            // (or LayerGroups is empty) the result is null, which GetActiveLayerSet and
            // GetMemberLayer accept.
            M3LayerGroup layerGroup = null;
            foreach (M3LayerGroup g in layerData.LayerGroups)
            {
                if (g.GroupName.Equals(layerData.ActiveLayerGroupName))
                {
                    layerGroup = g;
                    break;
                }
            }
            return layerGroup;
        }

        /// <summary>
        /// アクティブなM3LayerSetを取得する
        /// </summary>
        /// <param name="layerGroup">M3LayerGroup</param>
        /// <returns>M3LayerSetオブジェクト</returns>
        protected M3LayerSet GetActiveLayerSet(M3LayerGroup layerGroup)
        {
            // A null group, such as a failed GetActiveLayerGroup lookup, is passed through as null
            // so callers can chain the two lookups without their own check.
            if (layerGroup == null)
            {
                return null;
            }
            M3LayerSet layerSet = null;
            foreach (M3LayerSet s in layerGroup.LayerSets)
            {
                if (s.LayerSetName.Equals(layerGroup.ActiveLayerSetName))
                {
                    layerSet = s;
                    break;
                }
            }
            return layerSet;
        }

        /// <summary>
        /// 部材のM3Layerオブジェクトを取得する
        /// </summary>
        /// <param name="member">MdMemberBase</param>
        /// <param name="layerGroup">M3LayerGroup</param>
        /// <param name="layerSet">M3LayerSet</param>
        /// <returns>M3Layerオブジェクト</returns>
        protected M3Layer GetMemberLayer(MdMemberBase member, M3LayerGroup layerGroup, M3LayerSet layerSet)
        {
            // The member is linked to a layer in two steps: the property named after the group
            // supplies a value, and the layer whose LayerValue equals that value is chosen; a
            // missing group, set, property or layer yields null.
            if (layerGroup == null || layerSet == null)
            {
                return null;
            }
            MdProperty prop = null;
            // Only the first property whose Name matches the group name is used; later duplicates
            // are ignored.
            foreach (MdProperty p in member.Properties)
            {
                if (p.Name.Equals(layerGroup.GroupName))
                {
                    prop = p;
                    break;
                }
            }
            if (prop == null)
            {
                return null;
            }
            M3Layer layer = null;
            foreach (M3Layer l in layerSet.Layers)
            {
                if (l.LayerValue.Equals(prop.Value))
                {
                    layer = l;
                    break;
                }
            }
            return layer;
        }

        /// <summary>
        /// 部材のM3Layerオブジェクトを取得する（DXFモデル用）
        /// </summary>
        /// <param name="member">MdMemberBase</param>
        /// <param name="layerGroup">M3LayerGroup</param>
        /// <param name="layerSet">M3LayerSet</param>
        /// <returns>M3Layerオブジェクト</returns>
        protected M3Layer GetMemberLayerDxf(MdMemberBase member, M3LayerGroup layerGroup, M3LayerSet layerSet)
        {
            if (layerGroup == null || layerSet == null)
            {
                return null;
            }
            MdProperty prop = null;
            foreach (MdProperty p in member.Properties)
            {
                if (p.Name.Equals(layerGroup.GroupName))
                {
                    prop = p;
                    break;
                }
            }
            // Unlike GetMemberLayer, a member without the group's property is treated as having
            // the value "設定なし", so it can still match a layer defined for that value.
            if (prop == null)
            {
                prop = new MdProperty(layerGroup.GroupName, "設定なし");
            }
            M3Layer layer = null;
            foreach (M3Layer l in layerSet.Layers)
            {
                if (l.LayerValue.Equals(prop.Value))
                {
                    layer = l;
                    break;
                }
            }
            // If nothing matches, a new M3Layer is built on each call and returned without being
            // added to layerSet.Layers, so the DXF path always gets a non-null layer.
            if (layer == null)
            {
                layer = new M3Layer("Layer設定無し", "その他", 7);
            }
            return layer;
        }

        /// <summary>
        /// 部材の板厚を取得する
        /// </summary>
        /// <param name="member">MdMember</param>
        /// <returns>板厚</returns>
        protected double[] GetMemberThickness(MdMember member)
        {
            // A thickness property takes priority when its Thickness exceeds 0.01; the result is
            // {front, back} with back = Thickness − FrontThickness, e.g. Thickness 12 and
            // FrontThickness 5 give {5, 7}.
            foreach (MdProperty prop in member.Properties)
            {
                if (prop is MdThicknessProperty)
                {
                    MdThicknessProperty p = (MdThicknessProperty)prop;
                    if (p.Thickness > 0.01)
                    {
                        return new double[] { p.FrontThickness, (p.Thickness - p.FrontThickness) };
                    }
                }
            }
            // Without a usable property, thickness is measured from geometry: each point set is
            // indexed by PointID (0 front, 1 back, 2 mold), so a duplicate ID in one set makes
            // Dictionary.Add throw.
            MdBaseFigure bf = member.BaseFigure;
            Dictionary<int, MdPoint>[] pointsDics = new Dictionary<int, MdPoint>[3];
            for (int i = 0; i < 3; i++)
            {
                List<MdPoint> points = bf.FrontPoints;
                if (i.Equals(1))
                {
                    points = bf.BackPoints;
                }
                else if (i.Equals(2))
                {
                    points = bf.MoldPoints;
                }
                pointsDics[i] = new Dictionary<int, MdPoint>();
                foreach (MdPoint p in points)
                {
                    pointsDics[i].Add(p.PointID, p);
                }
            }

            double thickMax = 0;
            double frontThick = 0;
            double backThick = 0;
            // For every mesh, the same element list is read against each of the three point sets,
            // so the front, back and mold arrays have equal length and matching order; an ID
            // missing from a set throws KeyNotFoundException.
            foreach (MdMesh me in bf.Meshes)
            {
                OBDENORCoord3D[][] meshCoords = new OBDENORCoord3D[3][];
                for (int i = 0; i < 3; i++)
                {
                    Dictionary<int, MdPoint> pointsDic = pointsDics[i];
                    List<OBDENORCoord3D> coords = new List<OBDENORCoord3D>();
                    foreach (MdElement el in me.Elements)
                    {
                        // A line adds its start point, an arc its start and mid points, a circle
                        // its three points; end points are not added, since in a closed loop they
                        // are the next element's start.
                        if (el is MdLine)
                        {
                            MdLine l = (MdLine)el;
                            coords.Add(pointsDic[l.StartPointID].ToOBDENORCoord3D());
                        }
                        else if (el is MdArc)
                        {
                            MdArc a = (MdArc)el;
                            coords.Add(pointsDic[a.StartPointID].ToOBDENORCoord3D());
                            coords.Add(pointsDic[a.MidPointID].ToOBDENORCoord3D());
                        }
                        else if (el is MdCircle)
                        {
                            MdCircle c = (MdCircle)el;
                            coords.Add(pointsDic[c.PointID1].ToOBDENORCoord3D());
                            coords.Add(pointsDic[c.PointID2].ToOBDENORCoord3D());
                            coords.Add(pointsDic[c.PointID3].ToOBDENORCoord3D());
                        }
                    }
                    meshCoords[i] = coords.ToArray();
                }
                OBDENORCoord3D axisPoint = new OBDENORCoord3D(0, 0, 0);
                //部材のX軸の単位ベクトル
                OBDENORVector3D axisVecX = new OBDENORVector3D(1, 0, 0);
                //部材のZ軸の単位ベクトル
                OBDENORVector3D axisVecZ = new OBDENORVector3D(0, 0, 1);
                // The mold polygon defines the local frame: its first point becomes the origin,
                // the direction to its second point the X axis and its normal the Z axis, so it
                // needs at least two points.
                OBDENORCoord3D[] meshBaseCoords = meshCoords[2];
                OBDENORCoord3D baseP1 = meshBaseCoords[0];
                OBDENORCoord3D baseP2 = meshBaseCoords[1];
                //原点となる点PoolP1から、PoolP2へ向かうベクトル
                OBDENORVector3D polyVec = IxvaBexBase.GetVectorOfTwoPoint(baseP1, baseP2);
                //ポリゴンの垂直ベクトル
                OBDENORVector3D polyVecZ = IxvaBexBase.GetVerticalVectorOfPolygon(meshBaseCoords);
                //ポリゴンの点を部材ローカル座標系に変換
                OBDENORCoord3D[] frontCoords = IxvaBexBase.GetTransformedCoords(baseP1, polyVec, polyVecZ, axisPoint, axisVecX, axisVecZ, meshCoords[0]);
                OBDENORCoord3D[] backCoords = IxvaBexBase.GetTransformedCoords(baseP1, polyVec, polyVecZ, axisPoint, axisVecX, axisVecZ, meshCoords[1]);

                double thickMaxTmp = 0;
                double frontThickTmp = 0;
                double backThickTmp = 0;
                // After the transform, a front point's Z is its distance off the mold plane and
                // the back point's absolute Z its distance on the other side; the point with the
                // largest sum sets this mesh's front and back values.
                for (int i = 0; i < frontCoords.Length; i++)
                {
                    OBDENORCoord3D frontCoord = frontCoords[i];
                    OBDENORCoord3D backCoord = backCoords[i];
                    double pointFrontThick = frontCoord.Z;
                    double pointBackThick = Math.Abs(backCoord.Z);
                    double pointThick = pointFrontThick + pointBackThick;
                    if (pointThick > thickMaxTmp)
                    {
                        thickMaxTmp = pointThick;
                        frontThickTmp = pointFrontThick;
                        backThickTmp = pointBackThick;
                    }
                }
                // Across meshes only the mesh with the greatest total thickness is kept, so the
                // two returned values belong to one point; with no meshes, or no positive sum,
                // both stay 0.
                if (thickMaxTmp > thickMax)
                {
                    thickMax = thickMaxTmp;
                    frontThick = frontThickTmp;
                    backThick = backThickTmp;
                }
            }
            // Values are cut to tenths with a 0.01 allowance upward: 4.991 gives 49.91 + 0.1 =
            // 50.01, truncated to 50, so 5.0, while 4.95 gives 49.6, truncated to 49, so 4.9.
            int frontTenths = (int)(frontThick * 10.0 + 0.1d);
            frontThick = frontTenths * 0.1d;
            int backTenths = (int)(backThick * 10.0 + 0.1d);
            backThick = backTenths * 0.1;
            return new double[] { frontThick, backThick };
        }
        /// <summary>
        /// 部材構成を取得する
        /// </summary>
        /// <param name="member">部材</param>
        /// <returns>部材構成</returns>
        protected string GetMemberTypeName(MdMemberBase member)
        {
            string typeName = string.Empty;
            // The first MdMemberTypeProperty wins; only when none exists, or its value is empty,
            // is the first property named "部材種類" used, and with neither the result is an empty
            // string.
            foreach (MdProperty prop in member.Properties)
            {
                if (prop is MdMemberTypeProperty)
                {
                    typeName = prop.Value;
                    break;
                }
            }
            if (typeName.Equals(string.Empty))
            {
                foreach (MdProperty prop in member.Properties)
                {
                    if (prop.Name.Equals("部材種類"))
                    {
                        typeName = prop.Value;
                        break;
                    }
                }
            }
            return typeName;
        }

        /// <summary>
        /// 部材メッシュ配列作成
        /// </summary>
        /// <param name="member">対象部材</param>
        /// <param name="outputType">モデル出力種類</param>
        /// <param name="boltOutputType">ボルト穴出力種類</param>
        /// <param name="rectHoleOutputType">角孔出力種類</param>
        /// <returns>McMesh3D配列</returns>
        protected McMesh3D[] CreateMeshesOfMember(MdMember member, M3OutputType outputType, M3BoltOutputType boltOutputType, M3RectHoleOutputType rectHoleOutputType)
        {
            // Faces come back with null entries for faces the output type excludes, so each branch
            // below reads only the faces its own output-type test guarantees were created.
            McFace3D[] faces = CreateFacesOfMember(member, outputType, boltOutputType, rectHoleOutputType);
            MeshCreator mc = new MeshCreator();
            List<McMesh3D> meshAll = new List<McMesh3D>();
            // AllFace collects both groups, front/back plate meshes first and mold meshes after
            // them; for any output type not listed in either test, the result is an empty array.
            if (outputType.Equals(M3OutputType.AllFace) || outputType.Equals(M3OutputType.FrontBackFace))
            {
                McMesh3D[] meshes = mc.CreatePlateMeshesMulti(faces[0], faces[1], false, false);
                meshAll.AddRange(meshes);
            }
            if (outputType.Equals(M3OutputType.AllFace) || outputType.Equals(M3OutputType.MoldFace))
            {
                McMesh3D[] meshes = mc.CreateMeshes(faces[2], false, false);
                meshAll.AddRange(meshes);
            }
            return meshAll.ToArray();
        }

        /// <summary>
        /// 部材メッシュ配列作成
        /// </summary>
        /// <param name="member">対象部材</param>
        /// <param name="boltOutputType">ボルト穴出力種類</param>
        /// <param name="rectHoleOutputType">角孔出力種類</param>
        /// <returns>McMesh3D配列</returns>
        protected McMesh3D[][] CreateMeshesOfMember(MdMember member, M3BoltOutputType boltOutputType, M3RectHoleOutputType rectHoleOutputType)
        {
            // Front and back are always requested here, and the three mesh groups from
            // CreatePlateMeshesMulti2 are returned in their original order in a new outer array.
            McFace3D[] faces = CreateFacesOfMember(member, M3OutputType.FrontBackFace, boltOutputType, rectHoleOutputType);
            MeshCreator mc = new MeshCreator();
            McMesh3D[][] meshes = mc.CreatePlateMeshesMulti2(faces[0], faces[1], false, false);

            List<McMesh3D[]> meshesAll = new List<McMesh3D[]>();
            meshesAll.Add(meshes[0]);
            meshesAll.Add(meshes[1]);
            meshesAll.Add(meshes[2]);

            return meshesAll.ToArray();
        }

        /// <summary>
        /// 部材メッシュ配列作成
        /// </summary>
        /// <param name="member">対象部材</param>
        /// <param name="iStlType">STL出力形式 0：yz反転形式,1：yz非反転形式,2：yz位置交換反転形式</param>
        /// <returns>McMesh3D配列</returns>
        protected McMesh3D[][] CreateMeshesOfMember(MdMember member, int iStlType)
        {
            // This overload uses the face builder without bolt holes and rectangular holes, so
            // only the member's own holes and scallops shape the meshes.
            McFace3D[] faces = CreateFacesOfMember(member, M3OutputType.FrontBackFace);
            MeshCreator mc = new MeshCreator();
            McMesh3D[][] meshes = mc.CreatePlateMeshesMulti2(faces[0], faces[1], false, false);

            List<McMesh3D[]> meshesAll = new List<McMesh3D[]>();
            meshesAll.Add(meshes[0]);

            // Each mesh in the second group has its traversal reversed in place: the line list is
            // reversed, then every line's endpoints are swapped, e.g. A→B, B→C, C→A becomes A→C,
            // C→B, B→A.
            int nLen = meshes[1].Length;
            for (int i = 0; i < nLen; i++)
            {
                int nVtxnum1 = meshes[1][i].Lines.Count;
                meshes[1][i].Lines.Reverse();
                for (int j = 0; j < nVtxnum1; j++)
                {
                    McPoint3D a = meshes[1][i].Lines[j].StartPoint;
                    McPoint3D b = meshes[1][i].Lines[j].EndPoint;
                    meshes[1][i].Lines[j].StartPoint = b;
                    meshes[1][i].Lines[j].EndPoint = a;
                }
            }
            meshesAll.Add(meshes[1]);

            meshesAll.Add(meshes[2]);

            return meshesAll.ToArray();
        }

        /// <summary>
        /// 部材アウトラインライン配列作成
        /// </summary>
        /// <param name="member">対象部材</param>
        /// <param name="outputType">モデル出力種類</param>
        /// <param name="boltOutputType">ボルト穴出力種類</param>
        /// <param name="rectHoleOutputType">角孔出力種類</param>
        /// <returns>McLine3D配列</returns>
        protected McLine3D[] CreateOutLinesOfMember(MdMember member, M3OutputType outputType, M3BoltOutputType boltOutputType, M3RectHoleOutputType rectHoleOutputType)
        {
            // Outline lines are taken from the finished faces, whose LineType flags were set by
            // SetLineTypes before CreateFacesOfMember returned.
            McFace3D[] faces = CreateFacesOfMember(member, outputType, boltOutputType, rectHoleOutputType);

            List<McLine3D> lines = new List<McLine3D>();
            foreach (McFace3D face in faces)
            {
                // Faces excluded by the output type are null in the array and contribute no lines.
                if (face != null)
                {
                    foreach (McFaceMember3D faceMember in face.Members)
                    {
                        foreach (McLine3D line in faceMember.OutwardLines)
                        {
                            //外周と孔（ふくらみ・へこみ）
                            if ((line.LineType & McLineTypes.FaceMemberOutwardLine_OnlyFace) == McLineTypes.FaceMemberOutwardLine_OnlyFace ||
                                (line.LineType & McLineTypes.PlateSide) == McLineTypes.PlateSide)
                            {
                                lines.Add(line);
                            }
                        }
                        foreach (McHole3D hole in faceMember.Holes)
                        {
                            foreach (McLine3D line in hole.Lines)
                            {
                                lines.Add(line);
                            }
                        }
                    }
                }
            }
            return lines.ToArray();
        }

        /// <summary>
        /// 部材面配列作成
        /// </summary>
        /// <param name="member">対象部材</param>
        /// <param name="outputType">モデル出力種類</param>
        /// <param name="boltOutputType">ボルト穴出力種類</param>
        /// <param name="rectHoleOutputType">角孔出力種類</param>
        /// <returns>McFace3D配列</returns>
        protected McFace3D[] CreateFacesOfMember(MdMember member, M3OutputType outputType, M3BoltOutputType boltOutputType, M3RectHoleOutputType rectHoleOutputType)
        {
            #region 壁取得
            //面：front,back,mold、メッシュ、座標配列
            OBDENORCoord3D[][][] outwards = GetMeshesBaseCoords(member);
            // Each array is indexed [face][polygon][point] with faces in front, back, mold order;
            // the bolt and rectangular hole arrays start empty so the merge steps below see a zero
            // length when that output is off.
            OBDENORCoord3D[][][] holes = GetHollowHolesCoords(member);
            OBDENORCoord3D[][][] scallops = GetScallopsCoords(member);
            OBDENORCoord3D[][][] boltHoles = new OBDENORCoord3D[0][][];
            if (boltOutputType.Equals(M3BoltOutputType.Hole))
            {
                //ボルト穴
                bool unRotate = false;
                // unRotate is passed to GetBoltHolesCoords as true only when rectangular holes are
                // output as bolt holes.
                if (rectHoleOutputType.Equals(M3RectHoleOutputType.BoltHole))
                {
                    unRotate = true;
                }
                boltHoles = GetBoltHolesCoords(member, unRotate);
            }
            OBDENORCoord3D[][][] rectholes = new OBDENORCoord3D[0][][];
            if (rectHoleOutputType.Equals(M3RectHoleOutputType.RectHole))
            {
                //角孔
                MdHollowHole[] hollowHoles = CreateRectHollowHoles(member);
                // The rectangular holes are put on a temporary member that shares the real
                // BaseFigure, so they go through the same GetHollowHolesCoords call as the
                // member's own hollow holes.
                MdMember tempMd = new MdMember();
                tempMd.BaseFigure = member.BaseFigure;
                tempMd.HollowHoles.AddRange(hollowHoles);
                rectholes = GetHollowHolesCoords(tempMd);
            }
            #endregion

            #region 面・穴・スカラップライン作成
            MeshCreator mc = new MeshCreator();
            // Entries for faces the output type excludes stay null, and the loop below skips the
            // same indexes, so it never writes into a missing face.
            McFace3D[] faces = new McFace3D[3];
            if (IsFrontBackDraw(outputType))
            {
                faces[0] = new McFace3D();
                faces[1] = new McFace3D();
            }
            if (IsMoldDraw(outputType))
            {
                faces[2] = new McFace3D();
            }

            for (int i = 0; i < 3; i++)
            {
                if (((i.Equals(0) || i.Equals(1)) && !IsFrontBackDraw(outputType)) ||
                    (i.Equals(2) && !IsMoldDraw(outputType)))
                {
                    continue;
                }
                McFace3D face = faces[i];
                #region ボルト穴・角孔情報追加
                if (boltOutputType.Equals(M3BoltOutputType.Hole))
                {
                    //ボルト穴
                    int boltCount = boltHoles.GetLength(0);
                    // A non-empty bolt array is indexed by face here, so it must hold an entry for
                    // each of the three faces.
                    if (!boltCount.Equals(0))
                    {
                        List<OBDENORCoord3D[]> holesAll = new List<OBDENORCoord3D[]>(holes[i]);
                        OBDENORCoord3D[][] boltOneSide = boltHoles[i];
                        foreach (OBDENORCoord3D[] hole in boltOneSide)
                        {
                            holesAll.Add(hole);
                        }
                        holes[i] = holesAll.ToArray();
                    }
                }
                if (rectHoleOutputType.Equals(M3RectHoleOutputType.RectHole))
                {
                    //角孔
                    int recthole = rectholes.GetLength(0);
                    if (!recthole.Equals(0))
                    {
                        List<OBDENORCoord3D[]> holesAll = new List<OBDENORCoord3D[]>(holes[i]);
                        OBDENORCoord3D[][] boltOneSide = rectholes[i];
                        foreach (OBDENORCoord3D[] hole in boltOneSide)
                        {
                            holesAll.Add(hole);
                        }
                        holes[i] = holesAll.ToArray();
                    }
                }
                #endregion
                #region スカラップ部のみの面を抽出
                // Holes that GetScallopHoles picks out are taken off the hole list and added to
                // the scallops instead; List.Remove compares arrays by reference, so only the same
                // array instances it returns are removed.
                OBDENORCoord3D[][] scallopHoles = GetScallopHoles(outwards[i], holes[i]);
                if (!scallopHoles.GetLength(0).Equals(0))
                {
                    List<OBDENORCoord3D[]> holesList = new List<OBDENORCoord3D[]>(holes[i]);
                    foreach (OBDENORCoord3D[] sc in scallopHoles)
                    {
                        holesList.Remove(sc);
                    }
                    holes[i] = holesList.ToArray();
                    List<OBDENORCoord3D[]> scallopsList = new List<OBDENORCoord3D[]>(scallops[i]);
                    foreach (OBDENORCoord3D[] sc in scallopHoles)
                    {
                        List<OBDENORCoord3D> one = new List<OBDENORCoord3D>(sc);
                        // The first point is appended again so the scallop polygon is explicitly
                        // closed before it joins the other scallops for CombineOutwardAndScallops.
                        one.Add(sc[0]);
                        scallopsList.Add(one.ToArray());
                    }
                    scallops[i] = scallopsList.ToArray();
                }
                #endregion
                OBDENORCoord3D[][] outWards = CombineOutwardAndScallops(outwards[i], scallops[i]);
                // holesMove is a working copy: each hole attached to an outward polygon is removed
                // from it, so a hole is assigned to at most one face member.
                List<OBDENORCoord3D[]> holesMove = new List<OBDENORCoord3D[]>(holes[i]);
                foreach (OBDENORCoord3D[] outWard in outWards)
                {
                    McFaceMember3D faceMember = new McFaceMember3D();
                    face.Members.Add(faceMember);
                    // Each polygon point is joined to the point at the index GetAftIndex gives,
                    // one McLine3D per point, so a polygon of n points yields n outward lines.
                    for (int j = 0; j < outWard.Length; j++)
                    {
                        OBDENORCoord3D start = outWard[j];
                        OBDENORCoord3D end = outWard[GetAftIndex(j, outWard.Length)];
                        McLine3D line = new McLine3D(new McPoint3D(start), new McPoint3D(end));
                        faceMember.OutwardLines.Add(line);
                    }
                    // Only holes still in holesMove are candidates, and GetInnerMeshHoles decides
                    // which of them lie inside this outward polygon.
                    OBDENORCoord3D[][] innerMeshHoles = GetInnerMeshHoles(outWard, holesMove.ToArray());
                    foreach (OBDENORCoord3D[] innerMeshHole in innerMeshHoles)
                    {
                        List<McLine3D> holeLines = new List<McLine3D>();
                        for (int j = 0; j < innerMeshHole.Length; j++)
                        {
                            OBDENORCoord3D start = innerMeshHole[j];
                            OBDENORCoord3D end = innerMeshHole[GetAftIndex(j, innerMeshHole.Length)];
                            McLine3D line = new McLine3D(new McPoint3D(start), new McPoint3D(end));
                            holeLines.Add(line);
                        }
                        McHole3D hole = new McHole3D(holeLines.ToArray());
                        faceMember.Holes.Add(hole);
                        holesMove.Remove(innerMeshHole);
                    }
                }
            }
            #endregion
            // Line types are assigned only after every member and hole of a face is built, and
            // only to faces that exist.
            foreach (McFace3D f in faces)
            {
                if (f != null)
                {
                    mc.SetLineTypes(f);
                }
            }
            return faces;
        }

        /// <summary>
        /// 部材面配列作成
        /// </summary>
        /// <param name="member">対象部材</param>
        /// <param name="outputType">モデル出力種類</param>
        /// <returns>McFace3D配列</returns>
        protected McFace3D[] CreateFacesOfMember(MdMember member, M3OutputType outputType)
        {
            #region 壁取得
            //面：front,back,mold、メッシュ、座標配列
            OBDENORCoord3D[][][] outwards = GetMeshesBaseCoords(member);
            // Same face construction as the overload above, but without bolt holes or rectangular
            // holes; only the member's own hollow holes and scallops are used.
            OBDENORCoord3D[][][] holes = GetHollowHolesCoords(member);
            OBDENORCoord3D[][][] scallops = GetScallopsCoords(member);
            #endregion

            #region 面・穴・スカラップライン作成
            MeshCreator mc = new MeshCreator();
            McFace3D[] faces = new McFace3D[3];
            if (IsFrontBackDraw(outputType))
            {
                faces[0] = new McFace3D();
                faces[1] = new McFace3D();
            }
            if (IsMoldDraw(outputType))
            {
                faces[2] = new McFace3D();
            }

            // Excluded faces are skipped here as above, since their array entries are null.
            for (int i = 0; i < 3; i++)
            {
                if (((i.Equals(0) || i.Equals(1)) && !IsFrontBackDraw(outputType)) ||
                    (i.Equals(2) && !IsMoldDraw(outputType)))
                {
                    continue;
                }
                McFace3D face = faces[i];

                #region スカラップ部のみの面を抽出
                // As above, scallop-only holes move from the hole list to the closed scallop
                // polygons before the outward boundaries are combined.
                OBDENORCoord3D[][] scallopHoles = GetScallopHoles(outwards[i], holes[i]);
                if (!scallopHoles.GetLength(0).Equals(0))
                {
                    List<OBDENORCoord3D[]> holesList = new List<OBDENORCoord3D[]>(holes[i]);
                    foreach (OBDENORCoord3D[] sc in scallopHoles)
                    {
                        holesList.Remove(sc);
                    }
                    holes[i] = holesList.ToArray();
                    List<OBDENORCoord3D[]> scallopsList = new List<OBDENORCoord3D[]>(scallops[i]);
                    foreach (OBDENORCoord3D[] sc in scallopHoles)
                    {
                        List<OBDENORCoord3D> one = new List<OBDENORCoord3D>(sc);
                        one.Add(sc[0]);
                        scallopsList.Add(one.ToArray());
                    }
                    scallops[i] = scallopsList.ToArray();
                }
                #endregion
                OBDENORCoord3D[][] outWards = CombineOutwardAndScallops(outwards[i], scallops[i]);
                // Attached holes are removed from this working copy so no hole is assigned to two
                // face members.
                List<OBDENORCoord3D[]> holesMove = new List<OBDENORCoord3D[]>(holes[i]);
                foreach (OBDENORCoord3D[] outWard in outWards)
                {
                    McFaceMember3D faceMember = new McFaceMember3D();
                    face.Members.Add(faceMember);
                    for (int j = 0; j < outWard.Length; j++)
                    {
                        OBDENORCoord3D start = outWard[j];
                        OBDENORCoord3D end = outWard[GetAftIndex(j, outWard.Length)];
                        McLine3D line = new McLine3D(new McPoint3D(start), new McPoint3D(end));
                        faceMember.OutwardLines.Add(line);
                    }
                    OBDENORCoord3D[][] innerMeshHoles = GetInnerMeshHoles(outWard, holesMove.ToArray());
                    foreach (OBDENORCoord3D[] innerMeshHole in innerMeshHoles)
                    {
                        List<McLine3D> holeLines = new List<McLine3D>();
                        for (int j = 0; j < innerMeshHole.Length; j++)
                        {
                            OBDENORCoord3D start = innerMeshHole[j];
                            OBDENORCoord3D end = innerMeshHole[GetAftIndex(j, innerMeshHole.Length)];
                            McLine3D line = new McLine3D(new McPoint3D(start), new McPoint3D(end));
                            holeLines.Add(line);
                        }
                        McHole3D hole = new McHole3D(holeLines.ToArray());
                        faceMember.Holes.Add(hole);
                        holesMove.Remove(innerMeshHole);
                    }
                }
            }
            #endregion
            // Line types are set last, once all lines of each existing face are in place.
            foreach (McFace3D f in faces)
            {
                if (f != null)
                {
                    mc.SetLineTypes(f);
                }
            }
            return faces;
        }
    }
}
