// Stand-in for the geometry of the outside clash checkers InterferenceCheck.exe and MeshHit.exe
// (run by OBDENOR.MM3D.Control M3InterferenceControl / M3PcInterferenceControl). Own code: members become parts
// (face polygons of meshes, or axis segments of pipes, bars and cables with their radius), and
// every pair of parts is measured with segment-segment and segment-polygon distances.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using OBDENOR.MM3D.Interference.Entity;

namespace InterferenceCheck
{
    /// <summary>3-D point or vector.</summary>
    internal struct Vec
    {
        public double X, Y, Z;
        public Vec(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static Vec operator +(Vec a, Vec b) { return new Vec(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vec operator -(Vec a, Vec b) { return new Vec(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vec operator *(Vec a, double s) { return new Vec(a.X * s, a.Y * s, a.Z * s); }
        public static double Dot(Vec a, Vec b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
        public static Vec Cross(Vec a, Vec b) { return new Vec(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }
        public double Length { get { return Math.Sqrt(Dot(this, this)); } }
    }

    /// <summary>One piece of a member: a face polygon (Radius unused) or an axis segment with a radius.</summary>
    internal class Part
    {
        public int ID;
        public Vec[] Points;
        public bool IsAxis;
        public double Radius;
        public Vec Normal;
        public bool HasPlane;
        public Vec Min, Max;

        public Part(int id, Vec[] points, bool isAxis, double radius)
        {
            ID = id; Points = points; IsAxis = isAxis; Radius = radius;
            Min = Max = points[0];
            foreach (Vec p in points)
            {
                Min = new Vec(Math.Min(Min.X, p.X), Math.Min(Min.Y, p.Y), Math.Min(Min.Z, p.Z));
                Max = new Vec(Math.Max(Max.X, p.X), Math.Max(Max.Y, p.Y), Math.Max(Max.Z, p.Z));
            }
            if (!isAxis)
            {
                // Newell's normal, so that slightly warped or concave outlines still get one plane.
                Vec n = new Vec();
                for (int i = 0; i < points.Length; i++)
                {
                    Vec a = points[i], b = points[(i + 1) % points.Length];
                    n += new Vec((a.Y - b.Y) * (a.Z + b.Z), (a.Z - b.Z) * (a.X + b.X), (a.X - b.X) * (a.Y + b.Y));
                }
                HasPlane = n.Length > 1e-12;
                if (HasPlane) Normal = n * (1.0 / n.Length);
            }
        }
    }

    /// <summary>A member as parts, with its bounding box.</summary>
    internal class Shape
    {
        public InMemberBase Member;
        public List<Part> Parts = new List<Part>();
        public Vec Min, Max;
        public double MaxRadius;
        /// <summary>The member's own near area, where its kind has one.</summary>
        public double NearArea;
    }

    /// <summary>The worst clash, or the closest approach, of two members.</summary>
    internal class Hit
    {
        public bool IsClash;
        public double Length;
        public int SelfID, TargetID;
        public Vec SelfPoint, TargetPoint;
    }

    internal static class ClashGeometry
    {
        /// <summary>Length tolerance (model units, mm): touching within it is not a clash.</summary>
        public const double Eps = 1e-3;
        /// <summary>Segments per arc element.</summary>
        private const int ArcDivision = 16;

        /// <summary>
        /// Parts of a member: the meshes of InMember/InFreeMember (each outline a closed polygon
        /// through the lines' start points), the axis of InPipeMember/InWireMember with half the
        /// outside diameter as radius. Meshes that useMesh rejects are left out.
        /// </summary>
        public static Shape ShapeOf(InMemberBase member, Predicate<InMesh> useMesh)
        {
            Shape shape = new Shape();
            shape.Member = member;
            List<InMesh> meshes = null;
            if (member is InMember) meshes = ((InMember)member).Meshes;
            else if (member is InFreeMember) meshes = ((InFreeMember)member).Meshes;
            if (meshes != null)
            {
                foreach (InMesh mesh in meshes)
                {
                    if (mesh.Lines.Count < 2 || (useMesh != null && !useMesh(mesh))) continue;
                    Vec[] points = new Vec[mesh.Lines.Count];
                    for (int i = 0; i < points.Length; i++)
                    {
                        points[i] = new Vec(mesh.Lines[i].XS, mesh.Lines[i].YS, mesh.Lines[i].ZS);
                    }
                    shape.Parts.Add(new Part(mesh.MeshID, points, false, 0));
                }
            }
            else if (member is InPipeMember && ((InPipeMember)member).BaseFigure != null)
            {
                InPipeBaseFigure figure = ((InPipeMember)member).BaseFigure;
                AddAxis(shape, figure.OutsideDiameter / 2, figure.BasePoints, figure.Elements);
            }
            else if (member is InWireMember && ((InWireMember)member).BaseFigure != null)
            {
                InWireBaseFigure figure = ((InWireMember)member).BaseFigure;
                AddAxis(shape, figure.OutsideDiameter / 2, figure.BasePoints, figure.Elements);
            }

            for (int i = 0; i < shape.Parts.Count; i++)
            {
                Part part = shape.Parts[i];
                if (i == 0) { shape.Min = part.Min; shape.Max = part.Max; }
                shape.Min = new Vec(Math.Min(shape.Min.X, part.Min.X), Math.Min(shape.Min.Y, part.Min.Y), Math.Min(shape.Min.Z, part.Min.Z));
                shape.Max = new Vec(Math.Max(shape.Max.X, part.Max.X), Math.Max(shape.Max.Y, part.Max.Y), Math.Max(shape.Max.Z, part.Max.Z));
                shape.MaxRadius = Math.Max(shape.MaxRadius, part.Radius);
            }
            return shape;
        }

        /// <summary>Lines and arcs (by point ID) become axis segments carrying the element's ID.</summary>
        private static void AddAxis(Shape shape, double radius, List<InPoint> basePoints, List<InElement> elements)
        {
            Dictionary<int, Vec> points = new Dictionary<int, Vec>();
            foreach (InPoint p in basePoints) points[p.PointID] = new Vec(p.X, p.Y, p.Z);

            foreach (InElement element in elements)
            {
                List<Vec> chain = new List<Vec>();
                if (element is InLine)
                {
                    InLine line = (InLine)element;
                    chain.Add(points[line.StartPointID]);
                    chain.Add(points[line.EndPointID]);
                }
                else if (element is InArc)
                {
                    InArc arc = (InArc)element;
                    chain = ArcPoints(points[arc.StartPointID], points[arc.MidPointID], points[arc.EndPointID]);
                }
                for (int i = 0; i + 1 < chain.Count; i++)
                {
                    shape.Parts.Add(new Part(element.ElementID, new Vec[] { chain[i], chain[i + 1] }, true, radius));
                }
            }
        }

        /// <summary>The arc from a through m to e as a chain of points (a polyline when they lie on a line).</summary>
        private static List<Vec> ArcPoints(Vec a, Vec m, Vec e)
        {
            List<Vec> chain = new List<Vec>();
            Vec b = m - a, c = e - a, w = Vec.Cross(b, c);
            double ww = Vec.Dot(w, w);
            if (ww < 1e-12 * Vec.Dot(b, b) * Vec.Dot(c, c))
            {
                chain.Add(a); chain.Add(m); chain.Add(e);
                return chain;
            }
            Vec center = a + (Vec.Cross(w, b) * Vec.Dot(c, c) + Vec.Cross(c, w) * Vec.Dot(b, b)) * (1.0 / (2 * ww));
            Vec e1 = a - center;
            double radius = e1.Length;
            e1 = e1 * (1.0 / radius);
            Vec n = w * (1.0 / Math.Sqrt(ww));
            Vec e2 = Vec.Cross(n, e1);
            double sweep = Math.Atan2(Vec.Dot(e - center, e2), Vec.Dot(e - center, e1));
            if (sweep <= 0) sweep += 2 * Math.PI;
            for (int i = 0; i <= ArcDivision; i++)
            {
                double t = sweep * i / ArcDivision;
                chain.Add(center + (e1 * Math.Cos(t) + e2 * Math.Sin(t)) * radius);
            }
            return chain;
        }

        /// <summary>
        /// Compares two members. A clash is an overlap deeper than Eps: for axes, surface
        /// distance (axis distance minus radii) below zero, Length being the overlap; for two
        /// face sets, an edge of one passing through a face of the other, Length being how far it
        /// reaches through (the shorter side). Otherwise, when the clearance (surface distance) is
        /// below nearArea, a near result with Length = clearance. Null when neither.
        /// </summary>
        public static Hit Check(Shape self, Shape target, double nearArea)
        {
            double reach = self.MaxRadius + target.MaxRadius + Math.Max(nearArea, 0) + Eps;
            if (self.Parts.Count == 0 || target.Parts.Count == 0 || !BoxesMeet(self.Min, self.Max, target.Min, target.Max, reach))
            {
                return null;
            }

            Hit clash = null, near = null;
            foreach (Part a in self.Parts)
            {
                if (!BoxesMeet(a.Min, a.Max, target.Min, target.Max, reach)) continue;
                foreach (Part b in target.Parts)
                {
                    if (!BoxesMeet(a.Min, a.Max, b.Min, b.Max, reach)) continue;

                    Vec pa, pb;
                    double depth = 0;
                    double gap = Distance(a, b, out pa, out pb, ref depth) - a.Radius - b.Radius;
                    if (a.IsAxis || b.IsAxis) depth = -gap;

                    if (depth > Eps && (clash == null || depth > clash.Length))
                    {
                        clash = NewHit(true, depth, a, b, pa, pb);
                    }
                    if (nearArea > 0 && gap < nearArea && (near == null || gap < near.Length))
                    {
                        near = NewHit(false, Math.Max(gap, 0), a, b, pa, pb);
                    }
                }
            }
            return (clash != null) ? clash : near;
        }

        private static Hit NewHit(bool isClash, double length, Part a, Part b, Vec pa, Vec pb)
        {
            Hit hit = new Hit();
            hit.IsClash = isClash; hit.Length = length;
            hit.SelfID = a.ID; hit.TargetID = b.ID;
            hit.SelfPoint = pa; hit.TargetPoint = pb;
            return hit;
        }

        private static bool BoxesMeet(Vec min1, Vec max1, Vec min2, Vec max2, double reach)
        {
            return min1.X - reach <= max2.X && min2.X - reach <= max1.X
                && min1.Y - reach <= max2.Y && min2.Y - reach <= max1.Y
                && min1.Z - reach <= max2.Z && min2.Z - reach <= max1.Z;
        }

        /// <summary>Distance between the cores of two parts, with the closest points; depth gets the deepest pass-through of polygon edges.</summary>
        private static double Distance(Part a, Part b, out Vec pa, out Vec pb, ref double depth)
        {
            if (a.IsAxis && b.IsAxis)
            {
                return SegmentSegment(a.Points[0], a.Points[1], b.Points[0], b.Points[1], out pa, out pb);
            }
            if (a.IsAxis)
            {
                return SegmentPolygon(a.Points[0], a.Points[1], b, out pa, out pb, ref depth);
            }
            if (b.IsAxis)
            {
                return SegmentPolygon(b.Points[0], b.Points[1], a, out pb, out pa, ref depth);
            }

            double best = double.MaxValue;
            pa = pb = a.Points[0];
            for (int side = 0; side < 2; side++)
            {
                Part edges = (side == 0) ? a : b, face = (side == 0) ? b : a;
                for (int i = 0; i < edges.Points.Length; i++)
                {
                    Vec onEdge, onFace;
                    double d = SegmentPolygon(edges.Points[i], edges.Points[(i + 1) % edges.Points.Length], face, out onEdge, out onFace, ref depth);
                    if (d < best)
                    {
                        best = d;
                        pa = (side == 0) ? onEdge : onFace;
                        pb = (side == 0) ? onFace : onEdge;
                    }
                }
            }
            return best;
        }

        /// <summary>Closest points of segments p0-p1 and q0-q1.</summary>
        private static double SegmentSegment(Vec p0, Vec p1, Vec q0, Vec q1, out Vec pa, out Vec pb)
        {
            Vec u = p1 - p0, v = q1 - q0, w = p0 - q0;
            double a = Vec.Dot(u, u), b = Vec.Dot(u, v), c = Vec.Dot(v, v), d = Vec.Dot(u, w), e = Vec.Dot(v, w);
            double s, t;
            if (a < 1e-18 && c < 1e-18) { s = 0; t = 0; }
            else if (a < 1e-18) { s = 0; t = Clamp(e / c); }
            else if (c < 1e-18) { t = 0; s = Clamp(-d / a); }
            else
            {
                double den = a * c - b * b;
                s = (den > 1e-12 * a * c) ? Clamp((b * e - c * d) / den) : 0;
                // The best t for this s, then s again for a clamped t.
                t = (b * s + e) / c;
                if (t < 0) { t = 0; s = Clamp(-d / a); }
                else if (t > 1) { t = 1; s = Clamp((b - d) / a); }
            }
            pa = p0 + u * s;
            pb = q0 + v * t;
            return (pa - pb).Length;
        }

        private static double Clamp(double x) { return (x < 0) ? 0 : (x > 1) ? 1 : x; }

        /// <summary>
        /// Distance of segment p0-p1 from a face polygon: 0 where it meets the face, else the
        /// nearer of its ends over the face and its distance from each outline edge. When it
        /// passes through the face's inside with both ends further than Eps from the plane,
        /// depth grows to the shorter end's distance.
        /// </summary>
        private static double SegmentPolygon(Vec p0, Vec p1, Part face, out Vec onSegment, out Vec onFace, ref double depth)
        {
            double best = double.MaxValue;
            onSegment = onFace = p0;
            if (face.HasPlane)
            {
                Vec o = face.Points[0];
                double s0 = Vec.Dot(p0 - o, face.Normal), s1 = Vec.Dot(p1 - o, face.Normal);
                if ((s0 <= 0 && s1 >= 0 || s0 >= 0 && s1 <= 0) && s0 != s1)
                {
                    Vec q = p0 + (p1 - p0) * (s0 / (s0 - s1));
                    if (Inside(face, q))
                    {
                        if (Math.Abs(s0) > Eps && Math.Abs(s1) > Eps)
                        {
                            depth = Math.Max(depth, Math.Min(Math.Abs(s0), Math.Abs(s1)));
                        }
                        onSegment = onFace = q;
                        return 0;
                    }
                }
                Vec[] ends = { p0, p1 };
                double[] sides = { s0, s1 };
                for (int i = 0; i < 2; i++)
                {
                    Vec foot = ends[i] - face.Normal * sides[i];
                    if (Math.Abs(sides[i]) < best && Inside(face, foot))
                    {
                        best = Math.Abs(sides[i]);
                        onSegment = ends[i];
                        onFace = foot;
                    }
                }
            }
            int count = face.Points.Length;
            for (int i = 0; i < count; i++)
            {
                Vec pa, pb;
                double d = SegmentSegment(p0, p1, face.Points[i], face.Points[(i + 1) % count], out pa, out pb);
                if (d < best)
                {
                    best = d;
                    onSegment = pa;
                    onFace = pb;
                }
            }
            return best;
        }

        /// <summary>Whether a point of the face's plane lies inside its outline (crossing count, seen along the normal's main axis).</summary>
        private static bool Inside(Part face, Vec p)
        {
            Vec n = face.Normal;
            int drop = (Math.Abs(n.X) >= Math.Abs(n.Y) && Math.Abs(n.X) >= Math.Abs(n.Z)) ? 0 : (Math.Abs(n.Y) >= Math.Abs(n.Z)) ? 1 : 2;
            double px = (drop == 0) ? p.Y : p.X, py = (drop == 2) ? p.Y : p.Z;
            bool inside = false;
            int count = face.Points.Length;
            for (int i = 0, j = count - 1; i < count; j = i++)
            {
                Vec a = face.Points[i], b = face.Points[j];
                double ax = (drop == 0) ? a.Y : a.X, ay = (drop == 2) ? a.Y : a.Z;
                double bx = (drop == 0) ? b.Y : b.X, by = (drop == 2) ? b.Y : b.Z;
                if ((ay > py) != (by > py) && px < (bx - ax) * (py - ay) / (by - ay) + ax)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    /// <summary>The result file: one line per pair, comma separated, Shift_JIS (code page 932), no header, as OBDENOR.MM3D.Control reads it.</summary>
    internal static class ResultFile
    {
        public const string ClashText = "衝突";
        public const string NearText = "近接";

        /// <summary>
        /// type, self key, self mesh/element ID, self type name, target key, target mesh/element
        /// ID, target type name, length; withPoint adds the X, Y, Z of the spot (midway between
        /// the two closest points).
        /// </summary>
        public static string Row(Shape self, Shape target, Hit hit, bool withPoint)
        {
            StringBuilder row = new StringBuilder();
            row.Append(hit.IsClash ? ClashText : NearText);
            row.Append(',').Append(self.Member.MemberKey).Append(',').Append(hit.SelfID).Append(',').Append(Text(self.Member.MemberTypeName));
            row.Append(',').Append(target.Member.MemberKey).Append(',').Append(hit.TargetID).Append(',').Append(Text(target.Member.MemberTypeName));
            row.Append(',').Append(Number(hit.Length));
            if (withPoint)
            {
                Vec spot = (hit.SelfPoint + hit.TargetPoint) * 0.5;
                row.Append(',').Append(Number(spot.X)).Append(',').Append(Number(spot.Y)).Append(',').Append(Number(spot.Z));
            }
            return row.ToString();
        }

        public static void Write(string path, List<string> rows)
        {
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.GetEncoding(932)))
            {
                writer.NewLine = "\r\n";
                foreach (string row in rows) writer.WriteLine(row);
            }
        }

        private static string Text(string value)
        {
            return (value == null) ? string.Empty : value.Replace(',', ' ');
        }

        private static string Number(double value)
        {
            return value.ToString("0.000", CultureInfo.InvariantCulture);
        }
    }
}
