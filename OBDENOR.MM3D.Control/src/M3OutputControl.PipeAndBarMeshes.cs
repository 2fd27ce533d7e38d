/*
 * Turns a pipe or bar member's base figure, a chain of line and arc elements, into 3D meshes for
 * output. Both member builders first flatten the elements into one ordered list of centerline
 * points, splitting each arc into short segments. The pipe builder then sweeps a ring of outer and
 * inner points along that centerline. It trims the first and last rings against optional cut
 * planes and hands the rings to the face and side mesh builders. The bar builder instead emits one
 * single-line mesh per centerline segment through CreateMoldMeshesOfBarMember.
 */
using System;
using System.Collections.Generic;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.Common.Mathematics;
using OBDENOR.Common.MeshCreator;

namespace OBDENOR.MM3D.Control {
    public abstract partial class M3OutputControl {
        /// <summary>
        /// Builds the pipe as outer and inner surface meshes plus end meshes. Every ring built here
        /// holds one point per line of the first ring's circle split, and ring i is derived from
        /// ring i-1, so rings must be built in centerline order.
        /// </summary>
        protected McMesh3D[] CreateMeshesOfPipeMember(MdPipeMember member) {
            // Indexes the base points by ID so elements can resolve their endpoint IDs; a
            // duplicate PointID makes Add throw.
            Dictionary<int, MdPoint> pnts = new Dictionary<int,MdPoint>();
            foreach (MdPoint pnt in member.BaseFigure.BasePoints) {
                pnts.Add(pnt.PointID, pnt);
            }
            // Despite the names, these hold diameters and are halved below. For OutsideDiameter
            // 0.2 and InsideDiameter 0.16, outHalfOut is 0.1, inHalfOut is 0.08 and the wall
            // thickness heigRad is 0.02.
            double outRadius = member.BaseFigure.OutsideDiameter;
            double inRadius = member.BaseFigure.InsideDiameter;
            double outHalfOut = outRadius * 0.5;
            double inHalfOut = inRadius * 0.5;
            double heigRad = outHalfOut - inHalfOut;
            bool IsPipeNaGesi = false;
            // With an outside diameter under 0.01, the inner surface is skipped and the flag is
            // passed on to the side mesh builder.
            if (outRadius < 0.01) {
                IsPipeNaGesi = true;
            }
            // The segment count per ring comes from the outer radius but is clamped to 6..12, so
            // even a large pipe gets at most twelve sides.
            int pnCnt = GetSepCountFromRadius(outHalfOut);
            if (pnCnt < 6) {
                pnCnt = 6;
            }
            if (pnCnt > 12) {
                pnCnt = 12;
            }
            MeshCreator meshCreator = new MeshCreator();
            List<OBDENORCoord3D> baseCrds = new List<OBDENORCoord3D>();
            // Each element adds only its start point, and only the last element also adds its end
            // point, so the end of one element is taken from the start of the next. For line A-B,
            // arc B-C split into four pieces, and line C-D, the list is A, B, three inner arc
            // points, C, D.
            int needLinesCnt = member.BaseFigure.Elements.Count;
            for (int i = 0; i < needLinesCnt; i++) {
                MdElement elm = member.BaseFigure.Elements[i];
                if (elm is MdArc) {
                    MdArc baseArc = (MdArc)elm;
                    OBDENORCoord3D baseS = pnts[baseArc.StartPointID].ToOBDENORCoord3D();
                    OBDENORCoord3D baseM = pnts[baseArc.MidPointID].ToOBDENORCoord3D();
                    OBDENORCoord3D baseE = pnts[baseArc.EndPointID].ToOBDENORCoord3D();
                    OBDENORCoord3D[] arcCrds = new OBDENORCoord3D[] { baseS, baseM, baseE };
                    // The arc's circle is recovered from its start, mid and end points. Its radius
                    // sets the piece count, which is floored at 6 but, unlike the ring count, not
                    // capped.
                    OBDENORCoord3D arcCenter = IxvaBexBase.GetTriangleCircumcenter(baseS, baseM, baseE);
                    double arcRadius = IxvaBexBase.GetLengthOfTwoPoint(arcCenter, baseS);
                    int tmpPC = GetSepCountFromRadius(arcRadius);
                    if (tmpPC < 6) {
                        tmpPC = 6;
                    }
                    OBDENORVector3D normal = IxvaBexBase.GetVerticalVectorOfPolygon(arcCrds);
                    McLine3D[] arcLines = new McLine3D[0];
                    // Each retry adds two more pieces until the split yields at least three lines,
                    // giving up after 100 attempts.
                    for (int j = 0; j < 100; j++) {
                        arcLines = meshCreator.SeparateArcAndCircleToLines(arcCenter, baseS, baseE, normal, tmpPC);
                        if (arcLines.Length >= 3) {
                            break;
                        }
                        tmpPC += 2;
                    }
                    // An arc that still splits into fewer than two lines adds no points at all.
                    if (arcLines.Length >= 2) {
                        int n = arcLines.Length;
                        for (int j = 0; j < n; j++) {
                            McLine3D sLine = arcLines[j];
                            baseCrds.Add(sLine.StartPoint.ToOBDENORCoord3D());
                            // The final line's end point is added only when this arc is the last
                            // element, closing the centerline.
                            if ((i.Equals(needLinesCnt - 1)) && (j.Equals(n - 1))) {
                                baseCrds.Add(sLine.EndPoint.ToOBDENORCoord3D());
                            }
                        }
                    }
                } else if (elm is MdLine) {
                    MdLine baseLine = (MdLine)elm;
                    OBDENORCoord3D baseS = pnts[baseLine.StartPointID].ToOBDENORCoord3D();
                    baseCrds.Add(baseS);
                    if (i.Equals(needLinesCnt - 1)) {
                        OBDENORCoord3D baseE = pnts[baseLine.EndPointID].ToOBDENORCoord3D();
                        baseCrds.Add(baseE);
                    }
                }
            }
            // Each centerline point gets a section plane and one outer and one inner ring lying on
            // it. outerCoords[i] and innerCoords[i] stay aligned with baseCrds[i], and the cut and
            // end steps rely on that.
            int crdsCnt = baseCrds.Count;
            List<OBDENORCoord3D[]> outerCoords = new List<OBDENORCoord3D[]>();
            List<OBDENORCoord3D[]> innerCoords = new List<OBDENORCoord3D[]>();
            for (int i = 0; i < crdsCnt; i++) {
                OBDENORCoord3D crdS = baseCrds[i];
                OBDENORCoord3D crdP = OBDENORCoord3D.Empty;
                if (!i.Equals(0)) {
                    crdP = baseCrds[i - 1];
                }
                OBDENORCoord3D crdN = OBDENORCoord3D.Empty;
                if (!i.Equals(baseCrds.Count - 1)) {
                    crdN = baseCrds[i + 1];
                }
                OBDENORVector3D vector = OBDENORVector3D.Empty;
                // At either end, the tangent follows the single adjacent segment; inside, it is
                // the mean of the normalized incoming and outgoing directions. Incoming (1,0,0)
                // and outgoing (0,1,0) average to (0.5,0.5,0), normalized to about
                // (0.707,0.707,0). The ring at that bend then sits on the 45 degree bisecting
                // plane, so adjacent straight runs meet as a miter.
                if (i.Equals(0)) {
                    vector = IxvaBexBase.GetVectorOfTwoPoint(crdS, crdN);
                } else if (i.Equals(baseCrds.Count - 1)) {
                    vector = IxvaBexBase.GetVectorOfTwoPoint(crdP, crdS);
                } else {
                    OBDENORVector3D tmpVecP = IxvaBexBase.GetVectorOfTwoPoint(crdP, crdS);
                    tmpVecP = tmpVecP.GetNormalizedVector();
                    OBDENORVector3D tmpVecN = IxvaBexBase.GetVectorOfTwoPoint(crdS, crdN);
                    tmpVecN = tmpVecN.GetNormalizedVector();
                    vector = new OBDENORVector3D((tmpVecP.X + tmpVecN.X) * 0.5, (tmpVecP.Y + tmpVecN.Y) * 0.5, (tmpVecP.Z + tmpVecN.Z) * 0.5);
                }
                vector = vector.GetNormalizedVector();
                // A point 100 units along the tangent gives a second axis point, from which the
                // section plane points are obtained. eCrds[1] also sets where the first ring
                // starts.
                OBDENORCoord3D crdN2 = IxvaBexBase.GetLengthCoord(crdS, vector.X * 100, vector.Y * 100, vector.Z * 100);
                OBDENORCoord3D[] eCrds = IxvaBexBase.GetVerticalPlaneCoords(crdS, crdN2);
                List<OBDENORCoord3D> coords = new List<OBDENORCoord3D>();
                List<OBDENORCoord3D> cordsH = new List<OBDENORCoord3D>();
                // Only the first ring is made from a circle: points at the outer radius around
                // crdS, one per split line.
                if (i.Equals(0)) {
                    OBDENORCoord3D startP = IxvaBexBase.GetOnLineCoord(crdS, eCrds[1], outHalfOut);
                    McLine3D[] sepLines = meshCreator.SeparateArcAndCircleToLines(crdS, startP, OBDENORCoord3D.Empty, vector, pnCnt);
                    foreach (McLine3D line in sepLines) {
                        OBDENORCoord3D crdO = line.StartPoint.ToOBDENORCoord3D();
                        // Each inner point is the outer point moved toward the centre by the wall
                        // thickness.
                        OBDENORCoord3D crdI = IxvaBexBase.GetOnLineCoord(crdO, crdS, heigRad);
                        coords.Add(crdO);
                        cordsH.Add(crdI);
                    }
                } else {
                    // Later rings are not rebuilt from a circle. Each previous ring point is
                    // pushed along the previous segment direction and intersected with this
                    // section plane. This keeps point j of every ring on the same longitudinal
                    // line, so the surfaces do not twist between rings.
                    OBDENORCoord3D[] preCrdsO = outerCoords[i - 1];
                    OBDENORCoord3D[] preCrdsI = innerCoords[i - 1];
                    OBDENORVector3D preV = IxvaBexBase.GetVectorOfTwoPoint(crdP, crdS);
                    // Scaling by 100 only places a second point on the projection line; the
                    // intersection depends on its direction, not its length.
                    double x = preV.X * 100;
                    double y = preV.Y * 100;
                    double z = preV.Z * 100;
                    for (int j = 0; j < pnCnt; j++) {
                        OBDENORCoord3D preCrdO = preCrdsO[j];
                        OBDENORCoord3D preCrdON = IxvaBexBase.GetLengthCoord(preCrdO, x, y, z);
                        OBDENORCoord3D preCrdI = preCrdsI[j];
                        OBDENORCoord3D preCrdIN = IxvaBexBase.GetLengthCoord(preCrdI, x, y, z);
                        OBDENORCoord3D crdO = IxvaBexBase.GetCrossCoordOfLineAndPlane(
                            preCrdO, preCrdON, eCrds[0], eCrds[1], eCrds[2], true);
                        OBDENORCoord3D crdI = IxvaBexBase.GetCrossCoordOfLineAndPlane(
                            preCrdI, preCrdIN, eCrds[0], eCrds[1], eCrds[2], true);
                        coords.Add(crdO);
                        cordsH.Add(crdI);
                    }
                }
                outerCoords.Add(coords.ToArray());
                innerCoords.Add(cordsH.ToArray());
            }
            // Optional end cuts replace the first or last ring with its intersection against a cut
            // plane, making that end flush with the plane.
            if (member.EdgeFace != null) {
                MdPipeEdgeFace eFace = member.EdgeFace;
                for (int i = 0; i < 2; i++) {
                    bool isCut = eFace.IsStartCut;
                    List<MdFacePoint> fPnts = eFace.StartFacePoints;
                    int backIndex = 0;
                    int fwdIndex = 1;
                    if (i.Equals(1)) {
                        isCut = eFace.IsEndCut;
                        fPnts = eFace.EndFacePoints;
                        // For the end cut, the last ring is moved along lines toward the
                        // next-to-last ring, so the centerline needs at least two points.
                        backIndex = crdsCnt - 1;
                        fwdIndex = crdsCnt - 2;
                    }
                    if (!isCut) {
                        continue;
                    }
                    // The first three face points define the cut plane.
                    OBDENORCoord3D fCrd1 = fPnts[0].ToOBDENORCoord3D();
                    OBDENORCoord3D fCrd2 = fPnts[1].ToOBDENORCoord3D();
                    OBDENORCoord3D fCrd3 = fPnts[2].ToOBDENORCoord3D();
                    OBDENORCoord3D[] backO = outerCoords[backIndex];
                    OBDENORCoord3D[] fwdO = outerCoords[fwdIndex];
                    OBDENORCoord3D[] backI = innerCoords[backIndex];
                    OBDENORCoord3D[] fwdI = innerCoords[fwdIndex];
                    bool isBad = false;
                    OBDENORCoord3D[] backO2 = new OBDENORCoord3D[pnCnt];
                    OBDENORCoord3D[] backI2 = new OBDENORCoord3D[pnCnt];
                    for (int j = 0; j < pnCnt; j++) {
                        OBDENORCoord3D tmpBO = backO[j];
                        OBDENORCoord3D tmpFO = fwdO[j];
                        OBDENORCoord3D tmpBI = backI[j];
                        OBDENORCoord3D tmpFI = fwdI[j];
                        // Each ring point moves to where the line through it and the matching
                        // point of the neighbouring ring meets the cut plane.
                        OBDENORCoord3D crdO = IxvaBexBase.GetCrossCoordOfLineAndPlane(tmpBO, tmpFO, fCrd1, fCrd2, fCrd3, false);
                        OBDENORCoord3D crdI = IxvaBexBase.GetCrossCoordOfLineAndPlane(tmpBI, tmpFI, fCrd1, fCrd2, fCrd3, false);
                        // If any intersection comes back Empty, the whole ring keeps its original
                        // points rather than mixing cut and uncut points.
                        if (crdO.Equals(OBDENORCoord3D.Empty) || crdI.Equals(OBDENORCoord3D.Empty)) {
                            isBad = true;
                            break;
                        }
                        backO2[j] = crdO;
                        backI2[j] = crdI;
                    }
                    if (!isBad) {
                        outerCoords[backIndex] = backO2;
                        innerCoords[backIndex] = backI2;
                    }
                }
            }
            List<McMesh3D> meshes = new List<McMesh3D>();
            McMesh3D[] tmpMesh = CreateFaceMeshesOfPipeMember(outerCoords.ToArray());
            meshes.AddRange(tmpMesh);
            // The inner surface is built only when the pipe is not under the 0.01 diameter
            // threshold.
            if (!IsPipeNaGesi) {
                tmpMesh = CreateFaceMeshesOfPipeMember(innerCoords.ToArray());
                meshes.AddRange(tmpMesh);
            }
            // The end meshes take the first and last rings, possibly already cut, together with
            // their centerline points.
            tmpMesh = CreateSideMeshesOfPipeMember(outerCoords[0], innerCoords[0], baseCrds[0],
                outerCoords[crdsCnt - 1], innerCoords[crdsCnt - 1], baseCrds[crdsCnt - 1], IsPipeNaGesi);
            meshes.AddRange(tmpMesh);
            return meshes.ToArray();
        }

