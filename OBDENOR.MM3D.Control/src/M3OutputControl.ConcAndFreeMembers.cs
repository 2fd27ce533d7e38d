/*
 * Turns the base figure of a concrete or free member into 3D outlines, faces and plate meshes for
 * output. Each mesh of the base figure is a sequence of line, arc and circle elements whose point
 * IDs resolve against the figure's base points. GetMeshesBaseCoords flattens those elements into
 * one vertex list per mesh, using CreateLinesOfElement to split curves into straight segments and
 * a far-off sentinel coordinate to separate closed loops. CreateFacesOf… reads that list back,
 * making the loop before the first sentinel the outward boundary and each later loop a hole, then
 * hands each face to MeshCreator.SetLineTypes. The outline and mesh methods rebuild faces from the
 * member on every call, and the conc and free variants repeat the same steps for the two member
 * types.
 */
using System;
using System.Collections.Generic;
using OBDENOR;
using OBDENOR.Common.Mathematics;
using OBDENOR.MM3D.Model;
using OBDENOR.MM3D.Model.Entity;
using OBDENOR.Common.MeshCreator;
namespace OBDENOR.MM3D.Control
{
    public abstract partial class M3OutputControl
    {
        /// <summary>
        /// Converts one element into straight 3D segments, looking up coordinates in pointTable by
        /// point ID, so a missing ID throws KeyNotFoundException. A line gives one segment, and
        /// arcs and circles are split into a number of pieces chosen from their radius.
        /// </summary>
        private McLine3D[] CreateLinesOfElement(MdElement element, Dictionary<int, MdPoint> pointTable)
        {
            List<McLine3D> lines = new List<McLine3D>();
            MeshCreator meshCreator = new MeshCreator();

            if (element is MdLine)
            {
                MdLine line = (MdLine)element;
                MdPoint startPoint = pointTable[line.StartPointID];
                MdPoint endPoint = pointTable[line.EndPointID];
                McLine3D l
                    = new McLine3D(
                    new McPoint3D(startPoint.X, startPoint.Y, startPoint.Z),
                    new McPoint3D(endPoint.X, endPoint.Y, endPoint.Z));
                lines.Add(l);
                return lines.ToArray();
            }
            else if (element is MdArc)
            {
                MdArc arc = (MdArc)element;
                OBDENORCoord3D sp = pointTable[arc.StartPointID].ToOBDENORCoord3D();
                OBDENORCoord3D mp = pointTable[arc.MidPointID].ToOBDENORCoord3D();
                OBDENORCoord3D ep = pointTable[arc.EndPointID].ToOBDENORCoord3D();
                // The centre is the circumcentre of start, mid and end, so all three lie on the
                // circle and the radius is the distance from the centre to the start point.
                OBDENORCoord3D c = IxvaBexBase.GetTriangleCircumcenter(sp, mp, ep);
                double radius = IxvaBexBase.GetLengthOfTwoPoint(sp, c);
                OBDENORVector3D vec1 = IxvaBexBase.GetVectorOfTwoPoint(c, sp);
                OBDENORVector3D vec2 = IxvaBexBase.GetVectorOfTwoPoint(c, ep);
                OBDENORVector3D vec3 = IxvaBexBase.GetVectorOfTwoPoint(c, mp);
                // The cross product of the start and end radius vectors gives the plane normal,
                // whose sign fixes the sweep direction passed to SeparateArcAndCircleToLines.
                OBDENORVector3D normalVec = IxvaBexBase.GetExteriorProduct(vec1, vec2);
                // MdPointが一直線上にある場合
                bool isSolineCase = false;
                // When the start and end radii are parallel or opposite, as in a half circle where
                // start and end are diametrically opposite, the cross product is nearly zero, so
                // the normal is taken from the start and mid radii instead.
                if (normalVec.Length < 0.0001)
                {
                    normalVec = IxvaBexBase.GetExteriorProduct(vec1, vec3);
                    isSolineCase = true;
                }
                // Both angles are measured from the start radius about the current normal in the
                // range 0 to 2π. If the mid point lies farther round than the end point, sweeping
                // about this normal would miss the mid point, so the normal is reversed by
                // swapping the cross-product operands. Example: with the end at 90° and the mid at
                // 270°, angle1 > angle2, the normal flips, and the sweep runs the other way
                // through the mid point.
                double angle1 = IxvaBexBase.GetAngleOfTwoVector(vec1, vec3, normalVec, AngleRangeType.ZeroTo2PI);
                double angle2 = IxvaBexBase.GetAngleOfTwoVector(vec1, vec2, normalVec, AngleRangeType.ZeroTo2PI);
                if (angle1 > angle2)
                {
                    if (isSolineCase)
                    {
                        normalVec = IxvaBexBase.GetExteriorProduct(vec3, vec1);
                    }
                    else
                    {
                        normalVec = IxvaBexBase.GetExteriorProduct(vec2, vec1);
                    }
                }

                int sepCount = this.GetSepCountFromRadius(radius);
                McLine3D[] arcLines = meshCreator.SeparateArcAndCircleToLines(c, sp, ep, normalVec, sepCount);

                // When the arc was split into only two pieces and the first is shorter than 0.15,
                // the two pieces are merged into a single segment from the arc start to the arc
                // end.
                if (arcLines.Length.Equals(2))
                {
                    McLine3D s1 = arcLines[0];
                    double s1Length = IxvaBexBase.GetLengthOfTwoPoint(s1.StartPoint.ToOBDENORCoord3D(), s1.EndPoint.ToOBDENORCoord3D());
                    if (s1Length < 0.15)
                    {
                        McLine3D l = new McLine3D(arcLines[0].StartPoint, arcLines[1].EndPoint);
                        arcLines = new McLine3D[] { l };
                    }
                }

                lines.AddRange(arcLines);
            }
            else if (element is MdCircle)
            {
                MdCircle circle = (MdCircle)element;
                // A circle is given by three points on it; its centre is their circumcentre, and
                // its normal comes from the p1 and p2 radii, falling back to p1 and p3 when those
                // two radii are parallel.
                OBDENORCoord3D p1 = pointTable[circle.PointID1].ToOBDENORCoord3D();
                OBDENORCoord3D p2 = pointTable[circle.PointID2].ToOBDENORCoord3D();
                OBDENORCoord3D p3 = pointTable[circle.PointID3].ToOBDENORCoord3D();
                OBDENORCoord3D c = IxvaBexBase.GetTriangleCircumcenter(p1, p2, p3);
                double radius = IxvaBexBase.GetLengthOfTwoPoint(p1, c);
                OBDENORVector3D vec1 = IxvaBexBase.GetVectorOfTwoPoint(c, p1);
                OBDENORVector3D vec2 = IxvaBexBase.GetVectorOfTwoPoint(c, p2);
                OBDENORVector3D vec3 = IxvaBexBase.GetVectorOfTwoPoint(c, p3);
                OBDENORVector3D normalVec = IxvaBexBase.GetExteriorProduct(vec1, vec2);
                if (normalVec.Length < 0.0001)
                {
                    normalVec = IxvaBexBase.GetExteriorProduct(vec1, vec3);
                }

                int sepCount = this.GetSepCountFromRadius(radius);
                // Passing p1 as both start and end asks for the full circle, beginning and ending
                // at p1. Unlike the arc case there is no direction check, so the winding follows
                // the sign of the cross product.
                McLine3D[] circleLines = meshCreator.SeparateArcAndCircleToLines(c, p1, p1, normalVec, sepCount);

                lines.AddRange(circleLines);
            }

            // Element types other than MdLine, MdArc and MdCircle reach here with nothing added
            // and return an empty array.
            return lines.ToArray();
        }

