// Stand-in for the native Venus engine's plan (document) beyond its data files and checked hits:
// what VenusViewer hands the engine for the plan (the main view's eye, the placed models, the copies and
// the logs, i.e. bookmarks, as Bridge_Library keeps them in VenusStore) is written into the
// stand-in's .pln, one tab-separated line each ("#view", "#model", "#copy", "#log"), and made again
// when the plan is read. A plan or data file read anew starts without the last plan's placed
// models, copies and logs, and the main view then looks at all the data as the Viewer's 初期視点
// does. An entity id that a log keeps (a member shown or measured) is written as its place among
// the entities of the data, the placed models and the copies, which a read of the plan makes again
// in the same order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Bridge_Library;
using VenusEngine;

internal partial class Module1
{
    private const int MainView = 4;     // メインビューのビューポート

    /// <summary>The placed models, copies and logs of the last plan are forgotten.</summary>
    internal static void NewPlan()
    {
        foreach (int nSpace in new[] { g_nLocateModelParentSpaceId, g_nCopyModelParentSpaceId, g_nLogParentSpaceId })
        {
            while (VenusStore.FirstChild(nSpace) != -1) VenusStore.Delete(VenusStore.FirstChild(nSpace));
        }
    }

    /// <summary>The main view looks at the box of the data read from the side 初期視点 takes (斜め, margin 0.2).</summary>
    internal static unsafe void FitReadData()
    {
        DBOX3 tBox = default(DBOX3);
        VenusViewer.VVL_ReadData_XML_Bridge.GetData(g_nDataParentSpaceId, null, null, null, &tBox);
        VI_FitView(g_nRendId, MainView, (int)VenusViewer.VVL_VIEWMODE.DIAGONAL, 0.2, tBox);
    }

    /// <summary>The entities a log may name, in the order a read of the plan makes them again.</summary>
    private static List<int> PlanEntities()
    {
        List<int> ids = new List<int>();
        foreach (int nSpace in new[] { g_nDataParentSpaceId, VenusV.VI_RouteLine.vaSpaceId, g_nLocateModelParentSpaceId, g_nCopyModelParentSpaceId }) AddTree(ids, nSpace);
        return ids;
    }

    private static void AddTree(List<int> ids, int nEntyId)
    {
        Entity e = VenusStore.Get(nEntyId);
        if (e == null) return;
        ids.Add(nEntyId);
        foreach (int n in e.Children) AddTree(ids, n);
    }

    /// <summary>The plan's lines for the view, the placed models, the copies and the logs.</summary>
    internal static List<string> PlanLines()
    {
        List<string> lines = new List<string>();
        double[] v = VenusStore.Recall(EyesKey(g_nRendId, MainView)) as double[];
        if (v != null) lines.Add("#view\t" + Nums(v));
        for (int n = VenusStore.FirstChild(g_nLocateModelParentSpaceId); n != -1; n = VenusStore.NextBrother(n))
        {
            PartsObject p = VI_GetPartsObj(n);
            lines.Add("#model\t" + Esc(p.Model) + "\t" + Nums(new[] { p.Width, p.Height, p.Depth }.Concat(Flat(new[] { p.Pos })).Concat(Flat(new[] { p.Scale, p.Rot }))));
        }
        for (int n = VenusStore.FirstChild(g_nCopyModelParentSpaceId); n != -1; n = VenusStore.NextBrother(n))
        {
            CopyRecord r = VenusStore.Recall("copy/" + n) as CopyRecord;
            lines.Add("#copy\t" + Esc(r.FormerKey) + "\t" + Esc(r.FormerName) + "\t" + Nums(Flat(new[] { r.Move })));
        }
        List<int> ids = PlanEntities();
        Dictionary<int, int> places = Enumerable.Range(0, ids.Count).ToDictionary(i => ids[i]);
        for (int n = VenusStore.FirstChild(g_nLogParentSpaceId); n != -1; n = VenusStore.NextBrother(n))
        {
            LogRecord r = Apli_LogData.Record(n);
            if (r != null) lines.Add(LogLine(r, places));
        }
        return lines;
    }

