// Stand-in for the native Venus engine's view handling: what the project's code sets on a viewport
// (projection, view angle, draw mode, smoothing, background image) is kept so that it reads back;
// a fitting view places the eye from the box, the viewing direction of the view mode and the margin;
// the navigation keys walk and turn the eye; the ground point under a pixel is found on the eye's
// ray.
// The engine's world has Y up (the plan is X-Z).
using System;
using VenusEngine;

internal partial class Module1
{
    private static string ViewKey(string sWhat, int nRendId, int nVport)
    {
        return sWhat + "/" + nRendId + "/" + nVport;
    }

    internal static int VI_SetViewProject(int nRendId, int nVport, int nMode)
    {
        VenusStore.Keep(ViewKey("view-project", nRendId, nVport), nMode);
        return 0;
    }

    internal static unsafe int VI_GetViewProject(int nRendId, int nVport, int* pMode)
    {
        object o = VenusStore.Recall(ViewKey("view-project", nRendId, nVport));
        if (o == null) return -1;
        *pMode = (int)o;
        return 0;
    }

    internal static int VI_SetViewAngle(int nRendId, int nVport, double dAngle)
    {
        VenusStore.Keep(ViewKey("view-angle", nRendId, nVport), dAngle);
        return 0;
    }

    internal static unsafe int VI_GetViewAngle(int nRendId, int nVport, double* pAngle)
    {
        object o = VenusStore.Recall(ViewKey("view-angle", nRendId, nVport));
        if (o == null) return -1;
        *pAngle = (double)o;
        return 0;
    }

    /// <summary>The draw mode of a viewport (VVL_DRAWMODE_SURF).</summary>
    internal static int VI_SetDrawMode(int nRendId, int nVport, int nMode)
    {
        VenusStore.Keep(ViewKey("draw-mode", nRendId, nVport), nMode);
        return 0;
    }

    /// <summary>Smooth shading on (1) or off (0) for everything.</summary>
    internal static int VI_SmoothAll()
    {
        VenusStore.Keep("smooth", 1);
        return 0;
    }

    internal static int VI_NosmoothAll()
    {
        VenusStore.Keep("smooth", 0);
        return 0;
    }

    /// <summary>
    /// The engine's colour table: it starts with black (index 0, the view's background at start);
    /// another colour is added the first time it is asked for.
    /// </summary>
    private static System.Collections.Generic.List<int> ColorTable()
    {
        System.Collections.Generic.List<int> clTable = VenusStore.Recall("color-table") as System.Collections.Generic.List<int>;
        if (clTable == null)
        {
            clTable = new System.Collections.Generic.List<int> { 0x000000 };
            VenusStore.Keep("color-table", clTable);
        }
        return clTable;
    }

    /// <summary>The index of an RGB colour in the engine's colour table.</summary>
    internal static unsafe int VB_GetColorIndex(int nCateg, int nOption, uint nR, uint nG, uint nB, int* pIndex)
    {
        System.Collections.Generic.List<int> clTable = ColorTable();
        int nRGB = (int)(((nR & 0xff) << 16) | ((nG & 0xff) << 8) | (nB & 0xff));
        if (!clTable.Contains(nRGB)) clTable.Add(nRGB);
        *pIndex = clTable.IndexOf(nRGB);
        return 0;
    }

    /// <summary>The RGB colour of a colour table index; -1 for an index not in the table.</summary>
    internal static unsafe int VB_GetColorRGB(int nIndex, uint* pR, uint* pG, uint* pB)
    {
        System.Collections.Generic.List<int> clTable = ColorTable();
        if (nIndex < 0 || nIndex >= clTable.Count) return -1;
        *pR = (uint)(clTable[nIndex] >> 16) & 0xff;
        *pG = (uint)(clTable[nIndex] >> 8) & 0xff;
        *pB = (uint)clTable[nIndex] & 0xff;
        return 0;
    }

    /// <summary>The background image (flag, width, height, path) as last set.</summary>
    internal static int VI_SetBackImage(int nRendId, int nFlg, int nWidth, int nHeight, string sPath)
    {
        VenusStore.Keep("back-image/" + nRendId, nFlg == 0 ? null : new object[] { nWidth, nHeight, sPath });
        return 0;
    }

    private static bool GetEyes(int nRendId, int nVport, out DPOINT3 tEye, out DPOINT3 tRef, out DVECT3 tUp)
    {
        double[] v = VenusStore.Recall(EyesKey(nRendId, nVport)) as double[];
        tEye = v == null ? default(DPOINT3) : new DPOINT3 { x = v[0], y = v[1], z = v[2] };
        tRef = v == null ? default(DPOINT3) : new DPOINT3 { x = v[3], y = v[4], z = v[5] };
        tUp = v == null ? default(DVECT3) : new DVECT3 { u = v[6], v = v[7], n = v[8] };
        return v != null;
    }