        /// <summary>
        /// Reports the point IDs at which an element enters and leaves its loop, which
        /// GetMeshesBaseCoords compares to find where a closed loop ends. Any element that is
        /// neither an arc nor a circle is cast to MdLine, so another type throws
        /// InvalidCastException.
        /// </summary>
        private void GetElementEndPointIDs(MdElement element, out int startPointID, out int endPointID)
        {
            if (element is MdArc)
            {
                MdArc arc = (MdArc)element;
                startPointID = arc.StartPointID;
                endPointID = arc.EndPointID;
            }
            else if (element is MdCircle)
            {
                // A circle is a closed loop, so it starts and ends at the same point.
                MdCircle circle = (MdCircle)element;
                startPointID = circle.PointID1;
                endPointID = circle.PointID1;
            }
            else
            {
                MdLine line = (MdLine)element;
                startPointID = line.StartPointID;
                endPointID = line.EndPointID;
            }
        }

        /// <summary>
        /// Builds plate meshes for the base-figure meshes of a concrete member, one McMesh3D array
        /// per mesh kept. An empty target keeps every mesh; otherwise only meshes whose MeshType
        /// equals target are meshed, so the result can be shorter than Meshes. faces[i] lines up
        /// with Meshes[i] because CreateFacesOfConcMember builds one face per mesh in the same
        /// order.
        /// </summary>
        protected McMesh3D[][] CreateMeshesOfConcMember(MdConcMember member, string target)
        {
            McFace3D[] faces = this.CreateFacesOfConcMember(member);
            MeshCreator meshCreator = new MeshCreator();
            List<McMesh3D[]> meshes = new List<McMesh3D[]>();
            for (int i = 0; i < member.BaseFigure.Meshes.Count; i++)
            {
                if (target == "")
                {
                    // The same face is passed as both arguments, and only the first array of the
                    // result is kept.
                    McMesh3D[][] meshs = meshCreator.CreatePlateMeshesMulti3(faces[i], faces[i], false, false);
                    meshes.Add(meshs[0]);
                }
                else
                {
                    if (member.BaseFigure.Meshes[i].MeshType == target)
                    {
                        McMesh3D[][] meshs = meshCreator.CreatePlateMeshesMulti3(faces[i], faces[i], false, false);
                        meshes.Add(meshs[0]);
                    }
                }
            }
            return meshes.ToArray();
        }