    /// <summary>
    /// Makes again what the plan's lines keep (the data files already read): copies and logs as VenusViewer
    /// makes them (a copy whose source member is not in the data is left out).
    /// </summary>
    internal static unsafe void ReadPlanLines(List<string> lines)
    {
        List<int> ids = null;
        foreach (string line in lines)
        {
            string[] a = line.Split('\t');
            if (a[0] == "#view")
            {
                VenusStore.Keep(EyesKey(g_nRendId, MainView), Nums(a[1]));
            }
            else if (a[0] == "#model")
            {
                double[] d = Nums(a[2]);
                DPOINT3 tPos = Unflat<DPOINT3>(d.Skip(3).Take(3).ToArray())[0];
                int n = VI_CreatePartsObj(VenusStore.Space(ref g_nLocateModelParentSpaceId, "LocateModel"), Unesc(a[1]), d[0], d[1], d[2], tPos);
                DVECT3[] t = Unflat<DVECT3>(d.Skip(6).ToArray());
                VI_GetPartsObj(n).Scale = t[0];
                VI_GetPartsObj(n).Rot = t[1];
            }
            else if (a[0] == "#copy")
            {
                int n;
                using (VenusViewer.VVL_AnsiString vKey = new VenusViewer.VVL_AnsiString { sString = Unesc(a[1]) })
                using (VenusViewer.VVL_AnsiString vName = new VenusViewer.VVL_AnsiString { sString = Unesc(a[2]) })
                {
                    if (Apli_CopyModel.Create(Vns.FindByKey(vKey.sString), vKey, vName, &n) == 0) Apli_CopyModel.Record(n).Move = Unflat<DPOINT3>(Nums(a[3]))[0];
                }
            }
            else if (a[0] == "#log")
            {
                if (ids == null) ids = PlanEntities();
                LogRecord r = ReadLog(a.Skip(1).ToDictionary(f => f.Substring(0, f.IndexOf('=')), f => f.Substring(f.IndexOf('=') + 1)), ids);
                int n;
                using (VenusViewer.VVL_AnsiString vName = new VenusViewer.VVL_AnsiString { sString = r.Name })
                {
                    Apli_LogData.CreateLogGroup(r.Type, vName, -1, &n);
                }
                VenusStore.Keep(Apli_LogData.RecordKey(n), r);
            }
        }
    }

    /// <summary>A log as "name=value" fields (those it keeps); the entity ids as places in the plan.</summary>
    private static string LogLine(LogRecord r, Dictionary<int, int> places)
    {
        List<string> a = new List<string> { "#log", "Name=" + Esc(r.Name), "Type=" + r.Type, "Inversion=" + r.Inversion, "PosShow=" + r.PosShow };
        if (r.Memo != null) a.Add("Memo=" + Esc(r.Memo));
        if (r.Edit != null) a.Add("Edit=" + Rows(r.Edit, places));
        if (r.LocateEdit != null) a.Add("LocateEdit=" + Rows(r.LocateEdit, places));
        int nPlace;
        Dictionary<string, IEnumerable<double>> nums = new Dictionary<string, IEnumerable<double>>
        {
            { "ViewPoint", r.ViewPoint }, { "MeasureInt", r.MeasureInt?.Select(i => (double)i) },
            { "MeasurePicks", r.MeasurePicks?.Select(i => (double)(places.TryGetValue(i, out nPlace) ? nPlace : -1)) },
            { "MeasurePnts", Flat(r.MeasurePnts) }, { "MeasureLines", Flat(r.MeasureLines) }, { "MeasureVecs", Flat(r.MeasureVecs) },
            { "MeasureDiss", r.MeasureDiss }, { "MeasureReal", r.MeasureReal }, { "Pos", Flat(r.Pos) }, { "BoxClip", Flat(r.BoxClip) }
        };
        foreach (KeyValuePair<string, IEnumerable<double>> p in nums)
        {
            if (p.Value != null) a.Add(p.Key + "=" + Nums(p.Value));
        }
        return string.Join("\t", a);
    }