        /// <summary>
        /// Builds a bar from the same centerline flattening as the pipe but with no rings or
        /// diameters, so the result is only line meshes along the path.
        /// </summary>
        protected McMesh3D[] CreateMeshesOfBarMember(MdPipeMember member) {
            Dictionary<int, MdPoint> pnts = new Dictionary<int, MdPoint>();
            foreach (MdPoint pnt in member.BaseFigure.BasePoints) {
                pnts.Add(pnt.PointID, pnt);
            }
            MeshCreator meshCreator = new MeshCreator();
            List<OBDENORCoord3D> baseCrds = new List<OBDENORCoord3D>();
            int needLinesCnt = member.BaseFigure.Elements.Count;
            for (int i = 0; i < needLinesCnt; i++) {
                MdElement elm = member.BaseFigure.Elements[i];
                if (elm is MdArc) {
                    MdArc baseArc = (MdArc)elm;
                    OBDENORCoord3D baseS = pnts[baseArc.StartPointID].ToOBDENORCoord3D();
                    OBDENORCoord3D baseM = pnts[baseArc.MidPointID].ToOBDENORCoord3D();
                    OBDENORCoord3D baseE = pnts[baseArc.EndPointID].ToOBDENORCoord3D();
                    OBDENORCoord3D[] arcCrds = new OBDENORCoord3D[] { baseS, baseM, baseE };
                    OBDENORCoord3D arcCenter = IxvaBexBase.GetTriangleCircumcenter(baseS, baseM, baseE);
                    double arcRadius = IxvaBexBase.GetLengthOfTwoPoint(arcCenter, baseS);
                    // Uses the same arc piece floor and retry rule as the pipe builder, so pipes
                    // and bars built from one figure share their centerline points.
                    int tmpPC = GetSepCountFromRadius(arcRadius);
                    if (tmpPC < 6) {
                        tmpPC = 6;
                    }
                    OBDENORVector3D normal = IxvaBexBase.GetVerticalVectorOfPolygon(arcCrds);
                    McLine3D[] arcLines = new McLine3D[0];
                    for (int j = 0; j < 100; j++) {
                        arcLines = meshCreator.SeparateArcAndCircleToLines(arcCenter, baseS, baseE, normal, tmpPC);
                        if (arcLines.Length >= 3) {
                            break;
                        }
                        tmpPC += 2;
                    }
                    if (arcLines.Length >= 2) {
                        int n = arcLines.Length;
                        for (int j = 0; j < n; j++) {
                            McLine3D sLine = arcLines[j];
                            baseCrds.Add(sLine.StartPoint.ToOBDENORCoord3D());
                            if ((i.Equals(needLinesCnt - 1)) && (j.Equals(n - 1))) {
                                baseCrds.Add(sLine.EndPoint.ToOBDENORCoord3D());
                            }
                        }
                    }
                } else if (elm is MdLine) {
                    MdLine baseLine = (MdLine)elm;
                    OBDENORCoord3D baseS = pnts[baseLine.StartPointID].ToOBDENORCoord3D();
                    baseCrds.Add(baseS);
                    if (i.Equals(needLinesCnt - 1)) {
                        OBDENORCoord3D baseE = pnts[baseLine.EndPointID].ToOBDENORCoord3D();
                        baseCrds.Add(baseE);
                    }
                }
            }
            List<McMesh3D> meshes = new List<McMesh3D>();
            // Each consecutive pair of centerline points becomes its own mesh.
            McMesh3D[] tmpMesh = CreateMoldMeshesOfBarMember(baseCrds.ToArray());
            meshes.AddRange(tmpMesh);
            return meshes.ToArray();
        }

        /// <summary>
        /// Wraps each centerline segment in a mesh holding a single line. n points give n-1 meshes,
        /// and zero or one point gives an empty array.
        /// </summary>
        private McMesh3D[] CreateMoldMeshesOfBarMember(OBDENORCoord3D[] secCrdsArray) {
            MeshCreator meshCreator = new MeshCreator();
            int midCnt = secCrdsArray.GetLength(0);
            List<McMesh3D> mre = new List<McMesh3D>();
            for (int i = 0; i < midCnt - 1; i++) {
                OBDENORCoord3D c1 = secCrdsArray[i];
                OBDENORCoord3D c2 = secCrdsArray[i + 1];
                McLine3D mLine = new McLine3D(
                    new McPoint3D(c1), new McPoint3D(c2));
                List<McLine3D> sLines = new List<McLine3D>();
                sLines.Add(mLine);
                McMesh3D boardMesh = new McMesh3D(sLines.ToArray());
                mre.Add(boardMesh);
            }
            return mre.ToArray();
        }
    }
}
