// Stand-in for the native Venus engine's reader of Venus data files (.vns: the VnModel XML that
// MM3D writes) as far as the Viewer's panels read it back: the job information, each member's key,
// full name, kind, colour and properties, its interference records (with their checked flags), its
// bolt holes, the names of properties kept out of the trees, the route lines, and the extent of the
// points. Each member becomes a group entity named by its full name under the model space
// (Module1.g_nDataParentSpaceId), each of its meshes a geometry entity under it that keeps the mesh's box, its bolt
// holes one bolt entity under it (each hole round as read); each route line an entity under the
// route-line space. The file's lengths are millimetres, kept in the engine's metres (an
// interference's length stays in millimetres). No other shape is built and nothing is drawn. A file
// that holds no VnModel is kept as the plan's data file with no members.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace VenusEngine
{
    /// <summary>One interference record of a member (VnInterference).</summary>
    internal sealed class VnsHit
    {
        internal int SelfId;
        internal int TargetId;
        internal string TargetKey = "";
        internal bool IsNear;
        internal double Length;
        internal double[] Pnt;          // x, y, z; double.MaxValue while the file gives no number
        internal int Check;             // 0: not checked, 1: checked
    }

    /// <summary>One bolt hole (BoltHole): its diameter and front and back centres, and its shape.</summary>
    internal sealed class VnsBoltHole
    {
        internal double Diameter;
        internal double[] Front, Back;  // x, y, z
        internal int Shape = 5;         // 3: ▲, 4: ◆, otherwise ● (5, as read)
    }

    /// <summary>One member (Member / PipeMember / WireMember).</summary>
    internal sealed class VnsMember
    {
        internal string Key = "";
        internal string Name = "";
        internal int Kind;              // 0: Member, 1: PipeMember, 2: WireMember
        internal uint R, G, B;
        internal readonly List<string[]> Props = new List<string[]>();
        internal readonly List<VnsHit> Hits = new List<VnsHit>();
        internal double[] Box;          // min x, y, z, max x, y, z; null without points
        internal readonly Dictionary<int, double[]> MeshBoxes = new Dictionary<int, double[]>();
        internal int Triangles;         // of its meshes: a face of n points is n - 2
        internal int Material = -1;     // set by the material control (-1: the file's)
        internal int Color = -1;        // set by the colour control (-1: the file's)

        /// <summary>The properties as "name=value,name=value".</summary>
        internal string PropertyText
        {
            get
            {
                List<string> a = new List<string>();
                foreach (string[] p in Props) a.Add(p[0] + "=" + p[1]);
                return string.Join(",", a.ToArray());
            }
        }

        internal string Property(string sName)
        {
            foreach (string[] p in Props) if (p[0] == sName) return p[1];
            return null;
        }

        internal bool IsConcrete { get { return Property("材質") == "コンクリート"; } }
    }

    /// <summary>One route line (VnRouteLine).</summary>
    internal sealed class VnsRoute
    {
        internal string Name = "";
        internal readonly List<double[]> Points = new List<double[]>();
    }

    /// <summary>What the model space keeps of the file.</summary>
    internal sealed class VnsModel
    {
        internal string JobName = "", FabName = "", JobMark = "";
        internal readonly List<string> NoTreeProperties = new List<string>();
        internal double[] Box;
    }

    internal static class Vns
    {
        /// <summary>The model read into the model space, or null.</summary>
        internal static VnsModel Model
        {
            get
            {
                Entity e = VenusStore.Get(Module1.g_nDataParentSpaceId);
                return e == null ? null : Prop<VnsModel>(e, "vns-model");
            }
        }

        internal static VnsMember Member(int nEntyId)
        {
            Entity e = VenusStore.Get(nEntyId);
            return e == null ? null : Prop<VnsMember>(e, "vns-member");
        }

        internal static VnsRoute Route(int nEntyId)
        {
            Entity e = VenusStore.Get(nEntyId);
            return e == null ? null : Prop<VnsRoute>(e, "vns-route");
        }

        /// <summary>The holes of a bolt entity, or null.</summary>
        internal static List<VnsBoltHole> BoltHoles(int nEntyId)
        {
            Entity e = VenusStore.Get(nEntyId);
            return e == null ? null : Prop<List<VnsBoltHole>>(e, "vns-bolts");
        }

        /// <summary>The bolt entities under a member (-1: under every member) in file order.</summary>
        internal static List<int> Bolts(int nTopEntyId)
        {
            List<int> ids = new List<int>();
            foreach (int n in Members())
            {
                if (nTopEntyId != -1 && n != nTopEntyId) continue;
                foreach (int c in VenusStore.Get(n).Children)
                    if (BoltHoles(c) != null) ids.Add(c);
            }
            return ids;
        }

        /// <summary>The member entities in file order.</summary>
        internal static List<int> Members()
        {
            List<int> ids = new List<int>();
            Entity space = VenusStore.Get(Module1.g_nDataParentSpaceId);
            if (space != null)
            {
                foreach (int n in space.Children)
                    if (Member(n) != null) ids.Add(n);
            }
            return ids;
        }

        /// <summary>The route-line entities in file order.</summary>
        internal static List<int> Routes()
        {
            List<int> ids = new List<int>();
            Entity space = VenusStore.Get(VenusV.VI_RouteLine.vaSpaceId);
            if (space != null)
            {
                foreach (int n in space.Children)
                    if (Route(n) != null) ids.Add(n);
            }
            return ids;
        }

        /// <summary>
        /// Members under a name (the name itself or a path below it; "" for all) whose properties
        /// hold the condition ("" for any).
        /// </summary>
        internal static List<int> Find(string sName, string sCondition)
        {
            List<int> ids = new List<int>();
            foreach (int n in Members())
            {
                VnsMember m = Member(n);
                bool bName = string.IsNullOrEmpty(sName) || m.Name == sName || m.Name.StartsWith(sName + "\\", StringComparison.Ordinal);
                if (bName && (string.IsNullOrEmpty(sCondition) || m.PropertyText.IndexOf(sCondition, StringComparison.Ordinal) >= 0))
                    ids.Add(n);
            }
            return ids;
        }

        internal static int FindByKey(string sKey)
        {
            foreach (int n in Members())
                if (Member(n).Key == sKey) return n;
            return -1;
        }

        /// <summary>A plan's line for a checked interference record: this, the member key and the record's number, tab-separated.</summary>
        internal const string CheckedHitLine = "#hit-checked\t";

        internal static List<string> CheckedHits()
        {
            List<string> lines = new List<string>();
            foreach (int n in Members())
            {
                VnsMember m = Member(n);
                for (int i = 0; i < m.Hits.Count; i++)
                    if (m.Hits[i].Check != 0) lines.Add(CheckedHitLine + m.Key + "\t" + i);
            }
            return lines;
        }

        internal static void SetCheckedHits(List<string> lines)
        {
            foreach (string line in lines)
            {
                string[] a = line.Split('\t');
                int n = FindByKey(a[1]), i;
                if (n != -1 && int.TryParse(a[2], out i) && i < Member(n).Hits.Count) Member(n).Hits[i].Check = 1;
            }
        }

        /// <summary>A near hit is an overlap (被り) when either member is concrete.</summary>
        internal static bool IsOverlap(VnsMember m, VnsHit h)
        {
            if (!h.IsNear) return false;
            int nTarget = FindByKey(h.TargetKey);
            return m.IsConcrete || (nTarget != -1 && Member(nTarget).IsConcrete);
        }

        /// <summary>Adds each "name=value" of the members' properties once; -1 without a model.</summary>
        internal static unsafe int PropertyList(TStringList* pList)
        {
            if (Model == null || pList == null) return -1;
            List<string> seen = new List<string>();
            foreach (int n in Members())
            {
                foreach (string[] p in Member(n).Props)
                {
                    string s = p[0] + "=" + p[1];
                    if (seen.Contains(s)) continue;
                    seen.Add(s);
                    Module1.StringListAdd(pList, s);
                }
            }
            return 0;
        }

        /// <summary>The box that holds all boxes given (null when none).</summary>
        internal static double[] Union(IEnumerable<double[]> boxes)
        {
            double[] r = null;
            foreach (double[] b in boxes)
            {
                if (b == null) continue;
                if (r == null) { r = (double[])b.Clone(); continue; }
                for (int i = 0; i < 3; i++)
                {
                    r[i] = Math.Min(r[i], b[i]);
                    r[i + 3] = Math.Max(r[i + 3], b[i + 3]);
                }
            }
            return r;
        }

        private static T Prop<T>(Entity e, string sKey) where T : class
        {
            object o;
            return e.Props.TryGetValue(sKey, out o) ? o as T : null;
        }

        /// <summary>Drops the model and the route lines read before.</summary>
        internal static void Clear()
        {
            VenusStore.Delete(Module1.g_nDataParentSpaceId);
            VenusStore.Delete(VenusV.VI_RouteLine.vaSpaceId);
            VenusV.VI_RouteLine.vaSpaceId = -1;
            VenusV.VI_RouteLine.vaLineId = -1;
            VenusV.VI_RouteLine.vaTotalLength = 0;
        }

        /// <summary>
        /// Reads a .vns into the model space, after the data already read. False when the file
        /// holds no VnModel.
        /// </summary>
        internal static bool Read(string sPath)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(sPath);
            }
            catch (Exception)
            {
                return false;
            }
            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != "Model") return false;

            if (Model == null)
            {
                Module1.g_nDataParentSpaceId = VenusStore.Create(-1, (int)VenusViewer.VVL_ENTYTYPE.GROUP, (int)VenusViewer.VVL_ENTYTYPE_MJR.GROUP, 0, "Model");
                VenusStore.Get(Module1.g_nDataParentSpaceId).Props["vns-model"] = new VnsModel();
                VenusV.VI_RouteLine.vaSpaceId = VenusStore.Create(-1, (int)VenusViewer.VVL_ENTYTYPE.GROUP, (int)VenusViewer.VVL_ENTYTYPE_MJR.GROUP, 0, "RouteLine");
            }
            VnsModel model = Model;

            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement el = node as XmlElement;
                if (el == null) continue;
                switch (el.Name)
                {
                    case "JobInfo":
                        model.JobName = Text(el, "JobName");
                        model.FabName = Text(el, "FabName");
                        model.JobMark = Text(el, "JobMark");
                        break;
                    case "NotTreePropertyNames":
                        foreach (XmlElement n in el.GetElementsByTagName("NotTreePropertyName"))
                            model.NoTreeProperties.Add(n.InnerText);
                        break;
                    case "Members":
                        foreach (XmlNode m in el.ChildNodes)
                            if (m is XmlElement) ReadMember((XmlElement)m);
                        break;
                    case "RouteLines":
                        foreach (XmlElement r in el.GetElementsByTagName("RouteLine"))
                        {
                            VnsRoute route = new VnsRoute { Name = r.GetAttribute("Name") };
                            foreach (XmlElement p in r.GetElementsByTagName("RoutePoint"))
                            {
                                double[] pnt = Point(p);
                                if (pnt != null) route.Points.Add(pnt);
                            }
                            VenusStore.Get(VenusStore.Create(VenusV.VI_RouteLine.vaSpaceId, (int)VenusViewer.VVL_ENTYTYPE.GROUP, (int)VenusViewer.VVL_ENTYTYPE_MJR.GROUP, 0, route.Name)).Props["vns-route"] = route;
                        }
                        break;
                }
            }
            List<double[]> boxes = new List<double[]>();
            foreach (int n in Members()) boxes.Add(Member(n).Box);
            model.Box = Union(boxes);
            return true;
        }

        private static void ReadMember(XmlElement el)
        {
            VnsMember m = new VnsMember
            {
                Key = el.GetAttribute("Key"),
                Name = el.GetAttribute("Name"),
                Kind = el.Name == "PipeMember" ? 1 : el.Name == "WireMember" ? 2 : 0
            };
            string[] rgb = el.GetAttribute("Color").Split(',');
            if (rgb.Length == 3)
            {
                uint.TryParse(rgb[0].Trim(), out m.R);
                uint.TryParse(rgb[1].Trim(), out m.G);
                uint.TryParse(rgb[2].Trim(), out m.B);
            }
            foreach (XmlElement p in el.GetElementsByTagName("Property"))
                m.Props.Add(new[] { p.GetAttribute("Name"), p.InnerText });
            foreach (XmlElement h in el.GetElementsByTagName("Interference"))
            {
                VnsHit hit = new VnsHit { TargetKey = h.GetAttribute("TargetKey"), IsNear = h.GetAttribute("IsNear") == "true" };
                int.TryParse(h.GetAttribute("SelfID"), out hit.SelfId);
                int.TryParse(h.GetAttribute("TargetID"), out hit.TargetId);
                double.TryParse(h.GetAttribute("Length"), NumberStyles.Float, CultureInfo.InvariantCulture, out hit.Length);
                hit.Pnt = Point(h) ?? new[] { double.MaxValue, double.MaxValue, double.MaxValue };
                m.Hits.Add(hit);
            }
            List<VnsBoltHole> bolts = new List<VnsBoltHole>();
            foreach (XmlElement b in el.GetElementsByTagName("BoltHole"))
            {
                VnsBoltHole hole = new VnsBoltHole { Front = Point(b, "Front"), Back = Point(b, "Back") };
                double.TryParse(b.GetAttribute("Diameter"), NumberStyles.Float, CultureInfo.InvariantCulture, out hole.Diameter);
                hole.Diameter /= 1000;
                bolts.Add(hole);
            }
            m.Box = PointBox(el);
            foreach (XmlElement mesh in el.GetElementsByTagName("Mesh"))
            {
                int nId;
                m.Triangles += Math.Max(0, mesh.GetElementsByTagName("Point").Count - 2);
                if (int.TryParse(mesh.GetAttribute("ID"), out nId) && PointBox(mesh) != null) m.MeshBoxes[nId] = PointBox(mesh);
            }
            int nMember = VenusStore.Create(Module1.g_nDataParentSpaceId, (int)VenusViewer.VVL_ENTYTYPE.GROUP, (int)VenusViewer.VVL_ENTYTYPE_MJR.GROUP, 0, m.Name);
            VenusStore.Get(nMember).Props["vns-member"] = m;
            // The shapes a pick finds (EnginePick.cs): a geometry entity under the member for each
            // mesh's box, or for the member's box when it has no mesh.
            foreach (double[] box in m.MeshBoxes.Count > 0 ? new List<double[]>(m.MeshBoxes.Values) : new List<double[]> { m.Box })
                if (box != null) VenusStore.Get(VenusStore.Create(nMember, (int)VenusViewer.VVL_ENTYTYPE.GEOM, (int)VenusViewer.VVL_ENTYTYPE_MJR.POLYGON, 0, "Mesh")).Props["vns-shape"] = box;
            if (bolts.Count > 0) VenusStore.Get(VenusStore.Create(nMember, (int)VenusViewer.VVL_ENTYTYPE.GEOM, (int)VenusViewer.VVL_ENTYTYPE_MJR.EDIT, 0, "BoltHole")).Props["vns-bolts"] = bolts;
        }

        /// <summary>The box of the points under an element (interference positions left out).</summary>
        private static double[] PointBox(XmlElement el)
        {
            List<double[]> boxes = new List<double[]>();
            foreach (XmlElement p in el.GetElementsByTagName("*"))
            {
                double[] pnt = p.Name == "Interference" ? null : Point(p);
                if (pnt != null) boxes.Add(new[] { pnt[0], pnt[1], pnt[2], pnt[0], pnt[1], pnt[2] });
            }
            return Union(boxes);
        }

        private static string Text(XmlElement el, string sName)
        {
            XmlElement c = el[sName];
            return c == null ? "" : c.InnerText;
        }

        /// <summary>
        /// The X, Y, Z attributes of an element (after a prefix, e.g. FrontX; the file's millimetres)
        /// in the engine's metres, or null when any is not a number.
        /// </summary>
        private static double[] Point(XmlElement el, string sPrefix = "")
        {
            double[] p = new double[3];
            string[] names = { sPrefix + "X", sPrefix + "Y", sPrefix + "Z" };
            for (int i = 0; i < 3; i++)
            {
                if (!double.TryParse(el.GetAttribute(names[i]), NumberStyles.Float, CultureInfo.InvariantCulture, out p[i])) return null;
                p[i] /= 1000;
            }
            return p;
        }
    }
}
