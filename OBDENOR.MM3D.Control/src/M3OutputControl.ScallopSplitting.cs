/*
 * Splits each outward polygon by the scallop polylines that fall on it. CombineOutwardAndScallops
 * builds a local frame for each polygon from its first edge and its normal, maps the polygon and
 * every scallop into a fixed frame, and projects them all to one 2D plane. A polygon that lies
 * wholly inside a scallop's region is dropped. Otherwise each scallop is clipped to the polygon by
 * GetSeparateScallopsByMesh, and the pooled pieces go to GetSeparateMeshesByScallops, which
 * recursively cuts the 2D polygon along them before the parts are mapped back to 3D. Point and
 * edge comparisons throughout use a tolerance of 0.1.
 */
namespace OBDENOR.MM3D.Control
{
#region using

using System;
using System.Collections.Generic;
using OBDENOR.Common.Mathematics;

#endregion using

public abstract partial class M3OutputControl
{
    #region CombineOutwardAndScallops(OBDENORCoord3D[][] outwardCoordsArray, OBDENORCoord3D[][] scallopCoordsArray)

    // 2014.09.26
    private OBDENORCoord3D[][] CombineOutwardAndScallops(OBDENORCoord3D[][] outwardCoordsArray, OBDENORCoord3D[][] scallopCoordsArray)
    {
        // With no scallops, the input array itself is returned rather than a new one, so the
        // caller gets back the same outer array it passed in.
        if (scallopCoordsArray.GetLength(0).Equals(0)) {
            return outwardCoordsArray;
        }

        // The fixed target frame is the origin with X and Z unit axes; every shape of one polygon
        // is moved into it so they can be projected to a common 2D plane.
        OBDENORCoord3D originCoord = new OBDENORCoord3D(0, 0, 0);
        OBDENORVector3D xAxisVector = new OBDENORVector3D(1, 0, 0);
        OBDENORVector3D zAxisVector = new OBDENORVector3D(0, 0, 1);
        List<OBDENORCoord3D[]> sepCoordList = new List<OBDENORCoord3D[]>();
        // The polygon count gates deletion, which is tested only when there are two or more
        // polygons. It is also passed as meshCount, so a scallop can be kept whole when there is
        // exactly one polygon.
        int outwardLength = outwardCoordsArray.GetLength(0);
        foreach (OBDENORCoord3D[] curOutwardCoords in outwardCoordsArray) {
            // The polygon's own frame is its vertex 0, the direction from vertex 0 to vertex 1,
            // and the vector GetVerticalVectorOfPolygon returns; the polygon needs at least two
            // vertices or index 1 throws.
            OBDENORVector3D verticalVector = IxvaBexBase.GetVerticalVectorOfPolygon(curOutwardCoords);
            OBDENORCoord3D basicCoord = curOutwardCoords[0];
            OBDENORCoord3D sndCoord = curOutwardCoords[1];
            OBDENORVector3D vector = IxvaBexBase.GetVectorOfTwoPoint(basicCoord, sndCoord);

            // The polygon is moved from its own frame (basicCoord, vector, verticalVector) into
            // the fixed frame, then reduced to 2D; each scallop goes through the same two calls so
            // all shapes share one plane.
            OBDENORCoord3D[] outCoordsArr = IxvaBexBase.GetTransformedCoords(basicCoord, vector, verticalVector, originCoord, xAxisVector, zAxisVector, curOutwardCoords);
            OBDENORCoord2D[] curCoords1 = IxvaBexBase.GetProjectionCoords(outCoordsArr);

            bool isDeleteMesh = false;
            // A single polygon is never dropped, even when a scallop covers it. The first scallop
            // found to cover the polygon ends the search.
            if (outwardLength > 1) {
                foreach (OBDENORCoord3D[] curScallopCoords in scallopCoordsArray) {
                    OBDENORCoord3D[] scalCoordsArr = IxvaBexBase.GetTransformedCoords(basicCoord, vector, verticalVector, originCoord, xAxisVector, zAxisVector, curScallopCoords);
                    OBDENORCoord2D[] curCoords2 = IxvaBexBase.GetProjectionCoords(scalCoordsArr);

                    isDeleteMesh = IsDeleteMesheByScallop(curCoords1, curCoords2);
                    if (isDeleteMesh) {
                        break;
                    }
                }
            }

            // Scallops are transformed again here instead of reusing the loop above, because that
            // loop may have stopped early or not run at all.
            if (!isDeleteMesh) {
                List<OBDENORCoord2D[]> sepList = new List<OBDENORCoord2D[]>();
                foreach (OBDENORCoord3D[] curScallopCoords in scallopCoordsArray) {
                    OBDENORCoord3D[] scalCoordsArr = IxvaBexBase.GetTransformedCoords(basicCoord, vector, verticalVector, originCoord, xAxisVector, zAxisVector, curScallopCoords);
                    OBDENORCoord2D[] curCoords2 = IxvaBexBase.GetProjectionCoords(scalCoordsArr);

                    // One scallop may break into several open pieces clipped to this polygon;
                    // pieces from all scallops are pooled so the polygon is cut by all of them
                    // together.
                    OBDENORCoord2D[][] sepCoords = GetSeparateScallopsByMesh(curCoords1, curCoords2, outwardLength);
                    sepList.AddRange(sepCoords);
                }

                OBDENORCoord2D[][] sepMeshCoords = GetSeparateMeshesByScallops(curCoords1, sepList.ToArray());

                // 0인 경우 갈매기(Scallops)가 post된 것으로 추정됨.
                if (sepMeshCoords.GetLength(0).Equals(0)) {
                    // When no piece cuts the polygon, a new array holding the original 3D
                    // coordinates is kept in its place.
                    OBDENORCoord3D[] outwardCoords = new OBDENORCoord3D[curOutwardCoords.Length];
                    Array.Copy(curOutwardCoords, outwardCoords, curOutwardCoords.Length);
                    sepCoordList.Add(outwardCoords);
                }
                else {
                    // Each 2D part is lifted to 3D and passed through GetTransformedCoords with
                    // the two frames in reverse order, putting it back where the polygon was.
                    foreach (OBDENORCoord2D[] curCoords in sepMeshCoords) {
                        OBDENORCoord3D[] coords3d = IxvaBexBase.ConvertToOBDENORCoord3DArray(curCoords);
                        coords3d = IxvaBexBase.GetTransformedCoords(originCoord, xAxisVector, zAxisVector, basicCoord, vector, verticalVector, coords3d);
                        sepCoordList.Add(coords3d);
                    }
                }
            }
        }
        // Dropped polygons add nothing and split ones add one entry per part, so the result length
        // can differ from the input length.
        return sepCoordList.ToArray();
    }