    private static void KeepEyes(int nRendId, int nVport, DPOINT3 tEye, DPOINT3 tRef, DVECT3 tUp)
    {
        VenusStore.Keep(EyesKey(nRendId, nVport), new[] { tEye.x, tEye.y, tEye.z, tRef.x, tRef.y, tRef.z, tUp.u, tUp.v, tUp.n });
    }

    private static DVECT3 Unit(DVECT3 a)
    {
        double d = Len3(a.u, a.v, a.n);
        return d < Tol ? a : new DVECT3 { u = a.u / d, v = a.v / d, n = a.n / d };
    }

    private static DVECT3 Vec(double u, double v, double n)
    {
        return new DVECT3 { u = u, v = v, n = n };
    }

    private static DPOINT3 Along(DPOINT3 p, DVECT3 d, double s)
    {
        return new DPOINT3 { x = p.x + d.u * s, y = p.y + d.v * s, z = p.z + d.n * s };
    }

    private static DVECT3 Dir(DPOINT3 from, DPOINT3 to)
    {
        return Vec(to.x - from.x, to.y - from.y, to.z - from.z);
    }

    /// <summary>
    /// Fits the viewport to the box: the eye looks at the box's centre from the side the view mode
    /// (VVL_VIEWMODE) names, far enough for the box, grown by the margin, to fill the view angle.
    /// The view-change mode (3) keeps the current direction.
    /// </summary>
    internal static int VI_FitView(int nRendId, int nVport, int nMode, double dMargin, DBOX3 tBox)
    {
        DVECT3 tDir, tUp = Vec(0, 1, 0);
        DPOINT3 tEye, tRef;
        switch (nMode)
        {
            case (int)VenusViewer.VVL_VIEWMODE.SIDE: tDir = Vec(1, 0, 0); break;                        // 側面
            case (int)VenusViewer.VVL_VIEWMODE.FRONT: tDir = Vec(0, 0, 1); break;                       // 正面
            case (int)VenusViewer.VVL_VIEWMODE.TOP: tDir = Vec(0, 1, 0); tUp = Vec(0, 0, -1); break;    // 平面（上から）
            case (int)VenusViewer.VVL_VIEWMODE.SIDER: tDir = Vec(-1, 0, 0); break;                      // 側面（反対側）
            case (int)VenusViewer.VVL_VIEWMODE.BACK: tDir = Vec(0, 0, -1); break;                       // 背面
            case (int)VenusViewer.VVL_VIEWMODE.DIAGONAL: tDir = Unit(Vec(1, 1, 1)); break;              // 斜め
            case (int)VenusViewer.VVL_VIEWMODE.BOTTOM: tDir = Vec(0, -1, 0); tUp = Vec(0, 0, 1); break; // 下から
            case (int)VenusViewer.VVL_VIEWMODE.VIEW:
                if (!GetEyes(nRendId, nVport, out tEye, out tRef, out tUp)) return -1;
                tDir = Unit(Dir(tRef, tEye));
                break;
            default: return -1;
        }
        if (nMode == (int)VenusViewer.VVL_VIEWMODE.DIAGONAL)
        {
            // 斜め視点の上方向：Y 軸を視線に垂直にしたもの
            tUp = Unit(Vec(-tDir.u * tDir.v, 1 - tDir.v * tDir.v, -tDir.n * tDir.v));
        }
        double dAngle = 45;
        object o = VenusStore.Recall(ViewKey("view-angle", nRendId, nVport));
        if (o != null) dAngle = (double)o;
        double dRadius = Len3(tBox.dMaxX - tBox.dMinX, tBox.dMaxY - tBox.dMinY, tBox.dMaxZ - tBox.dMinZ) / 2;
        if (dRadius < Tol) dRadius = 1;
        tRef = new DPOINT3 { x = (tBox.dMinX + tBox.dMaxX) / 2, y = (tBox.dMinY + tBox.dMaxY) / 2, z = (tBox.dMinZ + tBox.dMaxZ) / 2 };
        tEye = Along(tRef, tDir, dRadius * (1 + dMargin) / Math.Sin(Rad(dAngle) / 2));
        KeepEyes(nRendId, nVport, tEye, tRef, tUp);
        return 0;
    }