        /// <summary>
        /// Same as CreateMeshesOfConcMember without a MeshType filter: every mesh of the free
        /// member's base figure yields one mesh array.
        /// </summary>
        protected McMesh3D[][] CreateMeshesOfFreeMember(MdFreeMember member)
        {
            McFace3D[] faces = this.CreateFacesOfFreeMember(member);
            MeshCreator meshCreator = new MeshCreator();
            List<McMesh3D[]> meshes = new List<McMesh3D[]>();
            for (int i = 0; i < member.BaseFigure.Meshes.Count; i++)
            {
                McMesh3D[][] meshs = meshCreator.CreatePlateMeshesMulti3(faces[i], faces[i], false, false);
                meshes.Add(meshs[0]);
            }
            return meshes.ToArray();
        }
        /// <summary>
        /// Collects the outward boundary segments of every face of a concrete member into one flat
        /// array; segments that belong to holes are left out.
        /// </summary>
        protected McLine3D[] CreateOutLinesOfConcMember(MdConcMember member)
        {
            McFace3D[] faces = this.CreateFacesOfConcMember(member);
            List<McLine3D> lines = new List<McLine3D>();
            foreach (McFace3D face in faces)
            {
                if (face == null)
                {
                    continue;
                }
                foreach (McFaceMember3D faceMember in face.Members)
                {
                    foreach (McLine3D line in faceMember.OutwardLines)
                    {
                        lines.Add(line);
                    }
                }
            }
            return lines.ToArray();
        }

        /// <summary>
        /// Free-member counterpart of CreateOutLinesOfConcMember, gathering outward lines only, not
        /// hole lines.
        /// </summary>
        protected McLine3D[] CreateOutLinesOfFreeMember(MdFreeMember member)
        {
            McFace3D[] faces = this.CreateFacesOfFreeMember(member);
            List<McLine3D> lines = new List<McLine3D>();
            foreach (McFace3D face in faces)
            {
                if (face == null)
                {
                    continue;
                }
                foreach (McFaceMember3D faceMember in face.Members)
                {
                    foreach (McLine3D line in faceMember.OutwardLines)
                    {
                        lines.Add(line);
                    }
                }
            }
            return lines.ToArray();
        }

