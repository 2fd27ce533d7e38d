// Stand-in for the native Venus engine's geometry library (VM_*): the plain functions whose meaning
// is clear from their names and VenusViewer's callers (distance, dot and cross products, normalising,
// angles, comparisons, rotations, line/plane intersections, UCS/WCS transforms) compute the real
// result and return 0, or -1 for degenerate input. The remaining VM_* functions (loops,
// triangulation, clipping ...) are in Engine.cs and return -1.
using System;

internal partial class Module1
{
    private const double Tol = 1e-6;
    private const double LooseTol = 1e-3;

    private static double Len3(double u, double v, double n) { return Math.Sqrt(u * u + v * v + n * n); }
    private static double Rad(double deg) { return deg * Math.PI / 180.0; }

    private static DVECT3 Cross(DVECT3 a, DVECT3 b)
    {
        return new DVECT3 { u = a.v * b.n - a.n * b.v, v = a.n * b.u - a.u * b.n, n = a.u * b.v - a.v * b.u };
    }

    private static bool Unit(DVECT3 a, out DVECT3 r)
    {
        double l = Len3(a.u, a.v, a.n);
        r = l < 1e-12 ? a : new DVECT3 { u = a.u / l, v = a.v / l, n = a.n / l };
        return l >= 1e-12;
    }

    internal static double VM_Sqrt(double d) { return Math.Sqrt(d); }
    internal static double VM_Pow(double x, double y) { return Math.Pow(x, y); }

    internal static unsafe int VM_GetDistance(DPOINT2 a, DPOINT2 b, double* pDist)
    {
        *pDist = Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        return 0;
    }

    internal static unsafe int VM_GetDistance3D(DPOINT3 a, DPOINT3 b, double* pDist)
    {
        *pDist = Len3(a.x - b.x, a.y - b.y, a.z - b.z);
        return 0;
    }

    internal static unsafe int VM_CalcScaleVec2(DVECT2 a, double* pScale) { *pScale = Math.Sqrt(a.u * a.u + a.v * a.v); return 0; }
    internal static unsafe int VM_CalcScaleVec3(DVECT3 a, double* pScale) { *pScale = Len3(a.u, a.v, a.n); return 0; }
    internal static unsafe int VM_DotProd2Vec2(DVECT2 a, DVECT2 b, double* p) { *p = a.u * b.u + a.v * b.v; return 0; }
    internal static unsafe int VM_DotProd2Vec3(DVECT3 a, DVECT3 b, double* p) { *p = a.u * b.u + a.v * b.v + a.n * b.n; return 0; }

    internal static unsafe int VM_NormUnitVec2(DVECT2 a, DVECT2* pOut)
    {
        double l = Math.Sqrt(a.u * a.u + a.v * a.v);
        if (l < 1e-12)
        {
            return -1;
        }
        pOut->u = a.u / l;
        pOut->v = a.v / l;
        return 0;
    }

    internal static unsafe int VM_NormUnitVec3(DVECT3 a, DVECT3* pOut)
    {
        DVECT3 r;
        if (!Unit(a, out r))
        {
            return -1;
        }
        *pOut = r;
        return 0;
    }

    /// <summary>The cross product a × b.</summary>
    internal static unsafe int VM_Perpend2Vec3(DVECT3 a, DVECT3 b, DVECT3* pOut)
    {
        *pOut = Cross(a, b);
        return 0;
    }

    /// <summary>The unit vector perpendicular to both; -1 when they are parallel.</summary>
    internal static unsafe int VM_GetPerpendVecOf2Vec3(DVECT3* a, DVECT3* b, DVECT3* pOut)
    {
        DVECT3 r;
        if (!Unit(Cross(*a, *b), out r))
        {
            return -1;
        }
        *pOut = r;
        return 0;
    }