    /// <summary>
    /// Moves the eye for a navigation key (VVL_KEY: 0 up, 1 down, 2 left, 3 right): up and down walk
    /// the eye and its reference point along the view axis, left and right turn the view about the
    /// up vector through the eye; with Shift, up and down move along the screen's up direction and
    /// left and right along the view axis' normal. dUnit is the step (0: a twentieth of the eye's
    /// distance), dUnitAngle the turn in degrees (0: 5). 1 when the key moves nothing, -1 with no eye.
    /// </summary>
    internal static int VI_MoveEyes_Key(int nRendId, int nVport, int nKey, int nShift, double dUnit, double dUnitAngle)
    {
        DPOINT3 tEye, tRef;
        DVECT3 tUp;
        if (!GetEyes(nRendId, nVport, out tEye, out tRef, out tUp)) return -1;
        DVECT3 tView = Dir(tEye, tRef);
        double dDist = Len3(tView.u, tView.v, tView.n);
        tView = Unit(tView);
        DVECT3 tRight = Unit(Cross(tView, tUp));
        double dStep = dUnit > 0 ? dUnit : dDist / 20;
        double dTurn = dUnitAngle > 0 ? dUnitAngle : 5;
        if (nKey < 0 || nKey > 3) return 1;
        double dSign = (nKey == 0 || nKey == 3) ? 1 : -1;
        if (nShift != 0 || nKey < 2)
        {
            DVECT3 tMove = nShift == 0 ? tView : (nKey < 2 ? Unit(tUp) : tRight);
            tEye = Along(tEye, tMove, dStep * dSign);
            tRef = Along(tRef, tMove, dStep * dSign);
        }
        else
        {
            // 視点を中心に上方向の軸で回る（右キーで右へ）
            DVECT3 tAxis = Unit(tUp);
            double c = Math.Cos(Rad(-dTurn * dSign)), s = Math.Sin(Rad(-dTurn * dSign));
            DVECT3 tCross = Cross(tAxis, tView);
            double dDot = tAxis.u * tView.u + tAxis.v * tView.v + tAxis.n * tView.n;
            DVECT3 tNew = Vec(tView.u * c + tCross.u * s + tAxis.u * dDot * (1 - c),
                              tView.v * c + tCross.v * s + tAxis.v * dDot * (1 - c),
                              tView.n * c + tCross.n * s + tAxis.n * dDot * (1 - c));
            tRef = Along(tEye, tNew, dDist);
        }
        KeepEyes(nRendId, nVport, tEye, tRef, tUp);
        return 0;
    }

    /// <summary>Sets the reference point, the eye keeping its offset from it.</summary>
    internal static int VI_MoveEyes_Ref(int nRendId, int nVport, DPOINT3 tNewRef)
    {
        DPOINT3 tEye, tRef;
        DVECT3 tUp;
        if (!GetEyes(nRendId, nVport, out tEye, out tRef, out tUp)) return -1;
        KeepEyes(nRendId, nVport, Along(tNewRef, Dir(tRef, tEye), 1), tNewRef, tUp);
        return 0;
    }

    /// <summary>
    /// The eye and the unit axes of a view (ahead, right and up on the screen) and the tangent of
    /// half the view angle (perspective, the kept view angle, default 45 degrees). False with no eye.
    /// </summary>
    private static bool ViewAxes(int nRendId, int nVport, out DPOINT3 tEye, out DVECT3 tView, out DVECT3 tRight, out DVECT3 tTop, out double dTan)
    {
        DPOINT3 tRef;
        DVECT3 tUp;
        bool bEyes = GetEyes(nRendId, nVport, out tEye, out tRef, out tUp);
        double dAngle = 45;
        object o = VenusStore.Recall(ViewKey("view-angle", nRendId, nVport));
        if (o != null) dAngle = (double)o;
        tView = Unit(Dir(tEye, tRef));
        tRight = Unit(Cross(tView, tUp));
        tTop = Cross(tRight, tView);
        dTan = Math.Tan(Rad(dAngle) / 2);
        return bEyes;
    }

    /// <summary>The eye's ray through the pixel (nX, nY) of a view nWidth x nHeight; false with no eye.</summary>
    private static bool EyeRay(int nRendId, int nVport, int nX, int nY, int nWidth, int nHeight, out DPOINT3 tEye, out DVECT3 tRay)
    {
        DVECT3 tView, tRight, tTop;
        double dTan;
        tRay = default(DVECT3);
        if (!ViewAxes(nRendId, nVport, out tEye, out tView, out tRight, out tTop, out dTan) || nWidth <= 0 || nHeight <= 0) return false;
        double dX = (2.0 * nX / nWidth - 1) * dTan * nWidth / nHeight;
        double dY = (1 - 2.0 * nY / nHeight) * dTan;
        tRay = Vec(tView.u + tRight.u * dX + tTop.u * dY, tView.v + tRight.v * dX + tTop.v * dY, tView.n + tRight.n * dX + tTop.n * dY);
        return true;
    }

    /// <summary>
    /// The point at height dGroundPos (Y) seen under the pixel (nX, nY) of a view nWidth x nHeight:
    /// the eye's ray through the pixel cut by the plane Y = dGroundPos. -1 with no eye or when the
    /// ray does not meet the plane ahead.
    /// </summary>
    internal static unsafe int VI_GetGroundPos(int nRendId, int nVport, int nX, int nY, int nWidth, int nHeight, double dGroundPos, DPOINT3* pPos)
    {
        DPOINT3 tEye;
        DVECT3 tRay;
        if (!EyeRay(nRendId, nVport, nX, nY, nWidth, nHeight, out tEye, out tRay)) return -1;
        if (Math.Abs(tRay.v) < Tol) return -1;
        double s = (dGroundPos - tEye.y) / tRay.v;
        if (s <= 0) return -1;
        *pPos = Along(tEye, tRay, s);
        return 0;
    }
}