    #endregion CombineOutwardAndScallops(OBDENORCoord3D[][] outwardCoordsArray, OBDENORCoord3D[][] scallopCoordsArray)

    #region IsDeleteMesheByScallop(OBDENORCoord2D[] outwardCoords, OBDENORCoord2D[] scallopCoords)

    /// <summary>
    /// Returns true only when every vertex of the outward polygon lies inside the scallop region.
    /// The scallop needs at least one point, or indexing its ends throws.
    /// </summary>
    private bool IsDeleteMesheByScallop(OBDENORCoord2D[] outwardCoords, OBDENORCoord2D[] scallopCoords)
    {
        // An open scallop, whose ends are more than 0.1 apart, is closed first. Two points are
        // built by GetRightAngleCoord from its end points with offsets 10000.0 and -10000.0, then
        // appended after the last point to form the polygon that is tested.
        if (!scallopCoords[0].Equals(scallopCoords[scallopCoords.Length - 1], 0.1)) {
            OBDENORCoord2D basicCoord = scallopCoords[0];
            OBDENORCoord2D sndCoord = scallopCoords[scallopCoords.Length - 1];
            OBDENORCoord2D coord1 = IxvaBexBase.GetRightAngleCoord(sndCoord, basicCoord, 0.0, 10000.0);
            OBDENORCoord2D coord2 = IxvaBexBase.GetRightAngleCoord(basicCoord, sndCoord, 0.0, -10000.0);

            List<OBDENORCoord2D> coordList = new List<OBDENORCoord2D>(scallopCoords);
            coordList.Add(coord1);
            coordList.Add(coord2);

            scallopCoords = coordList.ToArray();
        }

        // isInner starts true, so an empty outward polygon counts as covered; the first vertex
        // found outside ends the loop with false.
        bool isInner = true;
        foreach (OBDENORCoord2D curCoord in outwardCoords) {
            isInner = IxvaBexBase.IsInnerPolygon(curCoord, scallopCoords, 0.1, 0.1);
            if (!isInner) {
                break;
            }
        }
        return isInner;
    }

