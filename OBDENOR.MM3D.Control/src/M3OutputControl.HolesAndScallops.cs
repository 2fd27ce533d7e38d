/*
 * Turns a member's base-figure meshes, hollow holes and scallops into vertex lists for each of the
 * front, back and mold faces, and picks out holes by where they lie against mesh outlines. Each of
 * the three coordinate getters loops over the faces (index 0, 1, 2) and builds a PointID lookup
 * from that face's point list. It then flattens every element into line segments with
 * CreateLinesOfElement and keeps the segment start points. When the figure has more than one mesh,
 * hole and scallop arcs and circles are first cut where they cross the straight edges of the
 * figure's meshes. The two filters project an outline and the candidate polygons into the
 * outline's plane, then test each vertex with IsInnerPolygon at a 0.1 tolerance. One keeps holes
 * that cross an outline's boundary, the other keeps holes that lie wholly inside one outline.
 */
using System;
using System.Collections.Generic;

using OBDENOR.Common.Mathematics;
using OBDENOR.Common.MeshCreator;
using OBDENOR.MM3D.Model;
using OBDENOR.MM3D.Model.Entity;

namespace OBDENOR.MM3D.Control
{
    /// <summary>
    /// This is the Base class for each control that we wish to make.
    /// </summary>
    public abstract partial class M3OutputControl
    {
        /// <summary>
        /// メンバの座標を取得します。
        /// </summary>
        /// <param name="member">取得対象のメンバ情報</param>
        /// <returns>座標情報</returns>
        private OBDENORCoord3D[][][] GetMeshesBaseCoords(MdMember member)
        {
            MdBaseFigure figure = member.BaseFigure;
            // The result is indexed as coords[face][mesh][vertex], with one vertex array per entry
            // of figure.Meshes for each face.
            OBDENORCoord3D[][][] coords = new OBDENORCoord3D[3][][];

            // ０表面、１裏面、２金型面
            for (int FrmBrmOrMoldFlg = 0;FrmBrmOrMoldFlg < 3; FrmBrmOrMoldFlg++)
            {
                // 表裏金型の座標点リストを取得
                List<MdPoint> mdpList = figure.FrontPoints;
                // The meshes and elements are the same for all three faces; only the point list
                // changes, so the same point IDs resolve to different coordinates on each face.
                if (FrmBrmOrMoldFlg.Equals(1))
                {
                    mdpList = figure.BackPoints;
                }
                else if (FrmBrmOrMoldFlg.Equals(2))
                {
                    mdpList = figure.MoldPoints;
                }

                // 座標点リストを辞書形式変換
                Dictionary<int, MdPoint> mdpDic = new Dictionary<int, MdPoint>();
                foreach (MdPoint fp in mdpList)
                {
                    // Dictionary.Add throws if two points in one face list share a PointID, so IDs
                    // must be unique within each list.
                    mdpDic.Add(fp.PointID, fp);
                }

                {
                    // This list is rebuilt for each face, so each face gets its own per-mesh
                    // arrays.
                    List<OBDENORCoord3D[]> CoordsList = new List<OBDENORCoord3D[]>();

                    // メッシュ単位ループ
                    foreach (MdMesh mesh in figure.Meshes)
                    {
                        // （寄）座標リスト
                        List<OBDENORCoord3D> coordList = new List<OBDENORCoord3D>();

                        // エレメント単位ループ
                        foreach (MdElement element in mesh.Elements)
                        {
                            // 直線に分割する
                            McLine3D[] mcList = CreateLinesOfElement(element, mdpDic);

                            // Only start points are kept, so a closed chain of segments gives each
                            // corner once. For example, a square of four lines yields four
                            // vertices, and the closing edge back to the first vertex is implied.
                            foreach (McLine3D mcl in mcList)
                            {
                                coordList.Add(mcl.StartPoint.ToOBDENORCoord3D());
                            }
                        }
                        // A mesh with no elements still adds an empty array, which keeps the
                        // indices in step with figure.Meshes.
                        CoordsList.Add(coordList.ToArray());
                    }
                    coords[FrmBrmOrMoldFlg] = CoordsList.ToArray();
                }
            }
            // All three face slots are filled before returning.
            return coords;
        }