        /// <summary>
        /// Flattens each mesh of the base figure into one vertex list, holding the start point of
        /// every segment in element order. Loops are separated by a closing vertex followed by a
        /// sentinel coordinate with all components 1E+20, which the face builder recognizes by X
        /// &gt; 1E+15. Only slot 0 of the returned three-slot array is filled; slots 1 and 2 stay
        /// null.
        /// </summary>
        private OBDENORCoord3D[][][] GetMeshesBaseCoords(MdConcMember member)
        {
            MdConcBaseFigure baseFigure = member.BaseFigure;
            OBDENORCoord3D[][][] meshesBaseCoord = new OBDENORCoord3D[3][][];


            List<MdPoint> basePoints = baseFigure.BasePoints;
            // Dictionary.Add throws ArgumentException if two base points share a PointID.
            Dictionary<int, MdPoint> pointTable = new Dictionary<int, MdPoint>();
            double MOVE_Value = 1E+20;

            foreach (MdPoint p in basePoints)
            {
                pointTable.Add(p.PointID, p);
            }

            List<OBDENORCoord3D[]> coords = new List<OBDENORCoord3D[]>();
            foreach (MdConcMesh mesh in baseFigure.Meshes)
            {
                List<OBDENORCoord3D> baseCoord = new List<OBDENORCoord3D>();
                // continousCount counts the elements read in the current loop, lastID and
                // lastStartCoord hold the start point ID and first coordinate of that loop's first
                // element, and lastLineEndID holds the end point ID of the previous element.
                int lastID = 0;
                int lastLineEndID = 0;
                int continousCount = 0;
                OBDENORCoord3D lastStartCoord = new OBDENORCoord3D(0.0, 0.0, 0.0);
                foreach (MdElement el in mesh.Elements)
                {
                    int startPointID;
                    int endPointID;
                    this.GetElementEndPointIDs(el, out startPointID, out endPointID);
                    McLine3D[] lines = this.CreateLinesOfElement(el, pointTable);
                    if (continousCount == 0)
                    {
                        lastID = startPointID;
                        McLine3D l = lines[0];
                        lastStartCoord = l.StartPoint.ToOBDENORCoord3D();
                    }
                    // A loop counts as closed once at least three elements have been read and the
                    // previous one ended at the loop's starting point. The closing vertex and the
                    // sentinel are then written, and the current element starts a new loop.
                    // Example: lines A→B, B→C, C→D, D→A, then E→F, F→G, G→E give A, B, C, D, A,
                    // sentinel, E, F, G. The last loop gets no closing vertex or sentinel because
                    // no element follows it.
                    if (continousCount > 2 && lastID == lastLineEndID)
                    {
                        baseCoord.Add(lastStartCoord);
                        baseCoord.Add(new OBDENORCoord3D(MOVE_Value, MOVE_Value, MOVE_Value));
                        continousCount = 0;
                        lastID = startPointID;
                        McLine3D l2 = lines[0];
                        lastStartCoord = l2.StartPoint.ToOBDENORCoord3D();
                    }
                    continousCount++;
                    lastLineEndID = endPointID;
                    // Only segment start points are stored; each segment's end is the next
                    // segment's start, so the list traces the polygon vertex by vertex.
                    foreach (McLine3D s in lines)
                    {
                        baseCoord.Add(s.StartPoint.ToOBDENORCoord3D());
                    }
                }
                coords.Add(baseCoord.ToArray());

            }

            meshesBaseCoord[0] = coords.ToArray();

            return meshesBaseCoord;
        }

