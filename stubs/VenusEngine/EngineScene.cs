// Stand-in for the native Venus engine's scene interface (VI_*) where it keeps or answers from what
// the project's code handed it: the entity tree, groups by name, layers, show flags, inspection
// texts, direct attributes, plan-view lights, viewpoints, the visible area, clipping planes and the
// plan's saved state. Records live in VenusEngine.VenusStore. The security key is refused.
using VenusEngine;

internal partial class Module1
{
    // ---- entity tree ----

    /// <summary>The model space (the root of what is drawn); made when first asked for.</summary>
    internal static int ModelSpace()
    {
        if (VenusStore.Get(g_nModelSpaceId) == null)
        {
            g_nModelSpaceId = VenusStore.Create(-1, (int)VenusViewer.VVL_ENTYTYPE.GROUP, (int)VenusViewer.VVL_ENTYTYPE_MJR.GROUP, 0, "Model");
        }
        return g_nModelSpaceId;
    }

    private static int g_nModelSpaceId = -1;

    internal static unsafe int VI_GetFirstChild(int nEntyId, int* pChild)
    {
        if (VenusStore.Get(nEntyId) == null)
        {
            return -1;
        }
        *pChild = VenusStore.FirstChild(nEntyId);
        return 0;
    }

    internal static unsafe int VI_GetNextBrother(int nEntyId, int* pBrother)
    {
        if (VenusStore.Get(nEntyId) == null)
        {
            return -1;
        }
        *pBrother = VenusStore.NextBrother(nEntyId);
        return 0;
    }

    internal static unsafe int VI_GetParent(int nEntyId, int* pParent)
    {
        Entity e = VenusStore.Get(nEntyId);
        if (e == null)
        {
            return -1;
        }
        *pParent = e.Parent;
        return 0;
    }

    /// <summary>The group (entity type 3) of that name.</summary>
    internal static unsafe int VI_GetGrpByName(sbyte* pName, int* pGrpId)
    {
        string name = AnsiText(pName);
        foreach (Entity e in VenusStore.All)
        {
            if (e.Type == (int)VenusViewer.VVL_ENTYTYPE.GROUP && e.Name == name)
            {
                *pGrpId = e.Id;
                return 0;
            }
        }
        *pGrpId = -1;
        return -1;
    }

    internal static int VI_ShowAll()
    {
        foreach (Entity e in VenusStore.All)
        {
            e.Show = true;
        }
        return 0;
    }

    internal static int VI_NoshowAll()
    {
        foreach (Entity e in VenusStore.All)
        {
            e.Show = false;
        }
        return 0;
    }

    // ---- layers ----

    /// <summary>Names a layer category.</summary>
    internal static unsafe int VI_AddLayCateg(int nCateg, sbyte* pName)
    {
        VenusStore.Keep("layer-category/" + nCateg, AnsiText(pName));
        return 0;
    }

    internal static unsafe int VI_Init_LAYER(VI_LAYER* pLayer)
    {
        *pLayer = default(VI_LAYER);
        return 0;
    }

    internal static unsafe int VI_Init_LAYER_COND(VG_LAYER_COND* pCond)
    {
        *pCond = default(VG_LAYER_COND);
        return 0;
    }

    /// <summary>The layers of an entity, as last set (VVL_Layer.SetLayer).</summary>
    internal static unsafe int VI_InqLayer(int nEntyId, VI_LAYER* pLayer)
    {
        return VenusStore.RecallBytes("layer/" + nEntyId, pLayer, sizeof(VI_LAYER)) ? 0 : -1;
    }

    internal static int VI_SetPickON(int nCateg, int nNo)
    {
        VenusStore.Keep("pick/" + nCateg + "/" + nNo, 1);
        return 0;
    }

    internal static int VI_SetPickOFF(int nCateg, int nNo)
    {
        VenusStore.Keep("pick/" + nCateg + "/" + nNo, 0);
        return 0;
    }

    // ---- texts and attributes ----

    /// <summary>Inspection text nNo of an entity.</summary>
    internal static unsafe int VI_Inspect_GetData(int nEntyId, int nNo, AnsiString* pData)
    {
        string text = VenusStore.Recall("inspect/" + nEntyId + "/" + nNo) as string;
        if (text == null)
        {
            return -1;
        }
        SetAnsiText(pData, text);
        return 0;
    }

