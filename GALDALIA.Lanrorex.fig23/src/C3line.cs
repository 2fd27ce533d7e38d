/*
 * Models a 3D line segment from a start point ps to an end point pe, both C3zahyo objects held by
 * the instance and written by copying coordinates into them. Arithmetic operators build new
 * segments by applying the same C3zahyo operation to both ends, and the length, axis and direction
 * members read the two ends directly. LinXY and LinXZ intersect two segments projected onto a
 * coordinate plane and classify where the crossing lies on each. LinRectXY finds the nearest point
 * on this segment to a given point in the XY projection, first asking CheckOnLineXY about the
 * point and then using LinXY to place the foot of the perpendicular.
 */
using System;

namespace GALDALIA.Lanrorex.fig23
{
    /// <summary>
    /// C3line の概要の説明です。
    /// </summary>
    public class C3line
    {
        /// <summary>
        /// Tolerance used by the axis tests and by the parallel and position checks in LinXY and
        /// LinXZ.
        /// </summary>
        protected const double Eps = 0.0001;
        /// <summary>
        /// Both ends start as new default C3zahyo instances so every constructor can write
        /// coordinates into them.
        /// </summary>
        protected C3zahyo ps = new C3zahyo();
        protected C3zahyo pe = new C3zahyo();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public C3line()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="p1x">始点X座標</param>
        /// <param name="p1y">始点Y座標</param>
        /// <param name="p1z">始点Z座標</param>
        /// <param name="p2x">終点X座標</param>
        /// <param name="p2y">終点Y座標</param>
        /// <param name="p2z">終点Z座標</param>
        public C3line(double p1x, double p1y, double p1z, double p2x, double p2y, double p2z)
        {
            ps.Xp = p1x;
            ps.Yp = p1y;
            ps.Zp = p1z;
            pe.Xp = p2x;
            pe.Yp = p2y;
            pe.Zp = p2z;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="p1">始点</param>
        /// <param name="p2">終点</param>
        public C3line(C3zahyo p1, C3zahyo p2)
        {
            ps.Xp = p1.Xp;
            ps.Yp = p1.Yp;
            ps.Zp = p1.Zp;
            pe.Xp = p2.Xp;
            pe.Yp = p2.Yp;
            pe.Zp = p2.Zp;
        }
        /// <summary>
        /// 線分のインスタンスをコピーする
        /// </summary>
        /// <param name="L">コピー元</param>
        public C3line(C3line L)
        {
            ps.Xp = L.ps.x;
            ps.Yp = L.ps.y;
            ps.Zp = L.ps.z;
            pe.Xp = L.pe.x;
            pe.Yp = L.pe.y;
            pe.Zp = L.pe.z;
        }
        /// <summary>
        /// 線分の始点
        /// </summary>
        public C3zahyo Lps
        {
            // Returns a new C3zahyo built from ps; the setter copies X, Y and Z into ps, so the
            // caller's object is not stored.
            get { return new C3zahyo(ps); }
            set 
            { 
                ps.Xp = value.Xp;
                ps.Yp = value.Yp;
                ps.Zp = value.Zp;
            }
        }
        /// <summary>
        /// 線分の終点
        /// </summary>
        public C3zahyo Lpe
        {
            get { return new C3zahyo(pe);}
            set
            {
                pe.Xp = value.Xp;
                pe.Yp = value.Yp;
                pe.Zp = value.Zp;
            }
        }
        /// <summary>
        /// 線分の始点のX座標
        /// </summary>
        public double Sx
        {
            get { return ps.Xp; }
            set { ps.Xp = value; }
        }
        /// <summary>
        /// 線分の始点のY座標
        /// </summary>
        public double Sy
        {
            get { return ps.Yp; }
            set { ps.Yp = value; }
        }
        /// <summary>
        /// 線分の始点のZ座標
        /// </summary>
        public double Sz
        {
            get { return ps.Zp; }
            set { ps.Zp = value; }
        }
        /// <summary>
        /// 線分の終点のX座標
        /// </summary>
        public double Ex
        {
            get { return pe.Xp; }
            set { pe.Xp = value; }
        }
        /// <summary>
        /// 線分の終点のY座標
        /// </summary>
        public double Ey
        {
            get { return pe.Yp; }
            set { pe.Yp = value; }
        }
        /// <summary>
        /// 線分の終点のZ座標
        /// </summary>
        public double Ez
        {
            get { return pe.Zp; }
            set { pe.Zp = value; }
        }

        /// <summary>
        /// 線分に増分を加える
        /// </summary>
        /// <param name="L">線分</param>
        /// <param name="p">増分</param>
        /// <returns>新しい線分</returns>
        public static C3line operator +(C3line L, C3zahyo p)
        {
            // Both endpoints are shifted by p, giving a new segment; the + operators accept p on
            // either side.
            return new C3line(L.ps + p, L.pe + p);
        }

        public static C3line operator +(C3zahyo p, C3line L)
        {
            return new C3line(L.ps + p, L.pe + p);
        }

        public static C3line operator -(C3line L, C3zahyo p)
        {
            return new C3line(L.ps - p, L.pe - p);
        }

        public static C3line operator -(C3zahyo p, C3line L)
        {
            // With p first, each endpoint becomes p minus that endpoint, which is the negation of
            // L - p.
            return new C3line(p - L.ps, p - L.pe);
        }

        public static C3line operator *(C3line L, double d)
        {
            // Scaling multiplies both endpoints, so the segment is scaled about the origin rather
            // than about its own start.
            return new C3line(L.ps * d, L.pe * d);
        }

        public static C3line operator /(C3line L, double d)
        {
            return new C3line(L.ps / d, L.pe / d);
        }

        /// <summary>
        /// A null line equals only null.
        /// </summary>
        public static bool operator ==(C3line L1, C3line L2)
        {
            // When either side is null the result is true only if both are null; otherwise both
            // endpoints must compare equal in order, so a reversed segment is unequal.
            if (ReferenceEquals(L1, null) || ReferenceEquals(L2, null)) return ReferenceEquals(L1, L2);
            if (L1.ps == L2.ps && L1.pe == L2.pe) return true;
            return false;
        }

        public static bool operator !=(C3line L1, C3line L2)
        {
            if (ReferenceEquals(L1, null) || ReferenceEquals(L2, null)) return !ReferenceEquals(L1, L2);
            if (L1.ps != L2.ps || L1.pe != L2.pe) return true;
            return false;
        }

        public override bool Equals(object o)
        {
            if (((C3line)o).ps == ps && ((C3line)o).pe == pe) return true;
            return false;
        }

        public override int GetHashCode()
        {
            // Sums the endpoint hashes, so a segment and its reverse share a hash even though ==
            // treats them as different.
            return ps.GetHashCode() + pe.GetHashCode();
        }


        /// <summary>
        /// 線分の始点を変更する
        /// </summary>
        /// <param name="p">新しい始点</param>
        public void ChangeStartPoint(C3zahyo p)
        {
            ps.x = p.x;
            ps.y = p.y;
            ps.z = p.z;
        }
        /// <summary>
        /// 線分の終点を変更する
        /// </summary>
        /// <param name="p">新しい終点</param>
        public void ChangeEndPoint(C3zahyo p)
        {
            pe.x = p.x;
            pe.y = p.y;
            pe.z = p.z;
        }
        /// <summary>
        /// エックスベクトルか
        /// </summary>
        public bool IsXvec()
        {
            // Only the Y and Z spans are checked, so a zero-length segment counts as an X, Y and Z
            // vector at once.
            double d1 = ps.Yp - pe.Yp;
            double d2 = ps.Zp - pe.Zp;

            if (Math.Abs(d1) < Eps && Math.Abs(d2) < Eps)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// ワイベクトルか
        /// </summary>
        public bool IsYvec()
        {
            double d1 = ps.Xp - pe.Xp;
            double d2 = ps.Zp - pe.Zp;

            if (Math.Abs(d1) < Eps && Math.Abs(d2) < Eps)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// ゼットベクトルか
        /// </summary>
        public bool IsZvec()
        {
            double d1 = ps.Xp - pe.Xp;
            double d2 = ps.Yp - pe.Yp;

            if (Math.Abs(d1) < Eps && Math.Abs(d2) < Eps)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 線分の長さを求める
        /// </summary>
        public double Leng()
        {
            // Full 3D length; the three Leng variants below drop one coordinate to measure the
            // projection onto a plane.
            return Math.Sqrt((ps.Xp - pe.Xp) * (ps.Xp - pe.Xp) + (ps.Yp - pe.Yp) * (ps.Yp - pe.Yp) + (ps.Zp - pe.Zp) * (ps.Zp - pe.Zp));

        }
        /// <summary>
        /// XY平面に投影した線分の長さを求める
        /// </summary>
        public double LengXY()
        {
            return Math.Sqrt((ps.Xp - pe.Xp) * (ps.Xp - pe.Xp) + (ps.Yp - pe.Yp) * (ps.Yp - pe.Yp));

        }
        /// <summary>
        /// ＸＺ平面に投影した線分の長さを求める
        /// </summary>
        public double LengXZ()
        {
            return Math.Sqrt((ps.Xp - pe.Xp) * (ps.Xp - pe.Xp) + (ps.Zp - pe.Zp) * (ps.Zp - pe.Zp));

        }
        /// <summary>
        /// ＹＺ平面に投影した線分の長さを求める
        /// </summary>
        public double LengYZ()
        {
            return Math.Sqrt((ps.Yp - pe.Yp) * (ps.Yp - pe.Yp) + (ps.Zp - pe.Zp) * (ps.Zp - pe.Zp));

        }
        /// <summary>
        /// 線分の方向を求める
        /// </summary>
        public C3zahyo Vect()
        {
            C3zahyo V = new C3zahyo(pe.Xp - ps.Xp, pe.Yp - ps.Yp, pe.Zp - ps.Zp);
            // Calls Vect on the end-minus-start vector before returning it; VecL returns the same
            // vector without that call.
            V.Vect();
            return V;
        }
        /// <summary>
        /// 線分の方向を求める
        /// </summary>
        /// <returns>方向</returns>
        public C3zahyo VecL()
        {
            return new C3zahyo(pe.Xp - ps.Xp, pe.Yp - ps.Yp, pe.Zp - ps.Zp);

        }
        /// <summary>
        /// XY平面に投影した線分の交点を求める
        /// </summary>
        /// <param name="L">線分</param>
        /// <param name="p">交点</param>
        /// <param name="style1">自線分が交点となる場合</param>
        /// <param name="style2">交差線分が交点となる場合</param>
        /// <returns>
        /// 0=交点が求まった
        /// 1=平行
        /// 2=平行反対
        /// 3=線分の長さが0
        /// </returns>
        public int LinXY(C3line L, out C3zahyo p, out int style1, out int style2)
        {
            style1 = 0;
            style2 = 0;
            p = new C3zahyo();
            // In the names below, len2 is the distance along this segment and len1 the distance
            // along L.
            double l1, l2, e1a, e1b, e1c, e2a, e2b, z, zz, x, y, len1, len2;
            l1 = this.LengXY(); //線分の長さ
            l2 = L.LengXY();
            // Either projection shorter than Eps returns 3 before any division by the lengths.
            if (l1 <= Eps || l2 <= Eps) return 3;
            e1a = (pe.Xp - ps.Xp) / l1; // 線分方向ベクトル
            e1b = (pe.Yp - ps.Yp) / l1;
            // e1c is the Z change per unit of XY length, used only to give the crossing point a Z
            // on this segment.
            e1c = (pe.Zp - ps.Zp) / l1;

            e2a = (L.pe.x - L.ps.x) / l2;
            e2b = (L.pe.y - L.ps.y) / l2;
            // z is the 2D cross product of the unit directions, the sine of the angle between
            // them; near zero the lines are parallel, and the dot product zz tells same direction
            // (1) from opposite (2).
            z = e1a * e2b - e1b * e2a;
            if (Math.Abs(z) < Eps)
            {
                zz = e1a * e2a + e1b * e2b;
                if (zz >= Eps) return 1;    // 平行
                else return 2;              // 平行反対
            }
            x = L.ps.x - ps.Xp;
            y = L.ps.y - ps.Yp;
            // Solves ps + e1*len2 = L.ps + e2*len1 by Cramer's rule. Example: this (0,0)-(4,0) and
            // L (2,-1)-(2,3) give z=1, x=2, y=-1, len2=2, len1=1, so p=(2,0).
            len2 = (e2b * x - e2a * y) / z;
            len1 = (e1b * x - e1a * y) / z;

            p.Xp = ps.Xp + e1a * len2;
            p.Yp = ps.Yp + e1b * len2;
            p.Zp = ps.Zp + e1c * len2;

            // Position codes: 1 before the start, 2 at the start within Eps, 3 strictly inside, 4
            // at the end, 5 beyond; the example gives 3 for both segments.
            if (len2 < -Eps) style1 = 1;
            else if (len2 < Eps) style1 = 2;
            else if (len2 < l1 - Eps) style1 = 3;
            else if (len2 < l1 + Eps) style1 = 4;
            else style1 = 5;

            if (len1 < -Eps) style2 = 1;
            else if (len1 < Eps) style2 = 2;
            else if (len1 < l2 - Eps) style2 = 3;
            else if (len1 < l2 + Eps) style2 = 4;
            else style2 = 5;

            return 0;
        }
        /// <summary>
        /// XZ平面に投影した２線分の交点を求める
        /// </summary>
        /// <param name="L">線分</param>
        /// <param name="p">交点</param>
        /// <param name="style1">自線分が交点となる場合</param>
        /// <param name="style2">交差線分が交点となる場合</param>
        /// <returns>
        /// 0=交点が求まった
        /// 1=平行
        /// 2=平行反対
        /// 3=線分の長さが0
        /// </returns>
        public int LinXZ(C3line L, out C3zahyo p, out int style1, out int style2)
        {
            style1 = 0;
            style2 = 0;
            p = new C3zahyo();
            double l1, l2, e1a, e1b, e1c, e2a, e2b, z, zz, x, y, len1, len2;
            l1 = this.LengXZ(); //線分の長さ
            l2 = L.LengXZ();
            if (l1 <= Eps || l2 <= Eps) return 3;
            // Same solve as LinXY in the XZ plane: e1c takes the part of the second axis, e2b
            // holds L's Z direction, and e1b gives the crossing point its Y.
            e1a = (pe.Xp - ps.Xp) / l1; // 線分方向ベクトル
            e1b = (pe.Yp - ps.Yp) / l1;
            e1c = (pe.Zp - ps.Zp) / l1;

            e2a = (L.pe.x - L.ps.x) / l2;
            e2b = (L.pe.z - L.ps.z) / l2;
            z = e1a * e2b - e1c * e2a;
            if (Math.Abs(z) < Eps)
            {
                zz = e1a * e2a + e1c * e2b;
                if (zz >= Eps) return 1;    // 平行
                else return 2;              // 平行反対
            }
            x = L.ps.x - ps.Xp;
            y = L.ps.z - ps.Zp;
            len2 = (e2b * x - e2a * y) / z;
            len1 = (e1c * x - e1a * y) / z;

            p.Xp = ps.Xp + e1a * len2;
            p.Yp = ps.Yp + e1b * len2;
            p.Zp = ps.Zp + e1c * len2;

            if (len2 < -Eps) style1 = 1;
            else if (len2 < Eps) style1 = 2;
            else if (len2 < l1 - Eps) style1 = 3;
            else if (len2 < l1 + Eps) style1 = 4;
            else style1 = 5;

            if (len1 < -Eps) style2 = 1;
            else if (len1 < Eps) style2 = 2;
            else if (len1 < l2 - Eps) style2 = 3;
            else if (len1 < l2 + Eps) style2 = 4;
            else style2 = 5;

            return 0;
        }
        /// <summary>
        /// XY平面に投影した点Pinと線分の距離を求め、延長する
        /// </summary>
        /// <param name="Pin">点</param>
        /// <param name="pOut">延長された点</param>
        /// <param name="nAsi">延長された点から求めた場合1</param>
        /// <param name="nCros">0=線分は含まない、1= 始点スタート、2= 終点スタート</param>
        /// <returns>点Pinと線分の距離</returns>
        public double LinRectXY(C3zahyo Pin, out C3zahyo pOut, out int nAsi, out int nCros)
        {
            double vx = pe.Xp - ps.Xp;
            double vy = pe.Yp - ps.Yp;
            double vz = pe.Zp - ps.Zp;
            // An XY span whose squared length is under 0.1 is treated as vertical: the answer then
            // depends only on how Pin's Z compares with the two ends.
            if (vx * vx + vy * vy < .1)
            {
                pOut = new C3zahyo(ps);
                nAsi = 1;
                nCros = 0;
                // Below both ends snaps to the lower end and above both to the upper end, with
                // nCros 1 for ps and 2 for pe; in between keeps ps's X and Y at Pin's height.
                if (Pin.Zp < ps.Zp && Pin.Zp < pe.Zp)
                {
                    if (ps.Zp > pe.Zp)
                    {
                        nCros = 2;
                        pOut.Zp = pe.Zp;
                    }
                    else
                    {
                        nCros = 1;
                        pOut.Zp = ps.Zp;
                    }
                }
                else if (Pin.Zp > ps.Zp && Pin.Zp > pe.Zp)
                {
                    if (ps.Zp < pe.Zp)
                    {
                        nCros = 2;
                        pOut.Zp = pe.Zp;
                    }
                    else
                    {
                        nCros = 1;
                        pOut.Zp = ps.Zp;
                    }
                    
                }
                else
                {
                    nAsi = 0; //高さが異なれば投影できない
                    pOut.Zp = Pin.Zp;
                }
                // Returns the 3D distance from Pin to the chosen point.
                return pOut.LengXYZ(Pin);
            }
            // Codes 0 to 2 from CheckOnLineXY pass through as nCros, and Pin keeps its X and Y
            // with a Z interpolated by its XY distance from ps; codes 10 and 20 snap to ps and pe.
            int type = Pin.CheckOnLineXY(ps, pe);
            if (type >= 0 && type < 3)
            {
                nAsi = 0;
                nCros = type;
                pOut = new C3zahyo(Pin);
                double ll = Math.Sqrt((pe.Xp - ps.Xp) * (pe.Xp - ps.Xp) + (pe.Yp - ps.Yp) * (pe.Yp - ps.Yp));
                double dd = Math.Sqrt((Pin.Xp - ps.Xp) * (Pin.Xp - ps.Xp) + (Pin.Yp - ps.Yp) * (Pin.Yp - ps.Yp));
                // Example of the interpolation: ps Z 0, pe Z 10, XY length 5 and Pin 2 from ps
                // give pOut.Zp of 4.
                if (ll < .01) pOut.Zp = Pin.Zp;
                else pOut.Zp = ps.Zp + (pe.Zp - ps.Zp) * dd / ll;
                return pOut.LengXYZ(Pin);
            }
            else if (type == 10)
            {
                nAsi = 1;
                nCros = 1;
                pOut = new C3zahyo(ps);
                // Both endpoint snaps report nAsi 1 and return the 3D distance to that endpoint.
                return Pin.LengXYZ(ps);
            }
            else if (type == 20)
            {
                nAsi = 1;
                nCros = 2;
                pOut = new C3zahyo(pe);
                return Pin.LengXYZ(pe);
            }
            // d is the foot's parameter along the XY direction, 0 at ps and 1 at pe, and Z follows
            // the same parameter. Example: ps (0,0,0), pe (10,0,5), Pin (4,3,0) give d=0.4 and
            // foot (4,0,2).
            double d = (vx * (Pin.Xp - ps.Xp) + vy * (Pin.Yp - ps.Yp)) / (vx * vx + vy * vy);
            pOut = new C3zahyo(ps.Xp + d * vx, ps.Yp + d * vy, ps.Zp + d * vz);
            C3line L1 = new C3line(Pin, pOut);
            C3zahyo Tmp;
            int nTyp1, nTyp2;
            // Intersecting Pin-to-foot with this segment classifies where the foot lies along it;
            // in the example nTyp1 is 3.
            type = LinXY(L1, out Tmp, out nTyp1, out nTyp2);
            if (type != 0)
            {
                nAsi = 1;
                nCros = 0;
                // -100 comes back when LinXY finds no crossing, as when Pin-to-foot is shorter
                // than Eps in XY or parallel to this segment; callers must test for it before
                // using the result as a distance.
                return -100;
            }
            double tt;
            // nTyp1 tells where the foot falls along this segment. Code 1 snaps
            // to the start point and code 5 to the end point.
            if (nTyp1 == 1)
            {
                nAsi = 1;
                nCros = 1;
                tt = Pin.LengXYZ(ps);
                pOut.Xp = ps.Xp;
                pOut.Yp = ps.Yp;
                pOut.Zp = ps.Zp;
            }
            else if (nTyp1 == 5)
            {
                nAsi = 1;
                nCros = 2;
                tt = Pin.LengXYZ(pe);
                pOut.Xp = pe.Xp;
                pOut.Yp = pe.Yp;
                pOut.Zp = pe.Zp;
            }
            else
            {
                nAsi = 0;
                // Inside the segment the distance is the 3D length of Pin-to-foot, the square root
                // of 13, about 3.606, in the example, and nCros marks a foot within Eps of either
                // end.
                tt = L1.Leng();
                if (nTyp1 == 2) nCros = 1;
                else if (nTyp1 == 4) nCros = 2;
                else nCros = 0;
            }
            return tt;
        }

    }
}