        /// <summary>
        /// Free-member version of the method above, reading the same MdConcBaseFigure layout and
        /// producing the same vertex lists and sentinels.
        /// </summary>
        private OBDENORCoord3D[][][] GetMeshesBaseCoords(MdFreeMember member)
        {
            MdConcBaseFigure baseFigure = member.BaseFigure;
            OBDENORCoord3D[][][] meshesBaseCoord = new OBDENORCoord3D[3][][];


            List<MdPoint> basePoints = baseFigure.BasePoints;
            Dictionary<int, MdPoint> pointTable = new Dictionary<int, MdPoint>();
            double MOVE_Value = 1E+20;

            foreach (MdPoint p in basePoints)
            {
                pointTable.Add(p.PointID, p);
            }

            List<OBDENORCoord3D[]> coords = new List<OBDENORCoord3D[]>();
            foreach (MdConcMesh mesh in baseFigure.Meshes)
            {
                List<OBDENORCoord3D> baseCoord = new List<OBDENORCoord3D>();
                int lastID = 0;
                int lastLineEndID = 0;
                int continousCount = 0;
                OBDENORCoord3D lastStartCoord = new OBDENORCoord3D(0.0, 0.0, 0.0);
                foreach (MdElement el in mesh.Elements)
                {
                    int startPointID;
                    int endPointID;
                    this.GetElementEndPointIDs(el, out startPointID, out endPointID);
                    McLine3D[] lines = this.CreateLinesOfElement(el, pointTable);
                    if (continousCount == 0)
                    {
                        lastID = startPointID;
                        McLine3D l = lines[0];
                        lastStartCoord = l.StartPoint.ToOBDENORCoord3D();
                    }
                    if (continousCount > 2 && lastID == lastLineEndID)
                    {
                        baseCoord.Add(lastStartCoord);
                        baseCoord.Add(new OBDENORCoord3D(MOVE_Value, MOVE_Value, MOVE_Value));
                        continousCount = 0;
                        lastID = startPointID;
                        McLine3D l2 = lines[0];
                        lastStartCoord = l2.StartPoint.ToOBDENORCoord3D();
                    }
                    continousCount++;
                    lastLineEndID = endPointID;
                    foreach (McLine3D s in lines)
                    {
                        baseCoord.Add(s.StartPoint.ToOBDENORCoord3D());
                    }
                }
                coords.Add(baseCoord.ToArray());

            }

            meshesBaseCoord[0] = coords.ToArray();

            return meshesBaseCoord;
        }

        /// <summary>
        /// Builds one face per base-figure mesh from its vertex list. Consecutive vertices become
        /// segments: those before the first sentinel form the outward boundary, and each later loop
        /// becomes a hole. Tracing A, B, C, D, A, sentinel, E, F, G gives outward lines AB, BC, CD
        /// and DA, skips A→sentinel and sentinel→E, then collects EF, FG and, at the last index, GE
        /// closed back to E as one hole.
        /// </summary>
        protected McFace3D[] CreateFacesOfConcMember(MdConcMember member)
        {
            OBDENORCoord3D[][][] meshesBaseCoord = this.GetMeshesBaseCoords(member);
            MeshCreator meshCreator = new MeshCreator();

            int faceCount = meshesBaseCoord[0].Length;

            McFace3D[] faces = new McFace3D[faceCount];

            int id = 0;
            foreach (OBDENORCoord3D[] meshBaseCoord in meshesBaseCoord[0])
            {
                faces[id] = new McFace3D();
                McFace3D face = faces[id];
                McFaceMember3D faceMember = new McFaceMember3D();
                face.Members.Add(faceMember);
                // beginCoord tracks the first vertex of the current hole loop, so that the final
                // segment of the last loop can be closed onto it.
                OBDENORCoord3D beginCoord = meshBaseCoord[0];
                List<McLine3D> lineOrderList = new List<McLine3D>();
                bool isOutline = true;
                for (int i = 0; i < meshBaseCoord.Length; i++)
                {
                    OBDENORCoord3D startCoord = meshBaseCoord[i];
                    OBDENORCoord3D endCoord = meshBaseCoord[this.GetAftIndex(i, meshBaseCoord.Length)];
                    // A segment touching the sentinel is not a real edge. It ends the current
                    // hole, which is flushed only when it holds more than two lines, and from the
                    // first sentinel on all segments are treated as hole edges.
                    if (startCoord.X > 1E+15 || endCoord.X > 1E+15)
                    {
                        if (isOutline == false && lineOrderList.Count > 2)
                        {
                            McHole3D hole = new McHole3D(lineOrderList.ToArray());
                            faceMember.Holes.Add(hole);
                            lineOrderList.Clear();
                        }
                        // When the sentinel is the start vertex, the end vertex is the first
                        // vertex of the next loop.
                        if (startCoord.X > 1E+15)
                        {
                            beginCoord = endCoord;
                        }
                        isOutline = false;
                        continue;
                    }
                    else
                    {
                        // The last loop in the list has no closing vertex of its own, so for a
                        // hole its final segment is redirected back to beginCoord.
                        if (i == (meshBaseCoord.Length - 1))
                        {
                            if (isOutline == false)
                            {
                                endCoord = beginCoord;
                            }
                        }
                        McLine3D l = new McLine3D(new McPoint3D(startCoord), new McPoint3D(endCoord));
                        if (isOutline)
                        {
                            faceMember.OutwardLines.Add(l);
                        }
                        else
                        {
                            lineOrderList.Add(l);
                        }
                    }
                }

                // Flushes the last hole, which no trailing sentinel ends.
                if (isOutline == false && lineOrderList.Count > 2)
                {
                    McHole3D hole = new McHole3D(lineOrderList.ToArray());
                    faceMember.Holes.Add(hole);
                }

                id++;
            }

            foreach (McFace3D face in faces)
            {
                if (face == null)
                {
                    continue;
                }
                // Runs only after every face's outline and holes are complete.
                meshCreator.SetLineTypes(face);
            }


            return faces;
        }