    /// <summary>The first change of an entity's direct attribute also keeps it as the saved one.</summary>
    internal static unsafe int VI_ModDirectAttr(int nEntyId, VI_DIRECT_ATTR* pDAttr)
    {
        if (VenusStore.Recall("direct-attr-saved/" + nEntyId) == null)
        {
            VenusStore.KeepBytes("direct-attr-saved/" + nEntyId, pDAttr, sizeof(VI_DIRECT_ATTR));
        }
        VenusStore.KeepBytes("direct-attr/" + nEntyId, pDAttr, sizeof(VI_DIRECT_ATTR));
        return 0;
    }

    internal static unsafe int VI_GetDirectAttr(int nEntyId, VI_DIRECT_ATTR* pDAttr)
    {
        return VenusStore.RecallBytes("direct-attr/" + nEntyId, pDAttr, sizeof(VI_DIRECT_ATTR)) ? 0 : -1;
    }

    internal static unsafe int VI_GetSaveDirectAttr(int nEntyId, VI_DIRECT_ATTR* pDAttr)
    {
        return VenusStore.RecallBytes("direct-attr-saved/" + nEntyId, pDAttr, sizeof(VI_DIRECT_ATTR)) ? 0 : -1;
    }

    /// <summary>Back to the saved direct attribute.</summary>
    internal static int VI_ResetDirectAttr(int nEntyId, sbyte cFlag)
    {
        object saved = VenusStore.Recall("direct-attr-saved/" + nEntyId);
        VenusStore.Keep("direct-attr/" + nEntyId, saved);
        return 0;
    }

    // ---- plan-view lights ----

    internal static unsafe int VI_GetGlbLgt_PV(int nLgtNo, VD_LIGHT_NOTE_V2* pLight)
    {
        return VenusStore.RecallBytes("plan-light/" + nLgtNo, pLight, sizeof(VD_LIGHT_NOTE_V2)) ? 0 : -1;
    }

    internal static int VI_UndefGlbLgt_PV(int nLgtNo)
    {
        if (VenusStore.Recall("plan-light/" + nLgtNo) == null)
        {
            return -1;
        }
        VenusStore.Keep("plan-light/" + nLgtNo, null);
        return 0;
    }

    // ---- viewpoints and view volume ----

    /// <summary>The key under which a viewport's eye, reference point and up vector are kept.</summary>
    internal static string EyesKey(int nRendId, int nVport)
    {
        return "eyes/" + nRendId + "/" + nVport;
    }

    internal static unsafe int VI_Get3DVwCurEyes(int nRendId, int nVport, DPOINT3* pEye, DPOINT3* pRef, DVECT3* pUp)
    {
        double[] v = VenusStore.Recall(EyesKey(nRendId, nVport)) as double[];
        if (v == null)
        {
            return -1;
        }
        if (pEye != null) *pEye = new DPOINT3 { x = v[0], y = v[1], z = v[2] };
        if (pRef != null) *pRef = new DPOINT3 { x = v[3], y = v[4], z = v[5] };
        if (pUp != null) *pUp = new DVECT3 { u = v[6], v = v[7], n = v[8] };
        return 0;
    }

    internal static int VI_SetVisibleAreaOfView(double dNear, double dFar, double dAngle)
    {
        VenusStore.Keep("visible-area", new[] { dNear, dFar, dAngle });
        return 0;
    }

    internal static unsafe int VI_GetVisibleAreaOfView(double* pNear, double* pFar, double* pAngle)
    {
        double[] v = VenusStore.Recall("visible-area") as double[];
        if (v == null)
        {
            return -1;
        }
        *pNear = v[0];
        *pFar = v[1];
        *pAngle = v[2];
        return 0;
    }

    /// <summary>Clipping plane nNo of a viewport (a, b, c, d) as VVL_Clipping.Set keeps it.</summary>
    internal static unsafe int VI_GetClipping(int nRendId, int nVport, int nNo, double* pPlane)
    {
        double[] v = VenusStore.Recall("clip-plane/" + nRendId + "/" + nVport + "/" + nNo) as double[];
        if (v == null)
        {
            return -1;
        }
        for (int i = 0; i < 4; i++)
        {
            pPlane[i] = v[i];
        }
        return 0;
    }

    /// <summary>nNo -1 with mode 0 switches the viewport's clipping off: its planes are forgotten.</summary>
    internal static int VI_SetClippingMode(int nRendId, int nVport, int nNo, int nMode)
    {
        VenusStore.Keep("clip-mode/" + nRendId + "/" + nVport + "/" + nNo, nMode);
        if (nNo == -1 && nMode == 0)
        {
            for (int i = 0; i < 6; i++)
            {
                VenusStore.Keep("clip-plane/" + nRendId + "/" + nVport + "/" + i, null);
            }
        }
        return 0;
    }

    // ---- plan (document) state ----

