/*
 * Builds bolt-hole geometry for a member on three faces, front, back and mold, and turns it into
 * drawing data. GetBoltHoleInfos is the shared core. From one hole's three center points and its
 * diameter it makes, for each face, a polygonal outline and two three-point cross lines around the
 * front-to-back center line. GetBoltHolesCoords collects only the outlines for every hole of a
 * member. CreateBoltHoleLines turns one hole's geometry into line segments, choosing and shifting
 * them by output type. CreateRectHollowHoles turns pairs of holes from GetDivideBoltHoles into
 * slot-shaped hollow holes made of lines and arcs; index 0, 1 and 2 mean front, back and mold
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Security.Principal;
using OBDENOR.Common.Mathematics;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Venus.Entity;
using OBDENOR.Common.MeshCreator;
using OBDENOR.Common.DXF.Model;

namespace OBDENOR.MM3D.Control
{
    public abstract partial class M3OutputControl
    {
        /// <summary>
        /// Returns outline vertex lists for the holes of every bolt group: result[0], [1] and [2]
        /// hold front, back and mold polygons, one per hole. Holes are added to the three lists in
        /// the same step, so index k refers to the same hole on each face. When includeRectHole is
        /// false, only holes that GetDivideBoltHoles returns alone are kept, so holes paired into
        /// slots are left out.
        /// </summary>
        private OBDENORCoord3D[][][] GetBoltHolesCoords(MdMember member, Boolean includeRectHole)
        {
            var result = new OBDENORCoord3D[3][][];

            var frontBoltHoles = new List<OBDENORCoord3D[]>();
            var backBoltHoles = new List<OBDENORCoord3D[]>();
            var moldBoltHoles = new List<OBDENORCoord3D[]>();

            foreach (var boltGroup in member.BoltGroups)
            {
                // Point lookups by PointID, one per face; Dictionary.Add throws ArgumentException
                // if a group lists the same PointID twice on one face.
                var frontPoints = new Dictionary<int, MdPoint>();
                foreach (var point in boltGroup.FrontPoints)
                {
                    frontPoints.Add(point.PointID, point);
                }

                var backPoints = new Dictionary<int, MdPoint>();
                foreach (var point in boltGroup.BackPoints)
                {
                    backPoints.Add(point.PointID, point);
                }

                var moldPoints = new Dictionary<int, MdPoint>();
                foreach (var point in boltGroup.MoldPoints)
                {
                    moldPoints.Add(point.PointID, point);
                }

                var boltHoles = boltGroup.BoltHoles;
                // Without rect holes, the group's hole list is replaced by one built from
                // GetDivideBoltHoles. Entries of any length other than one are dropped, such as
                // the two-hole pairs that CreateRectHollowHoles uses.
                if (!includeRectHole)
                {
                    var boltHoleses = GetDivideBoltHoles(boltGroup);
                    boltHoles = new List<MdBoltHole>();
                    foreach (var holes in boltHoleses)
                    {
                        if (holes.Length.Equals(1))
                        {
                            boltHoles.Add(holes[0]);
                        }
                    }
                }

                foreach (var boltHole in boltHoles)
                {
                    var centerCoords = new OBDENORCoord3D[3];
                    // The hole's CenterPointID must exist in all three point sets; a missing ID
                    // makes the dictionary indexer throw KeyNotFoundException.
                    centerCoords[0] = frontPoints[boltHole.CenterPointID].ToOBDENORCoord3D();
                    centerCoords[1] = backPoints[boltHole.CenterPointID].ToOBDENORCoord3D();
                    centerCoords[2] = moldPoints[boltHole.CenterPointID].ToOBDENORCoord3D();
                    // Only the OutwardCoords of each face are used here; the cross lines built
                    // alongside them are discarded.
                    var boltHoleInfos = GetBoltHoleInfos(centerCoords, boltHole.Diameter);

                    frontBoltHoles.Add(boltHoleInfos[0].OutwardCoords.ToArray());
                    backBoltHoles.Add(boltHoleInfos[1].OutwardCoords.ToArray());
                    moldBoltHoles.Add(boltHoleInfos[2].OutwardCoords.ToArray());
                }
            }

            // The result is filled only after all groups are processed, so a member with no bolt
            // groups gives three empty arrays, not nulls.
            result[0] = frontBoltHoles.ToArray();
            result[1] = backBoltHoles.ToArray();
            result[2] = moldBoltHoles.ToArray();

            return result;
        }

        /// <summary>
        /// Builds the line segments for one hole whose front, back and mold centers are in
        /// centerCoords. IsFrontBackDraw gates front and back, and IsMoldDraw gates mold. For the
        /// matching output types, shift moves geometry along the normalized center line: the front
        /// by +shift, the back by -shift, and the mold drawn twice, at +shift and -shift. With
        /// shift 2 the two mold copies lie 4 apart.
        /// </summary>
        protected McLine3D[] CreateBoltHoleLines(OBDENORCoord3D[] centerCoords, Double diameter, M3OutputType outputType,
                                                 M3BoltOutputType boltOutputType, Double shift)
        {
            var result = new List<McLine3D>();

            var boltHoleInfos = GetBoltHoleInfos(centerCoords, diameter);
            // Taken from the back and front centers and normalized, so multiplying it by shift
            // gives a displacement of exactly shift.
            var centerLineNormalVector = IxvaBexBase.GetVectorOfTwoPoint(boltHoleInfos[1].CenterCoord, boltHoleInfos[0].CenterCoord);
            centerLineNormalVector = centerLineNormalVector.GetNormalizedVector();

            // Outline pass: Cross is not in this list, so a Cross hole gets no outline, only the
            // cross marks below.
            if (boltOutputType.Equals(M3BoltOutputType.Circle) ||
                boltOutputType.Equals(M3BoltOutputType.CrossCircle) ||
                boltOutputType.Equals(M3BoltOutputType.Hole))
            {
                // i selects the face: 0 front, 1 back, 2 mold. The branches below take i < 2 and i
                // == 2, so each face is handled by at most one branch.
                for (int i = 0; i < 3; i++)
                {
                    var boltHoleInfo = boltHoleInfos[i];
                    var coordsArray = boltHoleInfo.OutwardCoords.ToArray();

                    //Front/Back
                    if (IsFrontBackDraw(outputType) && i < 2)
                    {
                        // Shifting applies only for AllFace and FrontBackFace; any other output
                        // type that passes IsFrontBackDraw draws the outline where
                        // GetBoltHoleInfos placed it.
                        if (outputType.Equals(M3OutputType.AllFace) || outputType.Equals(M3OutputType.FrontBackFace))
                        {
                            if (boltOutputType.Equals(M3BoltOutputType.Circle) ||
                                boltOutputType.Equals(M3BoltOutputType.CrossCircle))
                            {
                                // The back face moves the opposite way to the front: with shift 3
                                // the front outline moves +3 along the unit vector and the back
                                // moves -3.
                                var length = shift;
                                if (i.Equals(1))
                                {
                                    length = -shift;
                                }

                                // Round outlines are only shifted for the Circle and
                                // CrossCircle types. For Hole the outline is drawn
                                // at its unshifted place.
                                var shiftCoords = IxvaBexBase.GetLengthCoords(coordsArray, 
                                                                              centerLineNormalVector.X * length,
                                                                              centerLineNormalVector.Y * length,
                                                                              centerLineNormalVector.Z * length);
                                coordsArray = shiftCoords;
                            }
                        }

                        // Each vertex is joined to the vertex GetAftIndex gives for it, so an
                        // outline of N vertices yields N segments.
                        for (int j = 0; j < coordsArray.Length; j++)
                        {
                            var fore0Coord = coordsArray[j];
                            var aft0Coord = coordsArray[GetAftIndex(j, coordsArray.Length)];
                            result.Add(new McLine3D(new McPoint3D(fore0Coord), new McPoint3D(aft0Coord)));
                        }
                    }

                    //Mold
                    if (IsMoldDraw(outputType) && i.Equals(2))
                    {
                        // Without shifting, the mold outline is drawn once at its own place;
                        // backMoldCoordsArray stays null and the second loop is skipped.
                        var frontMoldCoordsArray = coordsArray;
                        OBDENORCoord3D[] backMoldCoordsArray = null;
                        // For AllFace and MoldFace with Circle or CrossCircle, the single mold
                        // outline is replaced by two copies, one moved +shift and one moved -shift
                        // along the unit vector.
                        if (outputType.Equals(M3OutputType.AllFace) || outputType.Equals(M3OutputType.MoldFace))
                        {
                            if (boltOutputType.Equals(M3BoltOutputType.Circle) ||
                                boltOutputType.Equals(M3BoltOutputType.CrossCircle))
                            {
                                var length = shift;
                                var reverseLength = -shift;
                                var frontCoords = IxvaBexBase.GetLengthCoords(coordsArray,
                                                                              centerLineNormalVector.X * length,
                                                                              centerLineNormalVector.Y * length,
                                                                              centerLineNormalVector.Z * length);
                                var backCoords = IxvaBexBase.GetLengthCoords(coordsArray,
                                                                             centerLineNormalVector.X * reverseLength,
                                                                             centerLineNormalVector.Y * reverseLength,
                                                                             centerLineNormalVector.Z * reverseLength);
                                frontMoldCoordsArray = frontCoords;
                                backMoldCoordsArray = backCoords;
                            }
                        }

                        // The front mold copy, or the unshifted outline when no shift applied, is
                        // drawn in every case that reaches here.
                        for (int j = 0; j < frontMoldCoordsArray.Length; j++)
                        {
                            var fore0Coord = frontMoldCoordsArray[j];
                            var aft0Coord = frontMoldCoordsArray[GetAftIndex(j, frontMoldCoordsArray.Length)];
                            result.Add(new McLine3D(new McPoint3D(fore0Coord), new McPoint3D(aft0Coord)));
                        }

                        // Null means no shifted second copy was made.
                        if (backMoldCoordsArray != null)
                        {
                            for (int j = 0; j < backMoldCoordsArray.Length; j++)
                            {
                                var fore0Coord = backMoldCoordsArray[j];
                                var aft0Coord = backMoldCoordsArray[GetAftIndex(j, backMoldCoordsArray.Length)];
                                result.Add(new McLine3D(new McPoint3D(fore0Coord), new McPoint3D(aft0Coord)));
                            }
                        }
                    }
                }
            }


            // Cross marks are drawn for Cross and CrossCircle, so CrossCircle produces
            // both the outline and the cross.
            if (boltOutputType.Equals(M3BoltOutputType.Cross) ||
                boltOutputType.Equals(M3BoltOutputType.CrossCircle))
            {
                // Same face selection as the outline pass. Cross marks are never drawn for Hole.
                for (int i = 0; i < 3; i++)
                {
                    var boltHoleInfo = boltHoleInfos[i];
                    var crossLine1Coords = boltHoleInfo.CrossLine1Coords.ToArray();
                    var crossLine2Coords = boltHoleInfo.CrossLine2Coords.ToArray();

                    //Front/Back
                    if (IsFrontBackDraw(outputType) && i < 2)
                    {
                        // Unlike the outline pass, cross marks are shifted for both bolt types
                        // that reach here, Cross and CrossCircle, whenever the output type is
                        // AllFace or FrontBackFace.
                        if (outputType.Equals(M3OutputType.AllFace) || outputType.Equals(M3OutputType.FrontBackFace))
                        {
                            var length = shift;
                            if (i.Equals(1))
                            {
                                length = -shift;
                            }

                            var shiftCoords1 = IxvaBexBase.GetLengthCoords(crossLine1Coords,
                                                                           centerLineNormalVector.X * length,
                                                                           centerLineNormalVector.Y * length,
                                                                           centerLineNormalVector.Z * length);
                            crossLine1Coords = shiftCoords1;

                            var shiftCoords2 = IxvaBexBase.GetLengthCoords(crossLine2Coords,
                                                                           centerLineNormalVector.X * length,
                                                                           centerLineNormalVector.Y * length,
                                                                           centerLineNormalVector.Z * length);
                            crossLine2Coords = shiftCoords2;
                        }

                        // Cross lines are open polylines, so k points give k-1 segments. With the
                        // three points from GetBoltHoleInfos (rim, center, opposite rim), each
                        // cross line yields two segments that meet at the center.
                        for (int j = 0; j < crossLine1Coords.Length - 1; j++)
                        {
                            var fore0Coord = crossLine1Coords[j];
                            var aft0Coord = crossLine1Coords[j + 1];
                            result.Add(new McLine3D(new McPoint3D(fore0Coord), new McPoint3D(aft0Coord)));
                        }

                        for (int j = 0; j < crossLine2Coords.Length - 1; j++)
                        {
                            var fore0Coord = crossLine2Coords[j];
                            var aft0Coord = crossLine2Coords[j + 1];
                            result.Add(new McLine3D(new McPoint3D(fore0Coord), new McPoint3D(aft0Coord)));
                        }
                    }

                    //Mold
                    if (IsMoldDraw(outputType) && i.Equals(2))
                    {
                        // These stay null unless the output type is AllFace or MoldFace; in that
                        // case the second mold copy is skipped.
                        OBDENORCoord3D[] backMoldCrossLine1Coords = null;
                        OBDENORCoord3D[] backMoldCrossLine2Coords = null;
                        // The front copy overwrites crossLine1Coords and crossLine2Coords, so in
                        // this case the unshifted mold cross is not drawn, only the two shifted
                        // copies.
                        if (outputType.Equals(M3OutputType.AllFace) || outputType.Equals(M3OutputType.MoldFace))
                        {
                            var length = shift;
                            var reverseLength = -shift;
                            var frontCoords1 = IxvaBexBase.GetLengthCoords(crossLine1Coords,
                                                                           centerLineNormalVector.X * length,
                                                                           centerLineNormalVector.Y * length,
                                                                           centerLineNormalVector.Z * length);
                            var frontCoords2 = IxvaBexBase.GetLengthCoords(crossLine2Coords,
                                                                           centerLineNormalVector.X * length,
                                                                           centerLineNormalVector.Y * length,
                                                                           centerLineNormalVector.Z * length);
                            var backCoords1 = IxvaBexBase.GetLengthCoords(crossLine1Coords,
                                                                          centerLineNormalVector.X * reverseLength,
                                                                          centerLineNormalVector.Y * reverseLength,
                                                                          centerLineNormalVector.Z * reverseLength);
                            var backCoords2 = IxvaBexBase.GetLengthCoords(crossLine2Coords,
                                                                          centerLineNormalVector.X * reverseLength,
                                                                          centerLineNormalVector.Y * reverseLength,
                                                                          centerLineNormalVector.Z * reverseLength);
                            crossLine1Coords = frontCoords1;
                            crossLine2Coords = frontCoords2;
                            backMoldCrossLine1Coords = backCoords1;
                            backMoldCrossLine2Coords = backCoords2;
                        }

                        for (int j = 0; j < crossLine1Coords.Length - 1; j++)
                        {
                            var fore0Coord = crossLine1Coords[j];
                            var aft0Coord = crossLine1Coords[j + 1];
                            result.Add(new McLine3D(new McPoint3D(fore0Coord), new McPoint3D(aft0Coord)));
                        }

                        for (int j = 0; j < crossLine2Coords.Length - 1; j++)
                        {
                            var fore0Coord = crossLine2Coords[j];
                            var aft0Coord = crossLine2Coords[j + 1];
                            result.Add(new McLine3D(new McPoint3D(fore0Coord), new McPoint3D(aft0Coord)));
                        }

                        // Both back copies are set together, so checking one for null covers both.
                        if (backMoldCrossLine1Coords != null)
                        {
                            for (int j = 0; j < backMoldCrossLine1Coords.Length - 1; j++)
                            {
                                var fore0Coord = backMoldCrossLine1Coords[j];
                                var aft0Coord = backMoldCrossLine1Coords[j + 1];
                                result.Add(new McLine3D(new McPoint3D(fore0Coord), new McPoint3D(aft0Coord)));
                            }

                            for (int j = 0; j < backMoldCrossLine2Coords.Length - 1; j++)
                            {
                                var fore0Coord = backMoldCrossLine2Coords[j];
                                var aft0Coord = backMoldCrossLine2Coords[j + 1];
                                result.Add(new McLine3D(new McPoint3D(fore0Coord), new McPoint3D(aft0Coord)));
                            }
                        }
                    }
                }
            }

            // All outline segments for every face come before any cross segments in the returned
            // array.
            return result.ToArray();
        }

        /// <summary>
        /// Computes one hole's geometry on each face: a center, OutwardCoords as outline vertices,
        /// and CrossLine1Coords and CrossLine2Coords, each three points from the rim through the
        /// center to the opposite rim. Returns front, back and mold in that order. The back outline
        /// starts from the front start point moved along the center line, so the back geometry
        /// keeps the front's orientation.
        /// </summary>
        private BoltHoleInfo[] GetBoltHoleInfos(OBDENORCoord3D[] centerCoords, Double diameter)
        {
            var creator = new MeshCreator();
            // Diameter 20 gives radius 10: each start point is placed 10 from its center and each
            // cross line spans 20 through it.
            var radius = diameter * 0.5;

            var frontCenterCoord = centerCoords[0];
            var backCenterCoord = centerCoords[1];
            var moldCenterCoord = centerCoords[2];

            //Create Geometrical Information
            var centerLineNormalVector = IxvaBexBase.GetVectorOfTwoPoint(frontCenterCoord, backCenterCoord);
            // Normalized so it can serve both as the rotation axis and as a unit step that is
            // multiplied by a length below.
            centerLineNormalVector = centerLineNormalVector.GetNormalizedVector();
            // The same division count is passed for all three faces, so their outlines are divided
            // alike.
            var separateCount = GetSepCountFromRadius(radius);
            var angleAsRadian = IxvaBexBase.GetAngleAsRadian(90d);

            //Make Front OutwardCoords
            var frontPlaneCoords = IxvaBexBase.GetVerticalPlaneCoords(frontCenterCoord, backCenterCoord);
            var frontStartCoord = IxvaBexBase.GetOnLineCoord(frontCenterCoord, frontPlaneCoords[1], radius);
            // OBDENORCoord3D.Empty is passed as the end point. Only each line's start point is
            // kept in OutwardCoords, so the first vertex is not repeated at the end of the list.
            var frontLines = creator.SeparateArcAndCircleToLines(frontCenterCoord, frontStartCoord, OBDENORCoord3D.Empty, centerLineNormalVector, separateCount);
            var frontBoltHoleInfo = new BoltHoleInfo();
            frontBoltHoleInfo.CenterCoord = frontCenterCoord;
            foreach (var line in frontLines)
            {
                frontBoltHoleInfo.OutwardCoords.Add(line.StartPoint.ToOBDENORCoord3D());
            }

            //Make Front CrossLine
            var frontCrossLine1ACoord = IxvaBexBase.GetOnLineCoord(frontCenterCoord, frontStartCoord, -radius);
            frontBoltHoleInfo.CrossLine1Coords.Add(frontStartCoord);
            frontBoltHoleInfo.CrossLine1Coords.Add(frontCenterCoord);
            frontBoltHoleInfo.CrossLine1Coords.Add(frontCrossLine1ACoord);

            var frontCrossLine2ACoord = IxvaBexBase.GetRotateAngleCoord(frontCenterCoord, frontStartCoord, centerLineNormalVector, angleAsRadian);
            var frontCrossLine2BCoord = IxvaBexBase.GetOnLineCoord(frontCenterCoord, frontCrossLine2ACoord, -radius);
            frontBoltHoleInfo.CrossLine2Coords.Add(frontCrossLine2ACoord);
            frontBoltHoleInfo.CrossLine2Coords.Add(frontCenterCoord);
            frontBoltHoleInfo.CrossLine2Coords.Add(frontCrossLine2BCoord);

            //Make Back OutwardCoords
            var centerLenth = IxvaBexBase.GetLengthOfTwoPoint(frontCenterCoord, backCenterCoord);
            // The back start point is the front start point moved by the front-to-back center
            // distance times the unit vector, rather than built from a new plane.
            var backCenter = IxvaBexBase.GetLengthCoord(frontStartCoord,
                                                        centerLenth * centerLineNormalVector.X,
                                                        centerLenth * centerLineNormalVector.Y,
                                                        centerLenth * centerLineNormalVector.Z);
            var backLines = creator.SeparateArcAndCircleToLines(backCenterCoord, backCenter, OBDENORCoord3D.Empty, centerLineNormalVector, separateCount);
            var backBoltHoleInfo = new BoltHoleInfo();
            backBoltHoleInfo.CenterCoord = backCenterCoord;
            foreach (var line in backLines)
            {
                backBoltHoleInfo.OutwardCoords.Add(line.StartPoint.ToOBDENORCoord3D());
            }

            //Make Back CrossLine
            var backCrossLine1ACoord = IxvaBexBase.GetOnLineCoord(backCenterCoord, backCenter, -radius);
            // Same three-point layout as the front cross lines, using the back start point and
            // back center.
            backBoltHoleInfo.CrossLine1Coords.Add(backCenter);
            backBoltHoleInfo.CrossLine1Coords.Add(backCenterCoord);
            backBoltHoleInfo.CrossLine1Coords.Add(backCrossLine1ACoord);

            var backCrossLine2ACoord = IxvaBexBase.GetRotateAngleCoord(backCenterCoord, backCenter, centerLineNormalVector, angleAsRadian);
            var backCrossLine2BCoord = IxvaBexBase.GetOnLineCoord(backCenterCoord, backCrossLine2ACoord, -radius);
            backBoltHoleInfo.CrossLine2Coords.Add(backCrossLine2ACoord);
            backBoltHoleInfo.CrossLine2Coords.Add(backCenterCoord);
            backBoltHoleInfo.CrossLine2Coords.Add(backCrossLine2BCoord);

            //Make Mold OutwardCoords
            var moldNormalBase = IxvaBexBase.GetLengthCoord(moldCenterCoord,
                                                            centerLineNormalVector.X,
                                                            centerLineNormalVector.Y,
                                                            centerLineNormalVector.Z);

            // moldNormalBase is the mold center plus one unit of the center-line vector, so
            // GetVerticalPlaneCoords gets two points along the same axis that was used for the
            // front.
            var moldPlaneCoords = IxvaBexBase.GetVerticalPlaneCoords(moldCenterCoord, moldNormalBase);
            var moldStartCoord = IxvaBexBase.GetOnLineCoord(moldCenterCoord, moldPlaneCoords[1], radius);
            var moldLines = creator.SeparateArcAndCircleToLines(moldCenterCoord, moldStartCoord, OBDENORCoord3D.Empty, centerLineNormalVector, separateCount);
            var moldBoltHoleInfo = new BoltHoleInfo();
            moldBoltHoleInfo.CenterCoord = moldCenterCoord;
            foreach (var line in moldLines)
            {
                moldBoltHoleInfo.OutwardCoords.Add(line.StartPoint.ToOBDENORCoord3D());
            }

            //Make Mold CrossLine
            var moldCrossLine1ACoord = IxvaBexBase.GetOnLineCoord(moldCenterCoord, moldStartCoord, -radius);
            // Same cross-line layout as on the front and back.
            moldBoltHoleInfo.CrossLine1Coords.Add(moldStartCoord);
            moldBoltHoleInfo.CrossLine1Coords.Add(moldCenterCoord);
            moldBoltHoleInfo.CrossLine1Coords.Add(moldCrossLine1ACoord);

            var moldCrossLine2ACoord = IxvaBexBase.GetRotateAngleCoord(moldCenterCoord, moldStartCoord, centerLineNormalVector, angleAsRadian);
            var moldCrossLine2BCoord = IxvaBexBase.GetOnLineCoord(moldCenterCoord, moldCrossLine2ACoord, -radius);
            moldBoltHoleInfo.CrossLine2Coords.Add(moldCrossLine2ACoord);
            moldBoltHoleInfo.CrossLine2Coords.Add(moldCenterCoord);
            moldBoltHoleInfo.CrossLine2Coords.Add(moldCrossLine2BCoord);

            // Callers depend on this order: index 0 is front, 1 is back and 2 is mold.
            return new[] { frontBoltHoleInfo, backBoltHoleInfo, moldBoltHoleInfo };
        }

        /// <summary>
        /// Builds slot-shaped hollow holes from the hole pairs that GetDivideBoltHoles returns.
        /// Each pair becomes one MdHollowHole with six points per face and four elements: two lines
        /// and two arcs, each arc passing through the far end of one of the holes.
        /// </summary>
        private MdHollowHole[] CreateRectHollowHoles(MdMember member)
        {
            var originCenterCoord = new OBDENORCoord3D(0d, 0d, 0d);
            var originXNormalVector = new OBDENORVector3D(1d, 0d, 0d);
            var originZNormalVector = new OBDENORVector3D(0d, 0d, 1d);
            var result = new List<MdHollowHole>();
            // IDs count up across all bolt groups of the member and start at 1 because of the
            // pre-increment.
            var hollowHoleID = 0;

            foreach (var boltGroup in member.BoltGroups)
            {
                // Same per-face PointID lookups as in GetBoltHolesCoords; a duplicate ID throws on
                // Add.
                var frontPoints = new Dictionary<int, MdPoint>();
                foreach (var point in boltGroup.FrontPoints)
                {
                    frontPoints.Add(point.PointID, point);
                }

                var backPoints = new Dictionary<int, MdPoint>();
                foreach (var point in boltGroup.BackPoints)
                {
                    backPoints.Add(point.PointID, point);
                }

                var moldPoints = new Dictionary<int, MdPoint>();
                foreach (var point in boltGroup.MoldPoints)
                {
                    moldPoints.Add(point.PointID, point);
                }

                var boltHoles = new List<MdBoltHole[]>();
                var boltHoleses = GetDivideBoltHoles(boltGroup);
                foreach (var holes in boltHoleses)
                {
                    // Only two-hole entries form a slot; single holes are left to
                    // GetBoltHolesCoords with includeRectHole false.
                    if (holes.Length.Equals(2))
                    {
                        boltHoles.Add(holes);
                    }
                }

                foreach (var boltHole in boltHoles)
                {
                    var hollowHole = new MdHollowHole(++hollowHoleID);
                    var centerCoords0 = new OBDENORCoord3D[3];
                    var centerCoords1 = new OBDENORCoord3D[3];

                    var boltHole0Info = boltHole[0];
                    var boltHole1Info = boltHole[1];
                    // Each hole's own diameter is used, so the two ends of a slot may have
                    // different radii.
                    var radius0 = boltHole0Info.Diameter * 0.5;
                    var radius1 = boltHole1Info.Diameter * 0.5;
                    centerCoords0[0] = frontPoints[boltHole0Info.CenterPointID].ToOBDENORCoord3D();
                    centerCoords0[1] = backPoints[boltHole0Info.CenterPointID].ToOBDENORCoord3D();
                    centerCoords0[2] = moldPoints[boltHole0Info.CenterPointID].ToOBDENORCoord3D();
                    centerCoords1[0] = frontPoints[boltHole1Info.CenterPointID].ToOBDENORCoord3D();
                    centerCoords1[1] = backPoints[boltHole1Info.CenterPointID].ToOBDENORCoord3D();
                    centerCoords1[2] = moldPoints[boltHole1Info.CenterPointID].ToOBDENORCoord3D();

                    // Taken from the first hole's back and front centers and not normalized.
                    // GetTransformedCoords receives it as the target counterpart of the Z axis on
                    // all three faces.
                    var centerLineNomailVector = IxvaBexBase.GetVectorOfTwoPoint(centerCoords0[1], centerCoords0[0]);

                    for (int i = 0; i < centerCoords0.Length; i++)
                    {
                        // Local 2D frame for each face: hole 0 sits at the origin and hole 1 on
                        // the positive X axis, at the distance between the two centers on that
                        // face.
                        var centerLength = IxvaBexBase.GetLengthOfTwoPoint(centerCoords0[i], centerCoords1[i]);
                        var center0Coord = new OBDENORCoord2D(0d, 0d);
                        var center1Coord = new OBDENORCoord2D(centerLength, 0d);
                        var tangentialLines = IxvaBexBase.GetTangentialLinesOfTwoCircle(center0Coord,
                                                                                        radius0, center1Coord, radius1);
                        var rectPoint2Ds = new List<OBDENORCoord3D>();
                        foreach (var lines in tangentialLines)
                        {
                            foreach (var coord in lines)
                            {
                                rectPoint2Ds.Add(IxvaBexBase.ConvertToOBDENORCoord3D(coord));
                            }
                        }
                        // The two far ends on the X axis: one radius0 left of hole 0 and one
                        // radius1 right of hole 1. With both radii 5 and centers 30 apart they are
                        // x = -5 and x = 35, a slot 40 long. They are appended after the tangent
                        // points and become the arcs' middle points.
                        rectPoint2Ds.Add(new OBDENORCoord3D(-radius0, 0d, 0d));
                        rectPoint2Ds.Add(new OBDENORCoord3D(centerLength + radius1, 0d, 0d));

                        var centerShiftVector = IxvaBexBase.GetVectorOfTwoPoint(centerCoords0[i], centerCoords1[i]);
                        // Maps the local frame (origin, X axis, Z axis) onto the face: the origin
                        // goes to hole 0's center, X points toward hole 1's center, and Z follows
                        // the center line.
                        var rectCoords = IxvaBexBase.GetTransformedCoords(originCenterCoord,
                                                                          originXNormalVector, originZNormalVector,
                                                                          centerCoords0[i],
                                                                          centerShiftVector, centerLineNomailVector,
                                                                          rectPoint2Ds.ToArray());

                        // With two tangent lines of two points each, indices 0 to 3 are tangent
                        // end points and 4 and 5 are the appended far ends. They are reordered so
                        // IDs 1 to 6 run: line, arc through ID 3 at hole 0's far end, line, arc
                        // through ID 6 at hole 1's far end.
                        var rectPoints = new MdPoint[6];
                        rectPoints[0] = new MdPoint(1, rectCoords[1].X, rectCoords[1].Y, rectCoords[1].Z);
                        rectPoints[1] = new MdPoint(2, rectCoords[0].X, rectCoords[0].Y, rectCoords[0].Z);
                        rectPoints[2] = new MdPoint(3, rectCoords[4].X, rectCoords[4].Y, rectCoords[4].Z);
                        rectPoints[3] = new MdPoint(4, rectCoords[2].X, rectCoords[2].Y, rectCoords[2].Z);
                        rectPoints[4] = new MdPoint(5, rectCoords[3].X, rectCoords[3].Y, rectCoords[3].Z);
                        rectPoints[5] = new MdPoint(6, rectCoords[5].X, rectCoords[5].Y, rectCoords[5].Z);

                        // i picks the target list: 0 front, 1 back, 2 mold. Every face gets point
                        // IDs 1 to 6, so the shared elements below refer to the same IDs on each
                        // face.
                        var pointList = hollowHole.FrontPoints;
                        if (i.Equals(1))
                        {
                            pointList = hollowHole.BackPoints;
                        }
                        else if (i.Equals(2))
                        {
                            pointList = hollowHole.MoldPoints;
                        }
                        pointList.AddRange(rectPoints);
                    }
                    // Elements refer to point IDs, not coordinates, and are added once per hollow
                    // hole after all three faces have their points.
                    hollowHole.Elements.Add(new MdLine(1, 2));
                    hollowHole.Elements.Add(new MdArc(2, 3, 4));
                    hollowHole.Elements.Add(new MdLine(4, 5));
                    hollowHole.Elements.Add(new MdArc(5, 6, 1));
                    result.Add(hollowHole);
                }
            }
            // A member with no two-hole entries gives an empty array.
            return result.ToArray();
        }
    }
}