    #endregion IsDeleteMesheByScallop(OBDENORCoord2D[] outwardCoords, OBDENORCoord2D[] scallopCoords)

    #region GetSeparateScallopsByMesh(OBDENORCoord2D[] outwardCoords, OBDENORCoord2D[] scallopCoords, int meshCount)

    /// <summary>
    /// Clips one 2D scallop polyline to one 2D outward polygon and returns the parts as open
    /// polylines. Each segment is classed by whether its ends lie on an outline edge or inside the
    /// polygon. It is then kept as a new piece, appended to the last piece, or cut at crossings
    /// from GetCrossCoordOfLineAndLine. pntCoordsList records points that touch or cross the
    /// outline, so the merge step never joins pieces at them.
    /// </summary>
    private OBDENORCoord2D[][] GetSeparateScallopsByMesh(OBDENORCoord2D[] outwardCoords, OBDENORCoord2D[] scallopCoords, int meshCount)
    {
        List<List<OBDENORCoord2D>> rstCoordsList = new List<List<OBDENORCoord2D>>();
        List<OBDENORCoord2D> pntCoordsList = new List<OBDENORCoord2D>();

        // With one polygon, a scallop whose every point is inside is returned whole as a single
        // piece without walking its segments; an empty scallop also takes this path because
        // isInner stays true.
        if (meshCount.Equals(1)) {
            bool isInner = true;
            foreach (OBDENORCoord2D curScaPntCoord in scallopCoords) {
                isInner = IxvaBexBase.IsInnerPolygon(curScaPntCoord, outwardCoords, 0.1, 0.1);
                if (!isInner) {
                    break;
                }
            }

            if (isInner) {
                OBDENORCoord2D[][] scallopCoordsArr = new OBDENORCoord2D[1][];
                scallopCoordsArr[0] = scallopCoords;
                return scallopCoordsArr;
            }
        }

        // Each pass handles the segment from point sid to point sid + 1, so a scallop with fewer
        // than two points yields no pieces. Segments whose ends are within 0.1 are skipped.
        for (int sid = 0; sid < scallopCoords.Length - 1; ++sid) {
            OBDENORCoord2D basicCoord = scallopCoords[sid];
            OBDENORCoord2D sndCoord = scallopCoords[sid + 1];

            if (!basicCoord.Equals(sndCoord, 0.1)) {
                bool isBasicCoordOnOutward = false;
                bool isSndCoordOnOutward = false;
                int basicOutwardId = -1;
                int sndOutwardId = -1;
                // Edge oid runs from vertex oid to the vertex GetAftIndex gives. If both ends lie
                // on one edge, the scan stops with equal ids. Otherwise each id is the latest
                // matching edge seen before both are found, so a point on a shared vertex may get
                // either adjacent edge.
                for (int oid = 0; oid < outwardCoords.Length; ++oid) {
                    OBDENORCoord2D curCoord = outwardCoords[oid];
                    OBDENORCoord2D aftCoord = outwardCoords[this.GetAftIndex(oid, outwardCoords.Length)];

                    bool isCurBasicCoord = IxvaBexBase.IsOnLinePoint(basicCoord, curCoord, aftCoord, 0.1);
                    bool isCurSndCoord = IxvaBexBase.IsOnLinePoint(sndCoord, curCoord, aftCoord, 0.1);
                    if (isCurBasicCoord) {
                        if (isCurSndCoord) {
                            isBasicCoordOnOutward = true;
                            isSndCoordOnOutward = true;
                            basicOutwardId = oid;
                            sndOutwardId = oid;
                            break;
                        }
                    }

                    if (isCurBasicCoord) {
                        isBasicCoordOnOutward = true;
                        basicOutwardId = oid;
                    }
                    else if (isCurSndCoord) {
                        isSndCoordOnOutward = true;
                        sndOutwardId = oid;
                    }

                    if (isBasicCoordOnOutward) {
                        if (isSndCoordOnOutward) {
                            break;
                        }
                    }
                }


                // 어떤 점도 Mesh상에 위치
                if (isBasicCoordOnOutward && isSndCoordOnOutward != false) {
                    // For two ends on one edge, the segment is kept only if it runs in the edge's
                    // direction and is not the whole edge. For edge (0,0)→(10,0), the segment
                    // (2,0)→(5,0) gives distances 2 < 5 and is kept, while (5,0)→(2,0) is skipped.
                    // A skipped segment records no outline points either.
                    if (basicOutwardId.Equals(sndOutwardId)) {
                        OBDENORCoord2D basicOutCoord = outwardCoords[basicOutwardId];
                        OBDENORCoord2D aftOutCoord = outwardCoords[GetAftIndex(basicOutwardId, outwardCoords.Length)];

                        double basicCoord2basicOutCoordLength = IxvaBexBase.GetLengthOfTwoPoint(basicOutCoord, basicCoord);
                        double sndCoord2basicOutCoordLength = IxvaBexBase.GetLengthOfTwoPoint(basicOutCoord, sndCoord);

                        if (!(basicCoord2basicOutCoordLength < sndCoord2basicOutCoordLength) || (basicOutCoord.Equals(basicCoord, 0.1) && aftOutCoord.Equals(sndCoord, 0.1))) {
                            continue;
                        }

                        List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                        addCoordList.Add(basicCoord);
                        addCoordList.Add(sndCoord);

                        rstCoordsList.Add(addCoordList);
                    }
                    else {
                        // Ends on different edges make the segment a chord across the polygon, so
                        // it forms its own piece.
                        List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                        addCoordList.Add(basicCoord);
                        addCoordList.Add(sndCoord);

                        rstCoordsList.Add(addCoordList);
                    }
                    // Both ends are recorded as outline points, which stops the merge below from
                    // joining at either end.
                    pntCoordsList.Add(basicCoord);
                    pntCoordsList.Add(sndCoord);
                }
                else if (isBasicCoordOnOutward) { // basicCoord가 화살표 줄기위에 있고, sndCoord가 화살표 대가리 위에 있다.
                    // If the end is inside, a new piece starts here. Only the start is recorded,
                    // so a later segment can still extend this piece from its inside end.
                    bool isOnOutward = IxvaBexBase.IsInnerPolygon(sndCoord, outwardCoords);
                    if (isOnOutward) {
                        List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                        addCoordList.Add(basicCoord);
                        addCoordList.Add(sndCoord);
                        rstCoordsList.Add(addCoordList);
                        pntCoordsList.Add(basicCoord);
                    }
                    else {
                        // The end is outside, so the segment is cut at the first crossing with an
                        // edge other than the start's edge, which keeps the start from being found
                        // as the crossing. A crossing within 0.1 of the start gives no piece.
                        OBDENORCoord2D crtCoord = OBDENORCoord2D.Empty;
                        for (int ooid = 0; ooid < outwardCoords.Length; ++ooid) {
                            if (!ooid.Equals(basicOutwardId)) {
                                OBDENORCoord2D coord1 = outwardCoords[ooid];
                                OBDENORCoord2D coord2 = outwardCoords[this.GetAftIndex(ooid, outwardCoords.Length)];
                                crtCoord = IxvaBexBase.GetCrossCoordOfLineAndLine(basicCoord, sndCoord, coord1, coord2);

                                if (!crtCoord.Equals(OBDENORCoord2D.Empty)) {
                                    break;
                                }
                            }
                        }

                        if (!crtCoord.Equals(OBDENORCoord2D.Empty) && !crtCoord.Equals(basicCoord, 0.1)) {
                            List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                            addCoordList.Add(basicCoord);
                            addCoordList.Add(crtCoord);
                            rstCoordsList.Add(addCoordList);

                            pntCoordsList.Add(basicCoord);
                            pntCoordsList.Add(crtCoord);
                        }
                    }
                }
                else if (isSndCoordOnOutward) { // basicCoord가 화살표 대가리 위에 있고, sndCoord가 화살표 줄기 위에 위치 한다.
                    // If the start is inside, the segment ends the current piece: sndCoord is
                    // appended to the last piece, or a first piece is opened if none exists yet.
                    bool isOnOutward = IxvaBexBase.IsInnerPolygon(basicCoord, outwardCoords);
                    if (isOnOutward) {
                        if (rstCoordsList.Count.Equals(0)) {
                            List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                            addCoordList.Add(basicCoord);
                            addCoordList.Add(sndCoord);
                            rstCoordsList.Add(addCoordList);
                        }
                        else {
                            List<OBDENORCoord2D> rstCoords = rstCoordsList[rstCoordsList.Count - 1];
                            rstCoords.Add(sndCoord);
                        }

                        pntCoordsList.Add(sndCoord);
                    }
                    else {
                        // The start is outside, so the segment is cut at the first crossing with
                        // an edge other than the end's edge. Crossing→end becomes a new piece
                        // unless the crossing is within 0.1 of the end.
                        OBDENORCoord2D crtCoord = OBDENORCoord2D.Empty;
                        for (int ooid = 0; ooid < outwardCoords.Length; ++ooid) {
                            if (!ooid.Equals(sndOutwardId)) {
                                OBDENORCoord2D coord1 = outwardCoords[ooid];
                                OBDENORCoord2D coord2 = outwardCoords[this.GetAftIndex(ooid, outwardCoords.Length)];
                                crtCoord = IxvaBexBase.GetCrossCoordOfLineAndLine(basicCoord, sndCoord, coord1, coord2);

                                if (!crtCoord.Equals(OBDENORCoord2D.Empty)) {
                                    break; 
                                }
                            }
                        }

                        if (!crtCoord.Equals(OBDENORCoord2D.Empty) && !crtCoord.Equals(sndCoord, 0.1)) {
                            List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                            addCoordList.Add(crtCoord);
                            addCoordList.Add(sndCoord);
                            rstCoordsList.Add(addCoordList);

                            pntCoordsList.Add(crtCoord);
                            pntCoordsList.Add(sndCoord);
                        }
                    }
                }
                else { // 두 좌표 모두 Mesh위에 있지 않은 경우
                    // Neither end is on the outline, so inside tests decide how the segment is
                    // used.
                    bool isBasicInner = IxvaBexBase.IsInnerPolygon(basicCoord, outwardCoords);
                    bool isSndInner = IxvaBexBase.IsInnerPolygon(sndCoord, outwardCoords);

                    // A segment wholly inside extends the last piece, or opens the first one. No
                    // point is recorded, so pieces built this way can still be merged below.
                    if (isBasicInner && isSndInner != false) {
                        if (rstCoordsList.Count.Equals(0)) {
                            List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                            addCoordList.Add(basicCoord);
                            addCoordList.Add(sndCoord);
                            rstCoordsList.Add(addCoordList);
                        }
                        else {
                            List<OBDENORCoord2D> rstCoords = rstCoordsList[rstCoordsList.Count - 1];
                            rstCoords.Add(sndCoord);
                        }
                    }
                    else {
                        // At least one end is outside. Up to two distinct crossings are collected
                        // in edge order; any crossing within 0.1 of the first is ignored, and the
                        // scan stops at the second distinct one.
                        OBDENORCoord2D crtCoord1 = OBDENORCoord2D.Empty;
                        OBDENORCoord2D crtCoord2 = OBDENORCoord2D.Empty;
                        for (int oid = 0; oid < outwardCoords.Length; ++oid) {
                            OBDENORCoord2D coord1 = outwardCoords[oid];
                            OBDENORCoord2D coord2 = outwardCoords[this.GetAftIndex(oid, outwardCoords.Length)];

                            OBDENORCoord2D crtCoord = IxvaBexBase.GetCrossCoordOfLineAndLine(basicCoord, sndCoord, coord1, coord2);
                            if (!crtCoord.Equals(OBDENORCoord2D.Empty)) {
                                if (crtCoord1.Equals(OBDENORCoord2D.Empty)) {
                                    crtCoord1 = crtCoord;
                                }
                                else {
                                    if (!crtCoord.Equals(crtCoord1, 0.1)) {
                                        crtCoord2 = crtCoord;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!crtCoord1.Equals(OBDENORCoord2D.Empty)) {
                            // With the start inside and the end outside, the crossing ends the
                            // current piece, or opens the first piece from basicCoord.
                            if (isBasicInner) {
                                if (rstCoordsList.Count.Equals(0)) {
                                    List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                                    addCoordList.Add(basicCoord);
                                    addCoordList.Add(crtCoord1);
                                    rstCoordsList.Add(addCoordList);
                                }
                                else {
                                    List<OBDENORCoord2D> rstCoords = rstCoordsList[rstCoordsList.Count - 1];
                                    rstCoords.Add(crtCoord1);
                                }

                                pntCoordsList.Add(crtCoord1);
                            }
                            else if (isSndInner) {
                                List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                                addCoordList.Add(crtCoord1);
                                addCoordList.Add(sndCoord);
                                rstCoordsList.Add(addCoordList);

                                pntCoordsList.Add(crtCoord1);
                            }
                            else if (!crtCoord2.Equals(OBDENORCoord2D.Empty)) {
                                double basicCoord2crtCoord1Length = IxvaBexBase.GetLengthOfTwoPoint(basicCoord, crtCoord1);
                                double basicCoord2crtCoord2Length = IxvaBexBase.GetLengthOfTwoPoint(basicCoord, crtCoord2);

                                List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                                if (basicCoord2crtCoord1Length < basicCoord2crtCoord2Length) {
                                    addCoordList.Add(crtCoord1);
                                    addCoordList.Add(crtCoord2);
                                }
                                else {
                                    addCoordList.Add(crtCoord2);
                                    addCoordList.Add(crtCoord1);
                                }
                                rstCoordsList.Add(addCoordList);

                                pntCoordsList.Add(crtCoord1);
                                pntCoordsList.Add(crtCoord2);
                            }
                        }
                    }
                }
            }
        }

        // 갈매기와 갈매기가 연결되면 갈매기의 방향이 바뀌어 Polygon을 생성하지 못하게 된다.
        // 화살표의 갯수만큼 반복하면서 화살표가 연결되었는지 확인할 후 후학 처리 한다.
        for (int id = 0, count = rstCoordsList.Count; id < count; ++id) {
            // Each piece is compared with the next, and the last with the first. When one's end
            // meets the next one's start within 0.1 and that point is not an outline point, the
            // two are joined into the next list and the current one is emptied. For A=[p,q] and
            // B=[q,r], B becomes [p,q,r] and A is emptied. Contains uses the type's default
            // equality, not the 0.1 tolerance.
            List<OBDENORCoord2D> curList = rstCoordsList[id];
            List<OBDENORCoord2D> aftList = rstCoordsList[GetAftIndex(id, count)];

            // A list emptied by an earlier merge, such as the first list on the wrap-around check,
            // is passed over.
            if (!aftList.Count.Equals(0)) {
                OBDENORCoord2D endCoord = curList[curList.Count - 1];
                OBDENORCoord2D basicCoord = aftList[0];

                if (endCoord.Equals(basicCoord, 0.1) && !pntCoordsList.Contains(endCoord) && !pntCoordsList.Contains(basicCoord)) {
                    List<OBDENORCoord2D> addCoordList = new List<OBDENORCoord2D>();
                    addCoordList.AddRange(curList.ToArray());

                    aftList.RemoveAt(0);
                    addCoordList.AddRange(aftList.ToArray());

                    curList.Clear();
                    aftList.Clear();

                    aftList.AddRange(addCoordList.ToArray());
                }
            }
        }

        // Emptied lists are dropped, so the result holds only pieces with points.
        List<OBDENORCoord2D[]> finalCoordList = new List<OBDENORCoord2D[]>();
        foreach (List<OBDENORCoord2D> curCoordsList in rstCoordsList) {
            if (!curCoordsList.Count.Equals(0)) {
                finalCoordList.Add(curCoordsList.ToArray());
            }
        }

        return finalCoordList.ToArray();
    }

    #endregion GetSeparateScallopsByMesh(OBDENORCoord2D[] outwardCoords, OBDENORCoord2D[] scallopCoords)

    #region GetSeparateMeshesByScallops(OBDENORCoord2D[] outwardCoords, OBDENORCoord2D[][] sepCoordsArray)

    /// <summary>
    /// Recursively cuts a 2D polygon with a set of open pieces. Pieces whose ends are not both on
    /// the outline are skipped. The first piece with both ends on it closes a new polygon: the
    /// piece plus the outline vertices walked from its end's edge round to its start's edge. That
    /// polygon is built in the piece's direction and, unless ruled out, reversed, and each one is
    /// cut again by the remaining pieces. An empty result means no piece cut this polygon.
    /// </summary>
    private OBDENORCoord2D[][] GetSeparateMeshesByScallops(OBDENORCoord2D[] outwardCoords, OBDENORCoord2D[][] sepCoordsArray)
    {
        List<OBDENORCoord2D[]> rstCoordsList = new List<OBDENORCoord2D[]>();
        // 끊어졌으므로 테스트 한다.
        foreach(OBDENORCoord2D[] curCoords in sepCoordsArray)
        {
            int basicAreaId = -1;
            int sndAreaId = -1;
            OBDENORCoord2D basicCoord = curCoords[0];
            OBDENORCoord2D sndCoord = curCoords[curCoords.Length - 1];
            bool isBasicOnAreaLine = false;
            bool isSndOnAreaLine = false;
            // Finds the first edge under each end point and notes whether the point sits on that
            // edge's far vertex within 0.1, since a point on a vertex touches two edges.
            for (int areaId = 0; areaId < outwardCoords.Length; ++areaId) {
                OBDENORCoord2D curAreaCoord = outwardCoords[areaId];
                OBDENORCoord2D aftAreaCoord = outwardCoords[GetAftIndex(areaId, outwardCoords.Length)];

                if (basicAreaId < 0) {
                    if (IxvaBexBase.IsOnLinePoint(basicCoord, curAreaCoord, aftAreaCoord, 0.1)) {
                        basicAreaId = areaId;
                        if (basicCoord.Equals(aftAreaCoord, 0.1))
                        {
                            // 영역의 마지막 점
                            isBasicOnAreaLine = true;
                        }
                    }
                }

                if (sndAreaId < 0) {
                    if (IxvaBexBase.IsOnLinePoint(sndCoord, curAreaCoord, aftAreaCoord, 0.1)) {
                        sndAreaId = areaId;
                        if (sndCoord.Equals(aftAreaCoord, 0.1))
                        {
                            // 영역의 마지막 점
                            isSndOnAreaLine = true;
                        }
                    }
                }

                if (basicAreaId >= 0) {
                    if (sndAreaId >= 0) {
                        break;
                    }
                }
            }

            // When the ends were placed on adjacent edges because one end sits on a shared vertex,
            // both are moved onto one edge. A start on the far vertex of the edge before the end's
            // edge moves to the end's edge. An end on the far vertex of the edge before the
            // start's edge moves to the start's edge.
            if (basicAreaId >= 0) {
                if (sndAreaId >= 0) {
                    // 2009.09.01 갈매기가 붙어있는 면에 대한 처리(수정 2009.09.02)
                    if (basicAreaId.Equals(GetPreIndex(sndAreaId, outwardCoords.Length)) && isBasicOnAreaLine != false) {
                        // 기본 Mesh 이후 Mesh에 끝에 있는 경우
                        // Mesh의 순서가 바뀐 상태로 해석상에 문제가 될듯
                        basicAreaId = sndAreaId;
                    }
                    else if (sndAreaId.Equals(GetPreIndex(basicAreaId, outwardCoords.Length))) {
                        // 마지막 Mesh의 처음에 있는 경우
                        // Scallops이 마지막 Mesh에 있는 것으로 보여짐
                        if (isSndOnAreaLine) {
                            // 일단은 시작쪽 Mesh로 변경
                            sndAreaId = basicAreaId;
                        }
                    }

                    // A two-point piece with both ends on the same edge lies along that edge and
                    // cannot cut the polygon.
                    if (basicAreaId.Equals(sndAreaId)) {
                        if (curCoords.Length.Equals(2)) {
                            continue;
                        }
                    }

                    List<OBDENORCoord2D> curCoordList = new List<OBDENORCoord2D>(curCoords);
                    // The other pieces go to the recursion. Remove takes out the first element
                    // that is this same array reference, since arrays compare by reference.
                    List<OBDENORCoord2D[]> remainCoordsList = new List<OBDENORCoord2D[]>(sepCoordsArray);
                    remainCoordsList.Remove(curCoords);
                    bool isSameDirCoord = false;
                    // Pass 0 uses the piece as given; pass 1 reverses it and swaps its end points
                    // and edge ids. Pass 1 does not run once pass 0 has set isSameDirCoord.
                    for (int id = 0; id < 2; ++id) {
                        if (isSameDirCoord) {
                            break;
                        }

                        List<OBDENORCoord2D> scallopsCoordList = new List<OBDENORCoord2D>(curCoords);
                        if (id.Equals(1)) {
                            // Scallops의 방향을 변경한다.
                            scallopsCoordList.Reverse();

                            int t = basicAreaId;
                            basicAreaId = sndAreaId;
                            sndAreaId = t;

                            OBDENORCoord2D tObj = basicCoord;
                            basicCoord = sndCoord;
                            sndCoord = tObj;
                        }
                        // The walk starts one edge before the end's edge, so the first step lands
                        // on it. Each step appends that edge's far vertex and stops after the edge
                        // before the start's edge. For a square v0..v3 with the piece from edge 0
                        // to edge 2, this appends v3 then v0, and the polygon closes from v0 back
                        // to basicCoord.
                        int aftId = GetPreIndex(sndAreaId, outwardCoords.Length);
                        int stId = GetPreIndex(basicAreaId, outwardCoords.Length);
                        for (int i = 0; i < outwardCoords.Length; ++i) {
                            aftId = GetAftIndex(aftId, outwardCoords.Length);
                            OBDENORCoord2D curAreaCoord = outwardCoords[aftId];
                            OBDENORCoord2D aftAreaCoord = outwardCoords[GetAftIndex(aftId, outwardCoords.Length)];

                            // 같은 영역에 화살표 시작점과 끝점이 있는 경우
                            if (i.Equals(0) && basicAreaId.Equals(sndAreaId)) {
                                // With both ends on one edge, the walk continues only if the start
                                // is no farther than the end from the edge's first vertex. That
                                // marks the piece as same-direction, so no reversed pass follows.
                                double basicCoord2CurCoord1AreaLength = IxvaBexBase.GetLengthOfTwoPoint(curAreaCoord, basicCoord);
                                double sndCoord2CurAreaCoord1Length = IxvaBexBase.GetLengthOfTwoPoint(curAreaCoord, sndCoord);
                                if (basicCoord2CurCoord1AreaLength > sndCoord2CurAreaCoord1Length) {
                                    // Mesh를 나누면 안되는 경우임.
                                    // 따라서 화살표를 갈매기로 바꾸면 안됨.
                                    break;
                                }
                                else {
                                    isSameDirCoord = true;
                                }
                            }

                            // 마지막에 중복된 좌표를 추가해 주는 것을 방지하는 루틴 추가 (2009.07.11)
                            if (i.Equals(0) && aftAreaCoord.Equals(sndCoord, 0.1)) {
                            }
                            else if (i.Equals(outwardCoords.Length - 1) && isBasicOnAreaLine) {
                            }
                            else {
                                // A vertex is skipped when it would repeat a point: on the first
                                // step if the piece already ends on it, and on the last step if
                                // the start was found on a vertex.
                                scallopsCoordList.Add(aftAreaCoord);
                            }

                            if (aftId.Equals(stId)) {
                                break;
                            }
                        }

                        // The new polygon is cut again by the other pieces, and its parts are
                        // kept. Only pass 0 keeps the polygon itself when nothing cuts it.
                        OBDENORCoord2D[][] sepCoordsArr = GetSeparateMeshesByScallops(scallopsCoordList.ToArray(), remainCoordsList.ToArray());
                        rstCoordsList.AddRange(sepCoordsArr);
                        if (id.Equals(0)) {
                            if (sepCoordsArr.GetLength(0).Equals(0)) {
                                rstCoordsList.Add(scallopsCoordList.ToArray());
                            }
                        }
                    }
                    // The loop stops after the first cutting piece, since every other piece was
                    // already handed to the recursive calls.
                    break;
                }
            }
        }

        // Empty when no piece had both ends on the outline, which the caller reads as leaving the
        // polygon whole.
        return rstCoordsList.ToArray();
    }

    #endregion GetSeparateMeshesByScallops(OBDENORCoord2D[] outwardCoords, OBDENORCoord2D[][] sepCoordsArray)
}
}