    /// <summary>1 when parallel (either way), 0 when not.</summary>
    internal static int VM_ParaChk2Vec3(DVECT3 a, DVECT3 b)
    {
        DVECT3 c = Cross(a, b);
        double l = Len3(a.u, a.v, a.n) * Len3(b.u, b.v, b.n);
        return Len3(c.u, c.v, c.n) <= Tol * Math.Max(l, 1e-12) ? 1 : 0;
    }

    internal static int VM_ParaChk2Vec2(DVECT2 a, DVECT2 b)
    {
        return VM_ParaChk2Vec3(new DVECT3 { u = a.u, v = a.v }, new DVECT3 { u = b.u, v = b.v });
    }

    /// <summary>*pDir: 1 same direction, -1 opposite, 0 otherwise.</summary>
    internal static unsafe int VM_ChkDir2Vec3(DVECT3 a, DVECT3 b, int* pDir)
    {
        double dot = a.u * b.u + a.v * b.v + a.n * b.n;
        *pDir = VM_ParaChk2Vec3(a, b) == 0 ? 0 : (dot > 0 ? 1 : -1);
        return 0;
    }

    internal static unsafe int VM_ChkDir2Vec2(DVECT2 a, DVECT2 b, int* pDir)
    {
        return VM_ChkDir2Vec3(new DVECT3 { u = a.u, v = a.v }, new DVECT3 { u = b.u, v = b.v }, pDir);
    }

    /// <summary>The angle between two vectors, in degrees when bDeg is 1, else radians.</summary>
    internal static unsafe int VM_GetAngl2Vec3(DVECT3 a, DVECT3 b, int bDeg, double* pAngle)
    {
        double l = Len3(a.u, a.v, a.n) * Len3(b.u, b.v, b.n);
        if (l < 1e-12)
        {
            return -1;
        }
        double c = Math.Max(-1.0, Math.Min(1.0, (a.u * b.u + a.v * b.v + a.n * b.n) / l));
        double r = Math.Acos(c);
        *pAngle = bDeg == 1 ? r * 180.0 / Math.PI : r;
        return 0;
    }

    internal static unsafe int VM_GetAngl2Vec2(DVECT2 a, DVECT2 b, int bDeg, double* pAngle)
    {
        return VM_GetAngl2Vec3(new DVECT3 { u = a.u, v = a.v }, new DVECT3 { u = b.u, v = b.v }, bDeg, pAngle);
    }

    /// <summary>The direction angle (degrees, 0..360) from a to b.</summary>
    internal static unsafe int VM_GetAngle2Point(DPOINT2 a, DPOINT2 b, double* pAngle)
    {
        double r = Math.Atan2(b.y - a.y, b.x - a.x) * 180.0 / Math.PI;
        *pAngle = r < 0 ? r + 360.0 : r;
        return 0;
    }

    /// <summary>The angle at b between b→a and b→c, in degrees.</summary>
    internal static unsafe int VM_GetAngle3Point(DPOINT2 a, DPOINT2 b, DPOINT2 c, double* pAngle)
    {
        return VM_GetAngl2Vec2(new DVECT2 { u = a.x - b.x, v = a.y - b.y }, new DVECT2 { u = c.x - b.x, v = c.y - b.y }, 1, pAngle);
    }

    internal static unsafe int VM_GetAngle3Point2D(DPOINT2 a, DPOINT2 b, DPOINT2 c, double* pAngle)
    {
        return VM_GetAngle3Point(a, b, c, pAngle);
    }

    internal static unsafe int VM_GetAngleLine2D(DLINE2 a, DLINE2 b, double* pAngle)
    {
        return VM_GetAngl2Vec2(new DVECT2 { u = a.x2 - a.x1, v = a.y2 - a.y1 }, new DVECT2 { u = b.x2 - b.x1, v = b.y2 - b.y1 }, 1, pAngle);
    }

    private static bool Near(double a, double b, double tol) { return Math.Abs(a - b) <= tol; }

    private static unsafe int Compare3(double ax, double ay, double az, double bx, double by, double bz, double tol, int* pResult)
    {
        *pResult = Near(ax, bx, tol) && Near(ay, by, tol) && Near(az, bz, tol) ? 1 : 0;
        return 0;
    }