    /// <summary>1 while the plan has changes not yet saved, else 0.</summary>
    internal static int VI_InqPlanSave()
    {
        return VenusStore.Recall<int>("plan-edited", 0);
    }

    internal static int VI_PlanEdit()
    {
        VenusStore.Keep("plan-edited", 1);
        return 0;
    }

    internal static int VI_PlanSaveLast()
    {
        VenusStore.Keep("plan-edited", 0);
        return 0;
    }

    /// <summary>The data files (.vns, .dxf) of the current plan, in the order they were read.</summary>
    internal static System.Collections.Generic.List<string> PlanDataFiles()
    {
        System.Collections.Generic.List<string> files = VenusStore.Recall("plan-data-files") as System.Collections.Generic.List<string>;
        if (files == null)
        {
            files = new System.Collections.Generic.List<string>();
            VenusStore.Keep("plan-data-files", files);
        }
        return files;
    }

    /// <summary>
    /// Reads a file into the plan (nMode as VVL_FILEOPEN: 1 new data, 2 added data, 3 a plan whose
    /// .pln beside the path names its data files). The stand-in keeps the data files it was handed
    /// and reads the members of the .vns among them (VnsData.cs); the main view then looks at them,
    /// and a plan brings back its view, placed models, copies and logs (EnginePlan.cs). -1 when the
    /// file (or the plan's .pln) is missing.
    /// </summary>
    internal static unsafe int VI_ReadFile(int nMode, sbyte* pPath)
    {
        string path = AnsiText(pPath);
        if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
        {
            return -1;
        }
        System.Collections.Generic.List<string> files = PlanDataFiles();
        System.Collections.Generic.List<string> checks = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<string> plan = new System.Collections.Generic.List<string>();
        if (nMode == (int)VenusViewer.VVL_FILEOPEN.NEWPLAN)
        {
            string pln = System.IO.Path.ChangeExtension(path, ".pln");
            if (!System.IO.File.Exists(pln))
            {
                return -1;
            }
            files.Clear();
            foreach (string line in System.IO.File.ReadAllLines(pln, System.Text.Encoding.UTF8))
            {
                if (line.StartsWith(Vns.CheckedHitLine))
                {
                    checks.Add(line);
                }
                else if (line.StartsWith("#"))
                {
                    plan.Add(line);
                }
                else if (line.Length > 0)
                {
                    files.Add(line);
                }
            }
        }
        else
        {
            if (nMode != (int)VenusViewer.VVL_FILEOPEN.ADDDATA)
            {
                files.Clear();
            }
            files.Add(System.IO.Path.GetFullPath(path));
        }
        if (nMode != (int)VenusViewer.VVL_FILEOPEN.ADDDATA)
        {
            Vns.Clear();
            NewPlan();
        }
        for (int i = nMode == (int)VenusViewer.VVL_FILEOPEN.ADDDATA ? files.Count - 1 : 0; i < files.Count; i++)
        {
            if (files[i].EndsWith(".vns", System.StringComparison.OrdinalIgnoreCase))
            {
                Vns.Read(files[i]);
            }
        }
        Vns.SetCheckedHits(checks);
        FitReadData();
        ReadPlanLines(plan);
        VenusStore.Keep("plan-edited", 0);
        return 0;
    }

    /// <summary>
    /// Saves the plan beside pPath: the header (.vdh) and the plan (.pln, its data files one a line,
    /// then the checked interference records, the view, placed models, copies and logs).
    /// </summary>
    internal static unsafe int VI_SavePlan(sbyte* pPath)
    {
        string path = AnsiText(pPath);
        try
        {
            System.IO.File.WriteAllText(System.IO.Path.ChangeExtension(path, ".vdh"), "VenusPlan 1\n", System.Text.Encoding.UTF8);
            System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>(PlanDataFiles());
            lines.AddRange(Vns.CheckedHits());
            lines.AddRange(PlanLines());
            System.IO.File.WriteAllLines(System.IO.Path.ChangeExtension(path, ".pln"), lines.ToArray(), System.Text.Encoding.UTF8);
        }
        catch (System.Exception)
        {
            return -1;
        }
        VenusStore.Keep("plan-edited", 0);
        return 0;
    }

    /// <summary>
    /// The engine's licence key (for VVL_Initialize.SetSecurityKey). No key exists for the
    /// stand-in and none is made: every key is refused.
    /// </summary>
    internal static unsafe int VI_SetSecurityKey(sbyte* pKey)
    {
        return -1;
    }

    /// <summary>Ends the engine: everything it kept is forgotten.</summary>
    internal static int VI_Term()
    {
        VenusStore.Clear();
        return 0;
    }
}
