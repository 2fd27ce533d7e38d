// Stand-in for the native Venus engine's pick: what is seen under a pixel of a view is found from
// the shapes the engine keeps: the box of each member's mesh (VnsData.cs) and of each placed model
// (EngineParts.cs). The eye's ray through the pixel (EngineView.cs) is cut with each shown box; the
// nearest box that the ray enters ahead of the eye gives the entity, the point and the face hit.
// The projection of a point to its pixel is the inverse of that ray. Nothing is drawn.
using System;
using System.Collections.Generic;
using VenusEngine;

namespace VenusEngine
{
    /// <summary>What a pick found: the entity, the point hit, the box and the face of it that was hit.</summary>
    internal sealed class PickHit
    {
        internal int Id;
        internal DPOINT3 Pos;
        internal double[] Box;          // min x, y, z, max x, y, z
        internal int Axis;              // the face's normal lies along this axis (0 x, 1 y, 2 z) ...
        internal int Side;              // ... and points this way (-1, 1)

        /// <summary>The unit normal of the face hit.</summary>
        internal DVECT3 Normal
        {
            get { return new DVECT3 { u = Axis == 0 ? Side : 0, v = Axis == 1 ? Side : 0, n = Axis == 2 ? Side : 0 }; }
        }

        /// <summary>Three corners of the face hit (its other two axes at min-min, max-min, max-max).</summary>
        internal DPOINT3[] Face()
        {
            int j = (Axis + 1) % 3, k = (Axis + 2) % 3;
            double[][] a = new double[3][];
            for (int i = 0; i < 3; i++)
            {
                a[i] = new double[3];
                a[i][Axis] = Side > 0 ? Box[Axis + 3] : Box[Axis];
                a[i][j] = i == 0 ? Box[j] : Box[j + 3];
                a[i][k] = i == 2 ? Box[k + 3] : Box[k];
            }
            return new[] { Point(a[0]), Point(a[1]), Point(a[2]) };
        }

        internal static DPOINT3 Point(double[] a)
        {
            return new DPOINT3 { x = a[0], y = a[1], z = a[2] };
        }
    }
}

internal partial class Module1
{
    /// <summary>
    /// What is seen under the pixel (nX, nY) of a view nWidth x nHeight: the nearest shown box that
    /// the eye's ray enters ahead of the eye. Null with no eye or when the ray meets no box.
    /// </summary>
    internal static PickHit VI_PickPixel(int nRendId, int nVport, int nX, int nY, int nWidth, int nHeight)
    {
        DPOINT3 tEye;
        DVECT3 tRay;
        if (!EyeRay(nRendId, nVport, nX, nY, nWidth, nHeight, out tEye, out tRay)) return null;
        double[] o = { tEye.x, tEye.y, tEye.z }, d = { tRay.u, tRay.v, tRay.n };
        PickHit clHit = null;
        double sNear = double.MaxValue;
        foreach (KeyValuePair<int, double[]> kv in PickBoxes())
        {
            // 箱の 3 組の面の間に入る・出る位置（視線の長さの倍率）：最後に入る面が当たった面
            double sIn = double.MinValue, sOut = double.MaxValue;
            int nAxis = -1;
            for (int i = 0; i < 3 && sIn <= sOut; i++)
            {
                double[] b = kv.Value;
                if (Math.Abs(d[i]) < 1e-12)
                {
                    if (o[i] < b[i] || o[i] > b[i + 3]) sOut = double.MinValue;
                    continue;
                }
                double s1 = (b[i] - o[i]) / d[i], s2 = (b[i + 3] - o[i]) / d[i];
                if (Math.Min(s1, s2) > sIn)
                {
                    sIn = Math.Min(s1, s2);
                    nAxis = i;
                }
                sOut = Math.Min(sOut, Math.Max(s1, s2));
            }
            if (nAxis < 0 || sIn > sOut || sIn <= 0 || sIn >= sNear) continue;
            sNear = sIn;
            clHit = new PickHit { Id = kv.Key, Pos = Along(tEye, tRay, sIn), Box = kv.Value, Axis = nAxis, Side = d[nAxis] > 0 ? -1 : 1 };
        }
        return clHit;
    }

    /// <summary>The shown boxes a pick sees, by entity: each member's meshes and each placed model.</summary>
    private static List<KeyValuePair<int, double[]>> PickBoxes()
    {
        List<KeyValuePair<int, double[]>> a = new List<KeyValuePair<int, double[]>>();
        foreach (int n in Vns.Members())
        {
            foreach (int c in VenusStore.Get(n).Children)
            {
                object box;
                if (Shown(c) && VenusStore.Get(c).Props.TryGetValue("vns-shape", out box)) a.Add(new KeyValuePair<int, double[]>(c, (double[])box));
            }
        }
        Entity clSpace = VenusStore.Get(g_nLocateModelParentSpaceId);
        foreach (int c in clSpace == null ? new List<int>() : clSpace.Children)
        {
            double[] b = VI_GetPartsObjBox(c);
            if (b != null && Shown(c)) a.Add(new KeyValuePair<int, double[]>(c, b));
        }
        return a;
    }

    /// <summary>An entity shown, and under a shown parent.</summary>
    private static bool Shown(int nEntyId)
    {
        Entity e = VenusStore.Get(nEntyId), p = e == null ? null : VenusStore.Get(e.Parent);
        return e != null && e.Show && (p == null || p.Show);
    }

    /// <summary>
    /// The pixel (with its fraction) of a view nWidth x nHeight at which a point is seen: the inverse
    /// of the eye's ray. False with no eye or for a point not ahead of the eye.
    /// </summary>
    internal static bool VI_GetPixelOfPos(int nRendId, int nVport, DPOINT3 tPos, int nWidth, int nHeight, out double dX, out double dY)
    {
        DPOINT3 tEye;
        DVECT3 tView, tRight, tTop;
        double dTan;
        dX = dY = 0;
        if (!ViewAxes(nRendId, nVport, out tEye, out tView, out tRight, out tTop, out dTan) || nWidth <= 0 || nHeight <= 0) return false;
        DVECT3 d = Dir(tEye, tPos);
        double dDepth = d.u * tView.u + d.v * tView.v + d.n * tView.n;
        if (dDepth <= 0) return false;
        dX = ((d.u * tRight.u + d.v * tRight.v + d.n * tRight.n) / dDepth / dTan * nHeight / nWidth + 1) * nWidth / 2;
        dY = (1 - (d.u * tTop.u + d.v * tTop.v + d.n * tTop.n) / dDepth / dTan) * nHeight / 2;
        return true;
    }
}