    /// <summary>*pResult 1 when equal within tolerance, else 0.</summary>
    internal static unsafe int VM_ComparePnt3(DPOINT3 a, DPOINT3 b, int* r) { return Compare3(a.x, a.y, a.z, b.x, b.y, b.z, Tol, r); }
    internal static unsafe int VM_ComparePnt3_Loose(DPOINT3 a, DPOINT3 b, int* r) { return Compare3(a.x, a.y, a.z, b.x, b.y, b.z, LooseTol, r); }
    internal static unsafe int VM_CompareVec3(DVECT3 a, DVECT3 b, int* r) { return Compare3(a.u, a.v, a.n, b.u, b.v, b.n, Tol, r); }
    internal static unsafe int VM_CompareVec3_Loose(DVECT3 a, DVECT3 b, int* r) { return Compare3(a.u, a.v, a.n, b.u, b.v, b.n, LooseTol, r); }
    internal static unsafe int VM_PntOnPnt3(DPOINT3 a, DPOINT3 b, int* r) { return Compare3(a.x, a.y, a.z, b.x, b.y, b.z, Tol, r); }

    /// <summary>1 when equal within tolerance, else 0.</summary>
    internal static int VM_ComparePoint(DPOINT2 a, DPOINT2 b) { return Near(a.x, b.x, Tol) && Near(a.y, b.y, Tol) ? 1 : 0; }
    internal static int VM_ComparePoint3D(DPOINT3 a, DPOINT3 b) { return Near(a.x, b.x, Tol) && Near(a.y, b.y, Tol) && Near(a.z, b.z, Tol) ? 1 : 0; }

    /// <summary>1 when the two lines join the same two points (either way round), else 0.</summary>
    internal static int VM_CompareLine(DLINE2 a, DLINE2 b)
    {
        DPOINT2 aStart = new DPOINT2 { x = a.x1, y = a.y1 }, aEnd = new DPOINT2 { x = a.x2, y = a.y2 };
        DPOINT2 bStart = new DPOINT2 { x = b.x1, y = b.y1 }, bEnd = new DPOINT2 { x = b.x2, y = b.y2 };
        return (VM_ComparePoint(aStart, bStart) == 1 && VM_ComparePoint(aEnd, bEnd) == 1) || (VM_ComparePoint(aStart, bEnd) == 1 && VM_ComparePoint(aEnd, bStart) == 1) ? 1 : 0;
    }

    internal static int VM_CompareLine3D(DLINE3 a, DLINE3 b)
    {
        DPOINT3 aStart = new DPOINT3 { x = a.x1, y = a.y1, z = a.z1 }, aEnd = new DPOINT3 { x = a.x2, y = a.y2, z = a.z2 };
        DPOINT3 bStart = new DPOINT3 { x = b.x1, y = b.y1, z = b.z1 }, bEnd = new DPOINT3 { x = b.x2, y = b.y2, z = b.z2 };
        return (VM_ComparePoint3D(aStart, bStart) == 1 && VM_ComparePoint3D(aEnd, bEnd) == 1) || (VM_ComparePoint3D(aStart, bEnd) == 1 && VM_ComparePoint3D(aEnd, bStart) == 1) ? 1 : 0;
    }

    /// <summary>Distance from a point to a segment, with the nearest point on it.</summary>
    internal static unsafe int VM_GetDistLinPnt3D(DLINE3* pLin, DPOINT3* pPnt, double* pDist, DPOINT3* pCross)
    {
        double dx = pLin->x2 - pLin->x1, dy = pLin->y2 - pLin->y1, dz = pLin->z2 - pLin->z1;
        double l2 = dx * dx + dy * dy + dz * dz;
        double t = l2 < 1e-24 ? 0 : ((pPnt->x - pLin->x1) * dx + (pPnt->y - pLin->y1) * dy + (pPnt->z - pLin->z1) * dz) / l2;
        t = Math.Max(0, Math.Min(1, t));
        DPOINT3 c = new DPOINT3 { x = pLin->x1 + t * dx, y = pLin->y1 + t * dy, z = pLin->z1 + t * dz };
        *pDist = Len3(pPnt->x - c.x, pPnt->y - c.y, pPnt->z - c.z);
        if (pCross != null)
        {
            *pCross = c;
        }
        return 0;
    }