        /// <summary>
        /// 中空孔座標を取得します。
        /// </summary>
        /// <param name="member">取得対象のメンバ情報</param>
        /// <returns>中空孔座標情報</returns>
        private OBDENORCoord3D[][][] GetHollowHolesCoords(MdMember member)
        {
            MdBaseFigure figure = member.BaseFigure;
            // Same shape as the mesh result, except that the second index runs over
            // member.HollowHoles, with one vertex array per hole.
            OBDENORCoord3D[][][] coords = new OBDENORCoord3D[3][][];
            for (int FrmBrmOrMoldFlg = 0; FrmBrmOrMoldFlg < 3; FrmBrmOrMoldFlg++)
            {
                // 表裏金型の座標点リストを取得
                List<MdPoint> mdpList = figure.FrontPoints;
                if (FrmBrmOrMoldFlg.Equals(1))
                {
                    mdpList = figure.BackPoints;
                }
                else if (FrmBrmOrMoldFlg.Equals(2))
                {
                    mdpList = figure.MoldPoints;
                }

                // 座標点リストを辞書形式変換
                Dictionary<int, MdPoint> mdpDic = new Dictionary<int, MdPoint>();
                foreach (MdPoint fp in mdpList)
                {
                    mdpDic.Add(fp.PointID, fp);
                }

                {
                    // Rebuilt per face, so the hole order matches member.HollowHoles on every
                    // face.
                    List<OBDENORCoord3D[]> CoordsList = new List<OBDENORCoord3D[]>();

                    // Each hole carries its own front, back and mold point lists, separate from
                    // the figure's.
                    foreach (MdHollowHole hollowHole in member.HollowHoles)
                    {
                        // 表裏金型座標の座標点リストを取得
                        List<MdPoint> mdpList2 = hollowHole.FrontPoints;
                        if (FrmBrmOrMoldFlg.Equals(1))
                        {
                            mdpList2 = hollowHole.BackPoints;
                        }
                        else if (FrmBrmOrMoldFlg.Equals(2))
                        {
                            mdpList2 = hollowHole.MoldPoints;
                        }

                        // mdpDic2 is rebuilt for each hole on each face. Points created while
                        // splitting arcs go only into this dictionary, not into the hole's point
                        // lists, so they last for this call only.
                        Dictionary<int, MdPoint> mdpDic2 = new Dictionary<int, MdPoint>();
                        foreach (MdPoint fp in mdpList2)
                        {
                            mdpDic2.Add(fp.PointID, fp);
                        }

                        // 格座標リスト
                        List<OBDENORCoord3D> coordList = new List<OBDENORCoord3D>();

                        // 寄孔ラインループ
                        for (int cnt = 0; cnt < hollowHole.Elements.Count; cnt++)
                        {
                            MdElement element = hollowHole.Elements[cnt];
                            // By default the element is converted as it is. This array is replaced
                            // only when an arc or circle is cut into pieces.
                            MdElement[] elements = { element };

                            // 対象がメンバに結び付いている弧である場合、円周に接触していないか確認する
                            if (element is MdArc || element is MdCircle)
                            {
                                // With a single mesh no cutting happens, and arcs and circles are
                                // converted unchanged.
                                if (figure.Meshes.Count > 1)
                                {
                                    OBDENORCoord3D d1 = OBDENORCoord3D.Empty;
                                    OBDENORCoord3D d2 = OBDENORCoord3D.Empty;
                                    OBDENORCoord3D d3 = OBDENORCoord3D.Empty;
                                    // pointID is the point where the chain of replacement arcs
                                    // starts: the arc's start point or the circle's first point.
                                    int pointID = 0;
                                    if (element is MdArc)
                                    {
                                        MdArc arc = (MdArc)element;
                                        pointID = arc.StartPointID;
                                        int pointID1 = arc.EndPointID;
                                        // d1, d2 and d3 are the arc's start, middle and end. An ID
                                        // absent from the hole's point list throws
                                        // KeyNotFoundException.
                                        d1 = mdpDic2[arc.StartPointID].ToOBDENORCoord3D();
                                        d2 = mdpDic2[arc.MidPointID].ToOBDENORCoord3D();
                                        d3 = mdpDic2[arc.EndPointID].ToOBDENORCoord3D();
                                    }
                                    else // circle
                                    {
                                        MdCircle circle = (MdCircle)element;
                                        pointID = circle.PointID1;
                                        // For a circle, d1 serves as both the start and the end of
                                        // the loop, and d2 and d3 are further points on it.
                                        d1 = mdpDic2[circle.PointID1].ToOBDENORCoord3D();
                                        d2 = mdpDic2[circle.PointID2].ToOBDENORCoord3D();
                                        d3 = mdpDic2[circle.PointID3].ToOBDENORCoord3D();
                                    }

                                    // Collects every crossing from every mesh. Duplicates are
                                    // possible and are thinned out later, when the arcs are
                                    // chained.
                                    List<OBDENORCoord3D> crossCoords = new List<OBDENORCoord3D>();

                                    // 線とエレメントの交点座標リストを取得
                                    foreach (MdMesh mesh in figure.Meshes)
                                    {
                                        foreach (MdElement mesElement in mesh.Elements)
                                        {
                                            // Only straight mesh edges are intersected; arcs and
                                            // circles in the meshes are ignored here.
                                            if (mesElement is MdLine)
                                            {
                                                MdLine line = (MdLine)mesElement;
                                                // Mesh line endpoints are looked up in the figure's
                                                // face dictionary mdpDic, not in the hole's, because
                                                // those points belong to the base figure.
                                                OBDENORCoord3D l1 = mdpDic[line.StartPointID].ToOBDENORCoord3D();
                                                OBDENORCoord3D l2 = mdpDic[line.EndPointID].ToOBDENORCoord3D();
                                                if (element is MdArc)
                                                {
                                                    OBDENORCoord3D[] crossCoords2 = GetCrossCoordsArcAndLine(d1, d2, d3, l1, l2); // arc
                                                    foreach (OBDENORCoord3D cc in crossCoords2)
                                                    {
                                                        // Crossings within 0.1 of the arc's own start or end
                                                        // are dropped, because cutting there would leave a
                                                        // piece of almost no length.
                                                        if (!cc.Equals(d1, 0.1) && !cc.Equals(d3, 0.1))
                                                        {
                                                            crossCoords.Add(cc);
                                                        }
                                                    }
                                                }
                                                else // circle
                                                {
                                                    OBDENORCoord3D[] crossCoords2 = GetCrossCoordsCircleAndLine(d1, d2, d3, l1, l2);
                                                    foreach (OBDENORCoord3D cc in crossCoords2)
                                                    {
                                                        // For a circle only d1 is excluded, because d1 is
                                                        // already where the loop starts and ends.
                                                        if (!cc.Equals(d1, 0.1))
                                                        {
                                                            crossCoords.Add(cc);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // 交点の弧がある場合は連続する弧に切る
                                    if (!crossCoords.Count.Equals(0))
                                    {
                                        // The loop below chains arcs between consecutive entries,
                                        // so the order set by this comparer, built from the three
                                        // defining points, is the order of the new arcs.
                                        RotateCoordComparer comparer = new RotateCoordComparer(d1, d2, d3);
                                        crossCoords.Sort(comparer);
                                        if (element is MdArc)
                                        {
                                            // Appending the original end makes the last piece
                                            // finish where the element did. For example, an arc
                                            // with crossings c1 and c2 gives [c1, c2, d3] and the
                                            // arcs d1→c1, c1→c2, c2→d3; a circle instead closes
                                            // back at d1.
                                            crossCoords.Add(d3);
                                        }
                                        else
                                        {
                                            crossCoords.Add(d1);
                                        }
                                        // ve, the plane normal of the three points, and center,
                                        // their circumcenter, let GetMidCoordOfArc put each
                                        // piece's middle point on the same circle.
                                        OBDENORVector3D ve = IxvaBexBase.GetVerticalVectorOfPolygon(new OBDENORCoord3D[] { d1, d2, d3 });
                                        OBDENORCoord3D center = IxvaBexBase.GetTriangleCircumcenter(d1, d2, d3);
                                        OBDENORCoord3D currentCoord = d1;
                                        int currentPointID = pointID;
                                        List<MdElement> arcList = new List<MdElement>();

                                        // 連続する弧を作成する
                                        foreach (OBDENORCoord3D cco in crossCoords)
                                        {
                                            // An entry within 0.1 of the current position is
                                            // skipped. This removes duplicate crossings, such as
                                            // one found twice where two mesh lines share an
                                            // endpoint, which would otherwise give a degenerate
                                            // arc.
                                            if (!cco.Equals(currentCoord, 0.1))
                                            {
                                                OBDENORCoord3D nextCoord = cco;
                                                OBDENORCoord3D mc = GetMidCoordOfArc(currentCoord, nextCoord, center, ve);
                                                // The middle point is added to the dictionary before
                                                // the end point's ID is requested, so the two new
                                                // points get different IDs. Both must be in mdpDic2
                                                // for CreateLinesOfElement to resolve them.
                                                int mpID = GetNewPointID(mdpDic2);
                                                MdPoint mp = new MdPoint(mpID, mc.X, mc.Y, mc.Z);
                                                mdpDic2.Add(mpID, mp);
                                                int epID = GetNewPointID(mdpDic2);
                                                MdPoint endP = new MdPoint(epID, nextCoord.X, nextCoord.Y, nextCoord.Z);
                                                mdpDic2.Add(epID, endP);
                                                // Each new arc starts at the previous piece's end
                                                // ID, and the first starts at the original start ID,
                                                // so the pieces join through shared point IDs. The
                                                // final end is a new point at d3's or d1's
                                                // coordinates, not the original ID.
                                                MdArc ar = new MdArc(currentPointID, mpID, epID);
                                                arcList.Add(ar);
                                                currentCoord = nextCoord;
                                                currentPointID = epID;
                                            }
                                        }
                                        if (!arcList.Count.Equals(0))
                                        {
                                            // The chain takes the original element's place in the
                                            // conversion below.
                                            elements = arcList.ToArray();
                                        }
                                    }
                                }
                            }

                            // 直線に変換する
                            foreach (MdElement ele in elements)
                            {
                                // mdpDic2 now also holds any points created by the cutting, which
                                // the new arcs reference.
                                McLine3D[] mcList = CreateLinesOfElement(ele, mdpDic2);
                                foreach (McLine3D mcl in mcList)
                                {
                                    // As with meshes, only start points are kept, and all of a
                                    // hole's elements add to one closed outline.
                                    coordList.Add(mcl.StartPoint.ToOBDENORCoord3D());
                                }
                            }
                        }
                        // One array per hole, even an empty one, keeps the indices in step with
                        // member.HollowHoles.
                        CoordsList.Add(coordList.ToArray());
                    }
                    coords[FrmBrmOrMoldFlg] = CoordsList.ToArray();
                }
            }
            return coords;
        }

        /// <summary>
        /// 寄孔のコレクションを取得します
        /// </summary>
        /// <param name="outwardCoordsArray">外寛エレメント座標</param>
        /// <param name="holeCoordsArray">孔エレメント座標</param>
        /// <returns>寄孔座標情報</returns>
        private OBDENORCoord3D[][] GetScallopHoles(OBDENORCoord3D[][] outwardCoordsArray, OBDENORCoord3D[][] holeCoordsArray)
        {
            // On a jagged array, GetLength(0) is the number of hole polygons.
            int holesLength = holeCoordsArray.GetLength(0);
            if (holesLength.Equals(0))
            {
                // With no holes, an empty array is returned, not null.
                return new OBDENORCoord3D[0][];
            }

            // ２次元変換を外寛の法線ベクトル方向で行うようにする
            OBDENORCoord3D stCoord = new OBDENORCoord3D(0, 0, 0);
            // The origin, X axis and Z axis form the target frame that each outline is moved onto
            // before projection.
            OBDENORVector3D xVecter = new OBDENORVector3D(1, 0, 0);
            OBDENORVector3D zVecter = new OBDENORVector3D(0, 0, 1);

            List<OBDENORCoord3D[]> list = new List<OBDENORCoord3D[]>();

            // 外寛エレメント座標を回転して２次元上に投影する
            foreach (OBDENORCoord3D[] outCoords in outwardCoordsArray)
            {
                // The outline's normal, its first vertex and its first edge direction define the
                // source frame, which is mapped onto the origin, X and Z. The outline therefore
                // needs at least two vertices.
                OBDENORVector3D yVecter = IxvaBexBase.GetVerticalVectorOfPolygon(outCoords);
                OBDENORCoord3D workCoord1 = outCoords[0];
                OBDENORCoord3D workCoord2 = outCoords[1];
                OBDENORVector3D workVecter = IxvaBexBase.GetVectorOfTwoPoint(workCoord1, workCoord2);
                OBDENORCoord3D[] outCoords2 = IxvaBexBase.GetTransformedCoords(workCoord1, workVecter, yVecter, stCoord, xVecter, zVecter, outCoords);
                // The outline is projected once per outline and reused for every hole.
                OBDENORCoord2D[] outCoords3 = IxvaBexBase.GetProjectionCoords(outCoords2);

                foreach (OBDENORCoord3D[] holeCoord in holeCoordsArray)
                {
                    // Contains compares array references, so a hole already found crossing an
                    // earlier outline is not tested again and appears only once in the result.
                    if (list.Contains(holeCoord))
                    {
                        continue;
                    }
                    // The hole is moved with exactly the same frame as the outline, so both 2D
                    // point sets share axes.
                    OBDENORCoord3D[] inCoords3 = IxvaBexBase.GetTransformedCoords(workCoord1, workVecter, yVecter, stCoord, xVecter, zVecter, holeCoord);
                    OBDENORCoord2D[] inCoords4 = IxvaBexBase.GetProjectionCoords(inCoords3);
                    bool chkCoord1 = false;
                    bool unChkCoord1 = false;
                    // The scan stops as soon as one vertex inside and one outside have both been
                    // seen; the rest cannot change the result.
                    foreach (OBDENORCoord2D coord2D in inCoords4)
                    {
                        // The two 0.1 arguments are the tolerances given to IsInnerPolygon.
                        bool chk = IxvaBexBase.IsInnerPolygon(coord2D, outCoords3, 0.1, 0.1);
                        if (chk)
                        {
                            chkCoord1 = true;
                        }
                        if (!chk)
                        {
                            unChkCoord1 = true;
                        }
                        if (chkCoord1 && unChkCoord1)
                        {
                            break;
                        }
                    }
                    // A hole is kept only when it has vertices both inside and outside this
                    // outline, meaning it crosses the boundary. For example, a hole with two of
                    // four vertices inside is kept, while one with all four inside or all four
                    // outside is not.
                    if (chkCoord1)
                    {
                        if (unChkCoord1)
                        {
                            list.Add(holeCoord);
                        }
                    }
                }
                // Once every hole has been collected, the remaining outlines cannot add any, so
                // the search ends early.
                if (list.Count.Equals(holeCoordsArray.GetLength(0)))
                {
                    break;
                }
            }
            // Holes are returned in the order they were first found, as the same array references
            // that were passed in.
            return list.ToArray();
        }

        /// <summary>
        /// 孔が外寛と関係している場合は内部側の座標的な扱いで抜き出します
        /// </summary>
        /// <param name="outwardCoords">外寛エレメント座標</param>
        /// <param name="holeCoordsArray">孔エレメント座標</param>
        /// <returns>内部側に位置する孔エレメント座標</returns>
        private OBDENORCoord3D[][] GetInnerMeshHoles(OBDENORCoord3D[] outwardCoords, OBDENORCoord3D[][] holeCoordsArray)
        {
            // Unlike GetScallopHoles, this tests against one outline only.
            if (holeCoordsArray.GetLength(0).Equals(0))
            {
                return new OBDENORCoord3D[0][];
            }

            // ２次元変換を外寛の法線ベクトル方向で行う
            OBDENORCoord3D stCoord = new OBDENORCoord3D(0, 0, 0);
            OBDENORVector3D xVecter = new OBDENORVector3D(1, 0, 0);
            OBDENORVector3D zVecter = new OBDENORVector3D(0, 0, 1);

            // Holds the accepted holes, as the same array references in input order.
            List<OBDENORCoord3D[]> chkCoordsArray = new List<OBDENORCoord3D[]>();
            // The same frame construction as in GetScallopHoles: normal, first vertex and first
            // edge of the outline, mapped onto the origin, X and Z. The outline needs at least two
            // vertices.
            OBDENORVector3D yVecter = IxvaBexBase.GetVerticalVectorOfPolygon(outwardCoords);
            OBDENORCoord3D workCoord1 = outwardCoords[0];
            OBDENORCoord3D workCoord2 = outwardCoords[1];
            OBDENORVector3D workVecter = IxvaBexBase.GetVectorOfTwoPoint(workCoord1, workCoord2);
            OBDENORCoord3D[] outCoords = IxvaBexBase.GetTransformedCoords(workCoord1, workVecter, yVecter, stCoord, xVecter, zVecter, outwardCoords);
            OBDENORCoord2D[] outCoords2 = IxvaBexBase.GetProjectionCoords(outCoords);

            foreach (OBDENORCoord3D[] holeCoords in holeCoordsArray)
            {
                // Each hole is moved with the outline's frame, so inside tests compare points on
                // shared axes.
                OBDENORCoord3D[] inCoords = IxvaBexBase.GetTransformedCoords(workCoord1, workVecter, yVecter, stCoord, xVecter, zVecter, holeCoords);
                OBDENORCoord2D[] inCoords2 = IxvaBexBase.GetProjectionCoords(inCoords);

                // This starts true, so a hole with no vertices counts as inside.
                bool chkCoord = true;
                foreach (OBDENORCoord2D coord2D in inCoords2)
                {
                    // 孔が外寛よりはみでていないか確認する
                    chkCoord = IxvaBexBase.IsInnerPolygon(coord2D, outCoords2, 0.1, 0.1);
                    // The first vertex outside the outline, beyond the 0.1 tolerance, rejects the
                    // hole. For example, three of four vertices inside still means rejection.
                    if (!chkCoord)
                    {
                        break;
                    }
                }
                // Only holes with every vertex inside are kept, which is the opposite of the
                // crossing test in GetScallopHoles.
                if (chkCoord)
                {
                    chkCoordsArray.Add(holeCoords);
                }
            }
            return chkCoordsArray.ToArray();
        }

        /// <summary>
        /// 寄座標リストを取得します。
        /// </summary>
        /// <param name="member">取得対象のメンバ情報</param>
        /// <returns>寄座標情報</returns>
        private OBDENORCoord3D[][][] GetScallopsCoords(MdMember member)
        {
            MdBaseFigure figure = member.BaseFigure;
            // The result is indexed as coords[face][scallop][vertex], in the order of
            // member.Scallops.
            OBDENORCoord3D[][][] coords = new OBDENORCoord3D[3][][];
            for (int FrmBrmOrMoldFlg = 0; FrmBrmOrMoldFlg < 3; FrmBrmOrMoldFlg++)
            {
                // 表裏金型の座標点リストを取得
                List<MdPoint> mdpList = figure.FrontPoints;
                if (FrmBrmOrMoldFlg.Equals(1))
                {
                    mdpList = figure.BackPoints;
                }
                else if (FrmBrmOrMoldFlg.Equals(2))
                {
                    mdpList = figure.MoldPoints;
                }

                // 座標点リストを辞書形式変換
                Dictionary<int, MdPoint> mdpDic = new Dictionary<int, MdPoint>();
                foreach (MdPoint fp in mdpList)
                {
                    mdpDic.Add(fp.PointID, fp);
                }

                {
                    List<OBDENORCoord3D[]> CoordsList = new List<OBDENORCoord3D[]>();

                    // Each scallop has its own per-face point list, handled the same way as hollow
                    // holes.
                    foreach (MdScallop scallop in member.Scallops)
                    {
                        // 表裏金型座標の座標点リストを取得
                        List<MdPoint> mdpList2 = scallop.FrontPoints;
                        if (FrmBrmOrMoldFlg.Equals(1))
                        {
                            mdpList2 = scallop.BackPoints;
                        }
                        else if (FrmBrmOrMoldFlg.Equals(2))
                        {
                            mdpList2 = scallop.MoldPoints;
                        }

                        // As with holes, the points added by arc cutting stay in this dictionary
                        // only.
                        Dictionary<int, MdPoint> mdpDic2 = new Dictionary<int, MdPoint>();
                        foreach (MdPoint fp in mdpList2)
                        {
                            mdpDic2.Add(fp.PointID, fp);
                        }

                        // 格座標リスト
                        List<OBDENORCoord3D> coordList = new List<OBDENORCoord3D>();

                        // 寄ラインループ
                        for (int cnt = 0; cnt < scallop.Elements.Count; cnt++)
                        {
                            MdElement element = scallop.Elements[cnt];
                            MdElement[] elements = { element };

                            // 対象がメンバに結び付いている弧である場合、円周に接触していないか確認する
                            if (element is MdArc || element is MdCircle)
                            {
                                // The cutting below matches the hollow-hole version step for step.
                                // It needs more than one mesh and uses the figure's straight mesh
                                // edges from mdpDic.
                                if (figure.Meshes.Count > 1)
                                {
                                    OBDENORCoord3D d1 = OBDENORCoord3D.Empty;
                                    OBDENORCoord3D d2 = OBDENORCoord3D.Empty;
                                    OBDENORCoord3D d3 = OBDENORCoord3D.Empty;
                                    int pointID = 0;
                                    if (element is MdArc)
                                    {
                                        MdArc arc = (MdArc)element;
                                        pointID = arc.StartPointID;
                                        int pointID1 = arc.EndPointID;
                                        d1 = mdpDic2[arc.StartPointID].ToOBDENORCoord3D();
                                        d2 = mdpDic2[arc.MidPointID].ToOBDENORCoord3D();
                                        d3 = mdpDic2[arc.EndPointID].ToOBDENORCoord3D();
                                    }
                                    else // circle
                                    {
                                        MdCircle circle = (MdCircle)element;
                                        pointID = circle.PointID1;
                                        d1 = mdpDic2[circle.PointID1].ToOBDENORCoord3D();
                                        d2 = mdpDic2[circle.PointID2].ToOBDENORCoord3D();
                                        d3 = mdpDic2[circle.PointID3].ToOBDENORCoord3D();
                                    }

                                    List<OBDENORCoord3D> crossCoords = new List<OBDENORCoord3D>();

                                    // 線とエレメントの交点座標リストを取得
                                    foreach (MdMesh mesh in figure.Meshes)
                                    {
                                        foreach (MdElement mesElement in mesh.Elements)
                                        {
                                            if (mesElement is MdLine)
                                            {
                                                MdLine line = (MdLine)mesElement;
                                                OBDENORCoord3D l1 = mdpDic[line.StartPointID].ToOBDENORCoord3D();
                                                OBDENORCoord3D l2 = mdpDic[line.EndPointID].ToOBDENORCoord3D();
                                                if (element is MdArc)
                                                {
                                                    OBDENORCoord3D[] crossCoords2 = GetCrossCoordsArcAndLine(d1, d2, d3, l1, l2); // arc
                                                    foreach (OBDENORCoord3D cc in crossCoords2)
                                                    {
                                                        // Crossings within 0.1 of the arc's ends are
                                                        // ignored, as for holes.
                                                        if (!cc.Equals(d1, 0.1) && !cc.Equals(d3, 0.1))
                                                        {
                                                            crossCoords.Add(cc);
                                                        }
                                                    }
                                                }
                                                else // circle
                                                {
                                                    OBDENORCoord3D[] crossCoords2 = GetCrossCoordsCircleAndLine(d1, d2, d3, l1, l2);
                                                    foreach (OBDENORCoord3D cc in crossCoords2)
                                                    {
                                                        if (!cc.Equals(d1, 0.1))
                                                        {
                                                            crossCoords.Add(cc);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // 交点の弧がある場合は連続する弧に切る
                                    if (!crossCoords.Count.Equals(0))
                                    {
                                        RotateCoordComparer comparer = new RotateCoordComparer(d1, d2, d3);
                                        crossCoords.Sort(comparer);
                                        if (element is MdArc)
                                        {
                                            crossCoords.Add(d3);
                                        }
                                        else
                                        {
                                            // A circle closes back at d1; an arc ends at d3.
                                            crossCoords.Add(d1);
                                        }

                                        OBDENORVector3D ve = IxvaBexBase.GetVerticalVectorOfPolygon(new OBDENORCoord3D[] { d1, d2, d3 });
                                        OBDENORCoord3D center = IxvaBexBase.GetTriangleCircumcenter(d1, d2, d3);
                                        OBDENORCoord3D currentCoord = d1;
                                        int currentPointID = pointID;
                                        List<MdElement> arcList = new List<MdElement>();

                                        // 連続する弧を作成する
                                        foreach (OBDENORCoord3D cco in crossCoords)
                                        {
                                            // Skipping entries within 0.1 of the current position
                                            // removes duplicate crossings before each new arc is
                                            // built.
                                            if (!cco.Equals(currentCoord, 0.1))
                                            {
                                                OBDENORCoord3D nextCoord = cco;
                                                OBDENORCoord3D mc = GetMidCoordOfArc(currentCoord, nextCoord, center, ve);
                                                // The middle point is added before the end ID is
                                                // requested, so the two IDs differ.
                                                int mpID = GetNewPointID(mdpDic2);
                                                MdPoint mp = new MdPoint(mpID, mc.X, mc.Y, mc.Z);
                                                mdpDic2.Add(mpID, mp);
                                                int epID = GetNewPointID(mdpDic2);
                                                MdPoint endP = new MdPoint(epID, nextCoord.X, nextCoord.Y, nextCoord.Z);
                                                mdpDic2.Add(epID, endP);
                                                MdArc ar = new MdArc(currentPointID, mpID, epID);
                                                arcList.Add(ar);
                                                currentCoord = nextCoord;
                                                currentPointID = epID;
                                            }
                                        }
                                        if (!arcList.Count.Equals(0))
                                        {
                                            elements = arcList.ToArray();
                                        }
                                    }
                                }
                            }
                            // Index loops are used instead of foreach because the last segment of
                            // the whole scallop must be detected.
                            for (int ce = 0; ce < elements.Length; ce++)
                            {
                                MdElement ele = elements[ce];
                                McLine3D[] mcList = CreateLinesOfElement(ele, mdpDic2);
                                for (int cm = 0; cm < mcList.Length; cm++)
                                {
                                    McLine3D mcl = mcList[cm];
                                    coordList.Add(mcl.StartPoint.ToOBDENORCoord3D());
                                    // Only the very last segment of the last piece of the last
                                    // element also adds its end point, so a scallop is an open
                                    // polyline. For example, line elements A→B and B→C give A, B,
                                    // C, while a hollow hole with the same elements gives only A,
                                    // B.
                                    if (cnt.Equals(scallop.Elements.Count - 1) && ce.Equals(elements.Length - 1) && cm.Equals(mcList.Length - 1))
                                    {
                                        coordList.Add(mcl.EndPoint.ToOBDENORCoord3D());
                                    }
                                }
                            }
                        }
                        // One array per scallop, even an empty one, keeps the indices in step with
                        // member.Scallops.
                        CoordsList.Add(coordList.ToArray());
                    }
                    coords[FrmBrmOrMoldFlg] = CoordsList.ToArray();
                }
            }
            return coords;
        }

        /// <summary>
        /// For each outline, this projects the outline and the scallop polyline into that outline's
        /// plane and passes both to IsDeleteMesheByScallop, stopping at the first true answer.
        /// Every path returns null.
        /// </summary>
        private OBDENORCoord3D[] ConvertOutScallopToMesh(OBDENORCoord3D[][] outwardCoordsArray, OBDENORCoord3D[] scallopCoords)
        {
            // Target frame for the projection, the same as in the hole filters.
            OBDENORCoord3D stCoord = new OBDENORCoord3D(0.0, 0.0, 0.0);
            OBDENORVector3D xVecter = new OBDENORVector3D(1.0, 0.0, 0.0);
            OBDENORVector3D zVecter = new OBDENORVector3D(0.0, 0.0, 1.0);

            //外寛のエレメント数
            int length = outwardCoordsArray.GetLength(0);

            //外寛エレメントコードを回転して２次元上に投影する
            foreach (OBDENORCoord3D[] outC in outwardCoordsArray)
            {
                // Each outline must have at least two vertices, because its first edge sets the X
                // direction.
                OBDENORVector3D yVecter = IxvaBexBase.GetVerticalVectorOfPolygon(outC);
                OBDENORCoord3D workCoord1 = outC[0];
                OBDENORCoord3D workCoord2 = outC[1];
                OBDENORVector3D workVecter = IxvaBexBase.GetVectorOfTwoPoint(workCoord1, workCoord2);
                OBDENORCoord3D[] outC2 = IxvaBexBase.GetTransformedCoords(workCoord1, workVecter, yVecter,
                    stCoord, xVecter, zVecter, outC);
                OBDENORCoord2D[] outC3 = IxvaBexBase.GetProjectionCoords(outC2);

                //寄ラインエレメントコードを回転して２次元上に投影する
                OBDENORCoord3D[] sCoord2 = IxvaBexBase.GetTransformedCoords(workCoord1, workVecter, yVecter,
                    stCoord, xVecter, zVecter, scallopCoords);
                // The scallop uses the same transform as this outline, so both 2D sets share axes.
                OBDENORCoord2D[] sCoord3 = IxvaBexBase.GetProjectionCoords(sCoord2);

                // With only one outline, IsDeleteMesheByScallop is never called.
                if (length > 1)
                {
                    bool sChk = this.IsDeleteMesheByScallop(outC3, sCoord3);
                    if (sChk)
                    {
                        // The check's answer only ends the loop; it does not change what is
                        // returned.
                        break;
                    }
                }
            }

            // Reached both after the break and when the loop runs out.
            return null;
        }
    }
}