    private static LogRecord ReadLog(Dictionary<string, string> f, List<int> ids)
    {
        LogRecord r = new LogRecord { Name = Unesc(f["Name"]), Type = int.Parse(f["Type"]), Inversion = int.Parse(f["Inversion"]), PosShow = int.Parse(f["PosShow"]) };
        string s;
        if (f.TryGetValue("Memo", out s)) r.Memo = Unesc(s);
        if (f.TryGetValue("Edit", out s)) r.Edit = Rows(s, ids);
        if (f.TryGetValue("LocateEdit", out s)) r.LocateEdit = Rows(s, ids);
        Func<string, double[]> get = k => f.TryGetValue(k, out s) ? Nums(s) : null;
        r.ViewPoint = get("ViewPoint");
        r.MeasureInt = get("MeasureInt")?.Select(d => (int)d).ToArray();
        r.MeasurePicks = get("MeasurePicks")?.Select(d => Place(ids, d)).ToArray();
        r.MeasurePnts = Unflat<DPOINT3>(get("MeasurePnts"));
        r.MeasureLines = Unflat<DLINE3>(get("MeasureLines"));
        r.MeasureVecs = Unflat<DVECT3>(get("MeasureVecs"));
        r.MeasureDiss = get("MeasureDiss");
        r.MeasureReal = get("MeasureReal");
        r.Pos = Unflat<DPOINT3>(get("Pos"));
        r.BoxClip = Unflat<DPOINT3>(get("BoxClip"));
        return r;
    }

    /// <summary>
    /// Show states (rows: the entity ids, then what is kept of each) as "row;row", the ids as their
    /// places in the plan; entities outside the plan are left out.
    /// </summary>
    private static string Rows(int[][] a, Dictionary<int, int> places)
    {
        int[] cols = Enumerable.Range(0, a[0].Length).Where(i => places.ContainsKey(a[0][i])).ToArray();
        return string.Join(";", a.Select((row, r) => Nums(cols.Select(i => (double)(r == 0 ? places[row[i]] : row[i])))));
    }

    private static int[][] Rows(string s, List<int> ids)
    {
        return s.Split(';').Select((row, r) => Nums(row).Select(d => r == 0 ? Place(ids, d) : (int)d).ToArray()).ToArray();
    }

    /// <summary>The entity at a place in the plan (-1: none).</summary>
    private static int Place(List<int> ids, double d)
    {
        return d >= 0 && d < ids.Count ? ids[(int)d] : -1;
    }

    private static string Nums(IEnumerable<double> a)
    {
        return string.Join(",", a.Select(d => d.ToString("R", CultureInfo.InvariantCulture)));
    }

    private static double[] Nums(string s)
    {
        return s.Length == 0 ? new double[0] : s.Split(',').Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray();
    }

    /// <summary>The doubles of structures made of doubles (null for null).</summary>
    private static unsafe double[] Flat<T>(T[] a) where T : unmanaged
    {
        if (a == null) return null;
        double[] d = new double[a.Length * sizeof(T) / sizeof(double)];
        fixed (T* p = a) for (int i = 0; i < d.Length; i++) d[i] = ((double*)p)[i];
        return d;
    }

    private static unsafe T[] Unflat<T>(double[] d) where T : unmanaged
    {
        if (d == null) return null;
        T[] a = new T[d.Length * sizeof(double) / sizeof(T)];
        fixed (T* p = a) for (int i = 0; i < d.Length; i++) ((double*)p)[i] = d[i];
        return a;
    }

    private static string Esc(string s)
    {
        return Uri.EscapeDataString(s ?? "");
    }

    private static string Unesc(string s)
    {
        return Uri.UnescapeDataString(s);
    }
}