    internal static unsafe int VM_GetDistLinPnt2D(DLINE2* pLin, DPOINT2* pPnt, double* pDist, DPOINT2* pCross)
    {
        DLINE3 l = new DLINE3 { x1 = pLin->x1, y1 = pLin->y1, x2 = pLin->x2, y2 = pLin->y2 };
        DPOINT3 p = new DPOINT3 { x = pPnt->x, y = pPnt->y };
        DPOINT3 c;
        VM_GetDistLinPnt3D(&l, &p, pDist, &c);
        if (pCross != null)
        {
            pCross->x = c.x;
            pCross->y = c.y;
        }
        return 0;
    }

    /// <summary>*pResult 1 when the point lies on the segment, else 0.</summary>
    internal static unsafe int VM_PntOnLine3(DPOINT3 p, DLINE3 l, int* pResult)
    {
        double d;
        VM_GetDistLinPnt3D(&l, &p, &d, null);
        *pResult = d <= Tol ? 1 : 0;
        return 0;
    }

    internal static unsafe int VM_ChkPntOnLine3D(DPOINT3* p, DLINE3* l)
    {
        int r;
        VM_PntOnLine3(*p, *l, &r);
        return r;
    }

    /// <summary>Centre of a box.</summary>
    internal static unsafe int VM_GetCenterPoint(DBOX3* pBox, DPOINT3* pCenter)
    {
        pCenter->x = (pBox->dMinX + pBox->dMaxX) * 0.5;
        pCenter->y = (pBox->dMinY + pBox->dMaxY) * 0.5;
        pCenter->z = (pBox->dMinZ + pBox->dMaxZ) * 0.5;
        return 0;
    }

    /// <summary>Rotations by an angle in degrees, counter-clockwise about the axis.</summary>
    internal static unsafe int VM_RotOnXaxis(DPOINT3* pIn, double dAngle, DPOINT3* pOut)
    {
        double c = Math.Cos(Rad(dAngle)), s = Math.Sin(Rad(dAngle));
        DPOINT3 p = *pIn;
        *pOut = new DPOINT3 { x = p.x, y = p.y * c - p.z * s, z = p.y * s + p.z * c };
        return 0;
    }

    internal static unsafe int VM_RotOnYaxis(DPOINT3* pIn, double dAngle, DPOINT3* pOut)
    {
        double c = Math.Cos(Rad(dAngle)), s = Math.Sin(Rad(dAngle));
        DPOINT3 p = *pIn;
        *pOut = new DPOINT3 { x = p.z * s + p.x * c, y = p.y, z = p.z * c - p.x * s };
        return 0;
    }

    internal static unsafe int VM_RotOnZaxis(DPOINT3* pIn, double dAngle, DPOINT3* pOut)
    {
        double c = Math.Cos(Rad(dAngle)), s = Math.Sin(Rad(dAngle));
        DPOINT3 p = *pIn;
        *pOut = new DPOINT3 { x = p.x * c - p.y * s, y = p.x * s + p.y * c, z = p.z };
        return 0;
    }

    /// <summary>Rotates a vector about a unit axis (Rodrigues), angle in degrees.</summary>
    private static DVECT3 RotVec(DVECT3 axis, DVECT3 v, double dAngle)
    {
        double c = Math.Cos(Rad(dAngle)), s = Math.Sin(Rad(dAngle));
        DVECT3 k = Cross(axis, v);
        double d = axis.u * v.u + axis.v * v.v + axis.n * v.n;
        return new DVECT3
        {
            u = v.u * c + k.u * s + axis.u * d * (1 - c),
            v = v.v * c + k.v * s + axis.v * d * (1 - c),
            n = v.n * c + k.n * s + axis.n * d * (1 - c),
        };
    }