        /// <summary>
        /// Free-member counterpart of CreateFacesOfConcMember, with the same outline and hole
        /// rules.
        /// </summary>
        protected McFace3D[] CreateFacesOfFreeMember(MdFreeMember member)
        {
            OBDENORCoord3D[][][] meshesBaseCoord = this.GetMeshesBaseCoords(member);
            MeshCreator meshCreator = new MeshCreator();

            int faceCount = meshesBaseCoord[0].Length;

            McFace3D[] faces = new McFace3D[faceCount];

            int id = 0;
            foreach (OBDENORCoord3D[] meshBaseCoord in meshesBaseCoord[0])
            {
                faces[id] = new McFace3D();
                McFace3D face = faces[id];
                McFaceMember3D faceMember = new McFaceMember3D();
                face.Members.Add(faceMember);
                OBDENORCoord3D beginCoord = meshBaseCoord[0];
                List<McLine3D> lineOrderList = new List<McLine3D>();
                bool isOutline = true;
                for (int i = 0; i < meshBaseCoord.Length; i++)
                {
                    OBDENORCoord3D startCoord = meshBaseCoord[i];
                    OBDENORCoord3D endCoord = meshBaseCoord[this.GetAftIndex(i, meshBaseCoord.Length)];
                    if (startCoord.X > 1E+15 || endCoord.X > 1E+15)
                    {
                        if (isOutline == false && lineOrderList.Count > 2)
                        {
                            McHole3D hole = new McHole3D(lineOrderList.ToArray());
                            faceMember.Holes.Add(hole);
                            lineOrderList.Clear();
                        }
                        if (startCoord.X > 1E+15)
                        {
                            beginCoord = endCoord;
                        }
                        isOutline = false;
                        continue;
                    }
                    else
                    {
                        if (i == (meshBaseCoord.Length - 1))
                        {
                            if (isOutline == false)
                            {
                                endCoord = beginCoord;
                            }
                        }
                        McLine3D l = new McLine3D(new McPoint3D(startCoord), new McPoint3D(endCoord));
                        if (isOutline)
                        {
                            faceMember.OutwardLines.Add(l);
                        }
                        else
                        {
                            lineOrderList.Add(l);
                        }
                    }
                }

                if (isOutline == false && lineOrderList.Count > 2)
                {
                    McHole3D hole = new McHole3D(lineOrderList.ToArray());
                    faceMember.Holes.Add(hole);
                }

                id++;
            }

            foreach (McFace3D face in faces)
            {
                if (face == null)
                {
                    continue;
                }
                meshCreator.SetLineTypes(face);
            }

            return faces;
        }
    }
}