    internal static unsafe int VM_RotOnAxis(DVECT3* pAxisDir, DPOINT3* pAxisPnt, DPOINT3* pIn, double dAngle, DPOINT3* pOut)
    {
        DVECT3 axis;
        if (!Unit(*pAxisDir, out axis))
        {
            return -1;
        }
        DVECT3 r = RotVec(axis, new DVECT3 { u = pIn->x - pAxisPnt->x, v = pIn->y - pAxisPnt->y, n = pIn->z - pAxisPnt->z }, dAngle);
        *pOut = new DPOINT3 { x = pAxisPnt->x + r.u, y = pAxisPnt->y + r.v, z = pAxisPnt->z + r.n };
        return 0;
    }

    internal static unsafe int VM_RotOnAxisV(DVECT3* pAxisDir, DPOINT3* pAxisPnt, DVECT3* pIn, double dAngle, DVECT3* pOut)
    {
        DVECT3 axis;
        if (!Unit(*pAxisDir, out axis))
        {
            return -1;
        }
        *pOut = RotVec(axis, *pIn, dAngle);
        return 0;
    }

    /// <summary>Rotates pIn about pCenter by dAngle degrees.</summary>
    internal static unsafe int VM_Rotate2D(double dAngle, DPOINT2* pCenter, DPOINT2* pIn, DPOINT2* pOut)
    {
        double c = Math.Cos(Rad(dAngle)), s = Math.Sin(Rad(dAngle));
        double x = pIn->x - pCenter->x, y = pIn->y - pCenter->y;
        *pOut = new DPOINT2 { x = pCenter->x + x * c - y * s, y = pCenter->y + x * s + y * c };
        return 0;
    }

    /// <summary>Rotates *pPoint about the centre; nRotate 1 turns clockwise.</summary>
    internal static unsafe int VM_RotatePoint2D(DPOINT2 center, double dAngle, int nRotate, DPOINT2* pPoint)
    {
        return VM_Rotate2D(nRotate == 1 ? -dAngle : dAngle, &center, pPoint, pPoint);
    }

    /// <summary>Moves a point by a distance along a direction angle (degrees).</summary>
    internal static unsafe int VM_MovePoint2D(DPOINT2 p, double dAngle, double dDist, DPOINT2* pOut)
    {
        *pOut = new DPOINT2 { x = p.x + dDist * Math.Cos(Rad(dAngle)), y = p.y + dDist * Math.Sin(Rad(dAngle)) };
        return 0;
    }

    /// <summary>a*x + b*y + c = 0 through the line's two points.</summary>
    internal static unsafe int VM_GetLineCoefficients(DLINE2 l, double* pA, double* pB, double* pC)
    {
        *pA = l.y2 - l.y1;
        *pB = l.x1 - l.x2;
        *pC = l.x2 * l.y1 - l.x1 * l.y2;
        return Math.Abs(*pA) + Math.Abs(*pB) < 1e-12 ? -1 : 0;
    }

    internal static unsafe int VM_GetEquation2D(DLINE2 l, VM_LINE_2D_EQUAT* pEq)
    {
        return VM_GetLineCoefficients(l, &pEq->a, &pEq->b, &pEq->c);
    }

    internal static unsafe int VM_CheckCross2DEqat(VM_LINE_2D_EQUAT e1, VM_LINE_2D_EQUAT e2, DPOINT2* pCross)
    {
        double det = e1.a * e2.b - e2.a * e1.b;
        if (Math.Abs(det) < 1e-12)
        {
            return -1;
        }
        pCross->x = (e1.b * e2.c - e2.b * e1.c) / det;
        pCross->y = (e2.a * e1.c - e1.a * e2.c) / det;
        return 0;
    }

    /// <summary>The crossing point of the two (infinite) lines; -1 when parallel.</summary>
    internal static unsafe int VM_GetCrossPoint(DLINE2 a, DLINE2 b, DPOINT2* pCross)
    {
        VM_LINE_2D_EQUAT e1, e2;
        if (VM_GetEquation2D(a, &e1) != 0 || VM_GetEquation2D(b, &e2) != 0)
        {
            return -1;
        }
        return VM_CheckCross2DEqat(e1, e2, pCross);
    }

    /// <summary>Intersection of the line p + t*v with the plane a*x + b*y + c*z + d = 0.</summary>
    internal static unsafe int VM_IntersectLnPl(DPOINT3 p, DVECT3 v, double a, double b, double c, double d, DPOINT3* pOut)
    {
        double den = a * v.u + b * v.v + c * v.n;
        if (Math.Abs(den) < 1e-12)
        {
            return -1;
        }
        double t = -(a * p.x + b * p.y + c * p.z + d) / den;
        *pOut = new DPOINT3 { x = p.x + t * v.u, y = p.y + t * v.v, z = p.z + t * v.n };
        return 0;
    }

    /// <summary>The plane through the first three points: unit normal (a, b, c) and d.</summary>
    internal static unsafe int VM_PlaneEquate3P2(DPOINT3* p, double* pA, double* pB, double* pC, double* pD)
    {
        DVECT3 n;
        if (!Unit(Cross(new DVECT3 { u = p[1].x - p[0].x, v = p[1].y - p[0].y, n = p[1].z - p[0].z },
                        new DVECT3 { u = p[2].x - p[0].x, v = p[2].y - p[0].y, n = p[2].z - p[0].z }), out n))
        {
            return -1;
        }
        *pA = n.u;
        *pB = n.v;
        *pC = n.n;
        *pD = -(n.u * p[0].x + n.v * p[0].y + n.n * p[0].z);
        return 0;
    }

    /// <summary>The point list is given by its address as an int.</summary>
    internal static unsafe int VM_PlaneEquate3P(int pPnts, double* pA, double* pB, double* pC, double* pD)
    {
        return VM_PlaneEquate3P2((DPOINT3*)(uint)pPnts, pA, pB, pC, pD);
    }

    /// <summary>The right direction of a view: view direction × up, unit length.</summary>
    internal static unsafe int VM_Vvol_GetRightDir(DVECT3* pVdir, DVECT3* pUp, DVECT3* pRight)
    {
        DVECT3 r;
        if (!Unit(Cross(*pVdir, *pUp), out r))
        {
            return -1;
        }
        *pRight = r;
        return 0;
    }

    internal static unsafe int VM_Vvol_GetRightDir(DPOINT3* pVp, DPOINT3* pRp, DVECT3* pUp, DVECT3* pRight)
    {
        DVECT3 d = new DVECT3 { u = pRp->x - pVp->x, v = pRp->y - pVp->y, n = pRp->z - pVp->z };
        return VM_Vvol_GetRightDir(&d, pUp, pRight);
    }

    /// <summary>The UCS axes: x = view direction × up, y = up (made square), z = view direction.</summary>
    private static unsafe bool UcsAxes(DVECT3* pViwDir, DVECT3* pUpDir, out DVECT3 ax, out DVECT3 ay, out DVECT3 az)
    {
        ax = ay = default(DVECT3);
        if (!Unit(*pViwDir, out az) || !Unit(Cross(az, *pUpDir), out ax))
        {
            return false;
        }
        ay = Cross(ax, az);
        return true;
    }

    /// <summary>4×4 row-major matrix taking world points to UCS points.</summary>
    internal static unsafe int VM_GetTrans3DMtxWcsToUcs(DPOINT3* pOrigin, DVECT3* pViwDir, DVECT3* pUpDir, double* m)
    {
        DVECT3 ax, ay, az;
        if (!UcsAxes(pViwDir, pUpDir, out ax, out ay, out az))
        {
            return -1;
        }
        DVECT3[] axes = { ax, ay, az };
        for (int r = 0; r < 3; r++)
        {
            m[r * 4 + 0] = axes[r].u;
            m[r * 4 + 1] = axes[r].v;
            m[r * 4 + 2] = axes[r].n;
            m[r * 4 + 3] = -(axes[r].u * pOrigin->x + axes[r].v * pOrigin->y + axes[r].n * pOrigin->z);
        }
        m[12] = m[13] = m[14] = 0;
        m[15] = 1;
        return 0;
    }

    /// <summary>4×4 row-major matrix taking UCS points to world points.</summary>
    internal static unsafe int VM_GetTrans3DMtxUcsToWcs(DPOINT3* pOrigin, DVECT3* pViwDir, DVECT3* pUpDir, double* m)
    {
        DVECT3 ax, ay, az;
        if (!UcsAxes(pViwDir, pUpDir, out ax, out ay, out az))
        {
            return -1;
        }
        m[0] = ax.u; m[1] = ay.u; m[2] = az.u; m[3] = pOrigin->x;
        m[4] = ax.v; m[5] = ay.v; m[6] = az.v; m[7] = pOrigin->y;
        m[8] = ax.n; m[9] = ay.n; m[10] = az.n; m[11] = pOrigin->z;
        m[12] = m[13] = m[14] = 0;
        m[15] = 1;
        return 0;
    }

    private static unsafe void Apply(double* m, DPOINT3* pIn, DPOINT3* pOut)
    {
        DPOINT3 p = *pIn;
        *pOut = new DPOINT3
        {
            x = m[0] * p.x + m[1] * p.y + m[2] * p.z + m[3],
            y = m[4] * p.x + m[5] * p.y + m[6] * p.z + m[7],
            z = m[8] * p.x + m[9] * p.y + m[10] * p.z + m[11],
        };
    }

    internal static unsafe int VM_Trans3DWcsToUcs(DPOINT3* pOrigin, DVECT3* pViwDir, DVECT3* pUpDir, DPOINT3* pIn, DPOINT3* pOut)
    {
        double* m = stackalloc double[16];
        if (VM_GetTrans3DMtxWcsToUcs(pOrigin, pViwDir, pUpDir, m) != 0)
        {
            return -1;
        }
        Apply(m, pIn, pOut);
        return 0;
    }

    internal static unsafe int VM_Trans3DUcsToWcs(DPOINT3* pOrigin, DVECT3* pViwDir, DVECT3* pUpDir, DPOINT3* pIn, DPOINT3* pOut)
    {
        double* m = stackalloc double[16];
        if (VM_GetTrans3DMtxUcsToWcs(pOrigin, pViwDir, pUpDir, m) != 0)
        {
            return -1;
        }
        Apply(m, pIn, pOut);
        return 0;
    }

    /// <summary>Inverse of an nRow×nRow row-major matrix (Gauss-Jordan); -1 when singular.</summary>
    internal static unsafe int VM_GetInverseMtx(int nRow, double* pIn, double* pOut)
    {
        int n = nRow;
        double[,] a = new double[n, 2 * n];
        for (int r = 0; r < n; r++)
        {
            for (int c = 0; c < n; c++)
            {
                a[r, c] = pIn[r * n + c];
            }
            a[r, n + r] = 1;
        }
        for (int c = 0; c < n; c++)
        {
            int piv = c;
            for (int r = c + 1; r < n; r++)
            {
                if (Math.Abs(a[r, c]) > Math.Abs(a[piv, c]))
                {
                    piv = r;
                }
            }
            if (Math.Abs(a[piv, c]) < 1e-12)
            {
                return -1;
            }
            for (int k = 0; k < 2 * n; k++)
            {
                double t = a[c, k]; a[c, k] = a[piv, k]; a[piv, k] = t;
            }
            double d = a[c, c];
            for (int k = 0; k < 2 * n; k++)
            {
                a[c, k] /= d;
            }
            for (int r = 0; r < n; r++)
            {
                if (r != c && a[r, c] != 0)
                {
                    double f = a[r, c];
                    for (int k = 0; k < 2 * n; k++)
                    {
                        a[r, k] -= f * a[c, k];
                    }
                }
            }
        }
        for (int r = 0; r < n; r++)
        {
            for (int c = 0; c < n; c++)
            {
                pOut[r * n + c] = a[r, n + c];
            }
        }
        return 0;
    }

    /// <summary>*pIsCCW 1 when the polygon's vertices run counter-clockwise (positive area).</summary>
    internal static unsafe int VM_ChkCcwPolyG2(int nNumOfVtx, DPOINT2* pVtx, int* pIsCCW)
    {
        if (nNumOfVtx < 3)
        {
            return -1;
        }
        double area = 0;
        for (int i = 0; i < nNumOfVtx; i++)
        {
            DPOINT2 a = pVtx[i], b = pVtx[(i + 1) % nNumOfVtx];
            area += a.x * b.y - b.x * a.y;
        }
        *pIsCCW = area > 0 ? 1 : 0;
        return 0;
    }

    /// <summary>The circle through three points.</summary>
    internal static unsafe int VM_GetCircleCenter_D2(DPOINT2* a, DPOINT2* b, DPOINT2* c, DPOINT2* pCenter)
    {
        double d = 2 * (a->x * (b->y - c->y) + b->x * (c->y - a->y) + c->x * (a->y - b->y));
        if (Math.Abs(d) < 1e-12)
        {
            return -1;
        }
        double a2 = a->x * a->x + a->y * a->y, b2 = b->x * b->x + b->y * b->y, c2 = c->x * c->x + c->y * c->y;
        pCenter->x = (a2 * (b->y - c->y) + b2 * (c->y - a->y) + c2 * (a->y - b->y)) / d;
        pCenter->y = (a2 * (c->x - b->x) + b2 * (a->x - c->x) + c2 * (b->x - a->x)) / d;
        return 0;
    }

    internal static unsafe int VM_GetCircleCenter_N2(NPOINT2* a, NPOINT2* b, NPOINT2* c, NPOINT2* pCenter)
    {
        DPOINT2 da = new DPOINT2 { x = a->x, y = a->y }, db = new DPOINT2 { x = b->x, y = b->y }, dc = new DPOINT2 { x = c->x, y = c->y }, r;
        if (VM_GetCircleCenter_D2(&da, &db, &dc, &r) != 0)
        {
            return -1;
        }
        pCenter->x = (int)Math.Round(r.x);
        pCenter->y = (int)Math.Round(r.y);
        return 0;
    }

    /// <summary>The smallest box holding nVtxQty points.</summary>
    internal static unsafe int VB_GetMinMax3D(int nVtxQty, DPOINT3* pVtx, DBOX3* pBox)
    {
        if (nVtxQty <= 0 || pVtx == null || pBox == null)
        {
            return -1;
        }
        *pBox = new DBOX3 { dMinX = double.MaxValue, dMinY = double.MaxValue, dMinZ = double.MaxValue, dMaxX = double.MinValue, dMaxY = double.MinValue, dMaxZ = double.MinValue };
        for (int i = 0; i < nVtxQty; i++)
        {
            pBox->dMinX = Math.Min(pBox->dMinX, pVtx[i].x);
            pBox->dMinY = Math.Min(pBox->dMinY, pVtx[i].y);
            pBox->dMinZ = Math.Min(pBox->dMinZ, pVtx[i].z);
            pBox->dMaxX = Math.Max(pBox->dMaxX, pVtx[i].x);
            pBox->dMaxY = Math.Max(pBox->dMaxY, pVtx[i].y);
            pBox->dMaxZ = Math.Max(pBox->dMaxZ, pVtx[i].z);
        }
        return 0;
    }
}
