/*
 * Represents a 2D point or vector with plane geometry helpers, where every equality, zero and side
 * test uses the absolute tolerance Eps on coordinates, lengths or angles. Angles come from Ftan,
 * and the offset, rotation and framing helpers combine it with Vect normalisation and Rotate.
 * Polygon tests walk edges through CheckLineSide and fall back to CheckOnLine for collinear edges,
 * while CheckAtLine widens a segment into a rectangle checked by C2Exform. AddX, Vect, Rotate and
 * the setters mutate the struct in place, so they change only the variable they are called on.
 */
using System;

namespace GALDALIA.Lanrorex.fig23
{
    public struct C2zahyo
    {
        /// <summary>
        /// Absolute tolerance, not scaled by the size of the coordinates.
        /// </summary>
        const double Eps = 0.0001;
        public double x;
        public double y;
        public C2zahyo(double x, double y)
        {
            this.x = x; this.y = y;
        }
        public C2zahyo(C2zahyo p)
        {
            x = p.x; y = p.y;
        }
        public double Xp
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }
        public double Yp
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
        public static C2zahyo operator +(C2zahyo p1, C2zahyo p2)
        {
            return new C2zahyo(p1.x + p2.x, p1.y + p2.y);
        }
        public static C2zahyo operator -(C2zahyo p1, C2zahyo p2)
        {
            return new C2zahyo(p1.x - p2.x, p1.y - p2.y);
        }
        public static C2zahyo operator *(C2zahyo p1, double v)
        {
            return new C2zahyo(p1.x * v, p1.y * v);
        }
        public static C2zahyo operator *(double v, C2zahyo p1)
        {
            return new C2zahyo(p1.x * v, p1.y * v);
        }
        /// <summary>
        /// A divisor within Eps of zero returns the vector unchanged rather than dividing:
        /// (4,2)/0.00005 gives (4,2).
        /// </summary>
        public static C2zahyo operator /(C2zahyo p1, double d)
        {
            if (Math.Abs(d) > Eps)
            {
                return new C2zahyo(p1.x / d, p1.y / d);
            }
            else
            {
                return new C2zahyo(p1.x, p1.y);
            }
        }
        /// <summary>
        /// Matches per coordinate within Eps, so (0,0) == (0.00005, 0.00009) is true.
        /// </summary>
        public static bool operator ==(C2zahyo p1, C2zahyo p2)
        {
            if ((Math.Abs(p1.x - p2.x) < Eps) && (Math.Abs(p1.y - p2.y) < Eps))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static bool operator !=(C2zahyo p1, C2zahyo p2)
        {
            if ((Math.Abs(p1.x - p2.x) > Eps) || (Math.Abs(p1.y - p2.y) > Eps))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public override bool Equals(Object o)
        {
            if ((Math.Abs(((C2zahyo)o).x - x) < Eps) && (Math.Abs(((C2zahyo)o).y - y) < Eps))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public override int GetHashCode()
        {
            return x.GetHashCode() + y.GetHashCode();
        }
        /// <summary>
        /// True when |y| &lt; Eps, so the vector lies along the x axis; the zero vector passes both
        /// this and IsYvec.
        /// </summary>
        public bool IsXvec()
        {
            return ((Math.Sqrt(y * y) < Eps) ? true : false);
        }
        public bool IsYvec()
        {
            return ((Math.Sqrt(x * x) < Eps) ? true : false);
        }
        public void AddX(double dX)
        {
            x += dX;
        }
        public void AddY(double dY)
        {
            y += dY;
        }
        public void SubX(double dX)
        {
            x -= dX;
        }
        public void SubY(double dY)
        {
            y -= dY;
        }
        public void Change(C2zahyo p)
        {
            x = p.x; y = p.y;
        }
        public double Leng()
        {
            return Math.Sqrt(x * x + y * y);
        }
        public double Leng(C2zahyo p1)
        {
            return Math.Sqrt((p1.x - x) * (p1.x - x) + (p1.y - y) * (p1.y - y));
        }
        public double Squ()
        {
            return (x * x + y * y);
        }
        /// <summary>
        /// Normalises in place and returns 1. A vector no longer than Eps is left as is and returns
        /// 0, which Tclng, CrossXY and CheckOnLine use to spot coincident points.
        /// </summary>
        public int Vect()
        {
            double v = Leng();
            if (v > Eps)
            {
                x /= v; y /= v;
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Angle counterclockwise from +x. For x &gt; Eps, negative atan results are lifted by 2π,
        /// so (1,-1) gives 7π/4; for x &lt; -Eps, π is added, so (-1,1) gives 3π/4. Those cases
        /// land in [0, 2π), but |x| ≤ Eps gives π/2, or -π/2 when y &lt; -Eps.
        /// </summary>
        public double Ftan()
        {
            double o;
            double x1 = x;
            double y1 = y;
            if (Math.Abs(x1) <= Eps)
            {
                if (y1 >= -Eps) o = 1.5707963267948966;
                else o = -1.5707963267948966;
            }
            else
            {
                o = Math.Atan(y1 / x1);
                if (x1 < Eps)
                {
                    o += Math.PI;
                }
                else if (Math.Abs(o) <= Eps)
                {
                    o = 0;
                }
                else if (o < -Eps)
                {
                    o += 6.283185307179586;
                }
            }
            return o;
        }
        /// <summary>
        /// Direction from p1 toward this point; Ftan2 measures the reverse, from this point toward
        /// p1.
        /// </summary>
        public double Ftan(C2zahyo p1)
        {
            C2zahyo p = new C2zahyo(x - p1.x, y - p1.y);
            return p.Ftan();
        }
        public double Ftan2(C2zahyo p1)
        {
            C2zahyo p = new C2zahyo(p1.x - x, p1.y - y);
            return p.Ftan();
        }
		public void Rotate(double dRad)
		{
			double x1 = x;
			double y1 = y;
			x = Math.Cos(dRad) * x1 - Math.Sin(dRad) * y1;
			y = Math.Sin(dRad) * x1 + Math.Cos(dRad) * y1;
		}
        /// <summary>
        /// Rotates copies of p about this point; for |dRad| &lt; Eps it returns p itself rather
        /// than a new array.
        /// </summary>
        public C2zahyo[] Rotate(C2zahyo[] p, double dRad)
        {
            if (Math.Abs(dRad) < Eps) return p;
            C2zahyo[] pr = new C2zahyo[p.Length];
            for (int i = 0; i < p.Length; i++)
            {
				pr[i] = new C2zahyo(p[i].Xp - x, p[i].Yp - y);
				// Calling the mutating Rotate on pr[i] changes the stored element because array
				// elements are variables; through a list indexer it would change only a copy.
				pr[i].Rotate(dRad);
				pr[i].AddX(x); pr[i].AddY(y);
			}
			return pr;
		}
        public C2zahyo Divp(C2zahyo p1)
        {
            double x1 = x + (p1.x - x) / 2.0;
            double y1 = y + (p1.y - y) / 2.0;
            return new C2zahyo(x1, y1);
        }
        /// <summary>
        /// From (0,0) toward (3,4) with dLng 10 gives (6,8); if p1 coincides within Eps, this point
        /// is returned.
        /// </summary>
        public C2zahyo Tclng(C2zahyo p1, double dLng)
        {
            C2zahyo p = new C2zahyo(p1.x - x, p1.y - y);
            if (p.Vect() != 0)
            {
                double x1 = p.x * dLng + x;
                double y1 = p.y * dLng + y;
                return new C2zahyo(x1, y1);
            }
            else
            {
                return new C2zahyo(x, y);
            }
        }
        /// <summary>
        /// Steps dLng at right angles to the direction toward p1, to its left for positive dLng:
        /// from (0,0) toward (1,0) with dLng 2 gives (0,2).
        /// </summary>
        public C2zahyo CrossXY(C2zahyo p1, double dLng)
        {
            C2zahyo p = new C2zahyo(p1.x - x, p1.y - y);
            if (p.Vect() != 0)
            {
                double x1 = x - p.y * dLng;
                double y1 = y + p.x * dLng;
                return new C2zahyo(x1, y1);
            }
            else
            {
                return new C2zahyo(x, y);
            }
        }
        public C2zahyo Sxy(double dRad, double dXlng)
        {
            double x1 = dXlng * Math.Cos(dRad) + x;
            double y1 = dXlng * Math.Sin(dRad) + y;
            return new C2zahyo(x1, y1);
        }
        public C2zahyo Rctp1(double dRad, double dXlng, double dYlng)
        {
            double x1 = dXlng * Math.Cos(dRad) - dYlng * Math.Sin(dRad) + x;
            double y1 = dXlng * Math.Sin(dRad) + dYlng * Math.Cos(dRad) + y;
            return new C2zahyo(x1, y1);
        }
        /// <summary>
        /// Ftan(p1) + π faces from this point toward p1, so Rctp1 puts dXlng along that way and
        /// dYlng to its left.
        /// </summary>
        public C2zahyo Rctp2(C2zahyo p1, double dXlng, double dYlng)
        {
            double dRad = this.Ftan(p1) + Math.PI;
            return Rctp1(dRad, dXlng, dYlng);
        }
        public C2zahyo AnglPnt(C2zahyo p1, double dRad, double dLng)
        {
            C2zahyo p = new C2zahyo(x, y);
            double rad = p1.Ftan(p);
            rad += dRad;
            double x1 = x + dLng * Math.Cos(rad);
            double y1 = y + dLng * Math.Sin(rad);
            return new C2zahyo(x1, y1);
        }
        /// <summary>
        /// Projects this point onto the infinite line through L.Lps and L.Lpe. The ratio d is not
        /// clamped, so the foot can lie past either end. Line (0,0)-(2,0) and point (3,1) give d =
        /// 6/4 = 1.5 and foot (3,0). A line shorter than Eps returns this point.
        /// </summary>
        public C2zahyo TcVasi(C2line L)
        {
            C2zahyo p = new C2zahyo(L.Lpe - L.Lps);
            if(p.Leng()<Eps) return new C2zahyo(x,y);
            double d = ((p.x * (x - L.Lps.x)) + (p.y * (y - L.Lps.y))) / p.Squ();
            p *= d;
            return new C2zahyo(L.Lps + p);
        }
        /// <summary>
        /// Edges join p[0..num-1] and close back to p[0]. rot 1 requires the point to be left of
        /// every edge (counterclockwise order), and rot -1 requires it to be right. Returns -2 for
        /// num &lt; 3 or another rot, -1 at the first wrong-side edge, 0 when a collinear edge
        /// gives CheckOnLine 2 or less, else 1. Square (0,0),(1,0),(1,1),(0,1) with (0.5,0.5) gives
        /// 1 for rot 1.
        /// </summary>
        public int PntPolyChk(int num, C2zahyo[] p, int rot)
        {
            if (num < 3 || (rot != 1 && rot != -1)) return -2;
            int n = 1;
            for (int i = 0; i < num; i++)
            {
                C2line L;
                if (i == (num - 1))
                {
                    L = new C2line(p[i], p[0]);
                }
                else
                {
                    L = new C2line(p[i], p[i + 1]);
                }
                n = CheckLineSide(L);
                if (n == 0)
                {
                    if (CheckOnLine(L) <= 2) return 0;
                }
                else if ((n == -1 && rot == 1) || (n == 1 && rot == -1))
                {
                    return -1;
                }
            }
            return 1;
        }
		/// <summary>
		/// Works like PntPolyChk fixed at four vertices and rot 1, so p needs four entries and a
		/// box listed clockwise gives -1 for its interior.
		/// </summary>
		public int PntBoxChk(C2zahyo[] p)
		{
			int n = 1;
			for (int i = 0; i < 4; i++)
			{
				C2line L;
				if (i == 3)
				{
					L = new C2line(p[3], p[0]);
				}
				else
				{
					L = new C2line(p[i], p[i + 1]);
				}
				n = CheckLineSide(L);
				if (n == 0)
				{
					if (CheckOnLine(L) <= 2) return 0;
				}
				else if (n == -1)
				{
					return -1;
				}
			}
			return 1;
		}
        /// <summary>
        /// Returns 1 when the point is left of the directed line from start to end, -1 when right,
        /// 0 within Eps, and -2 when L is both IsYvec and IsXvec. Axis-parallel lines compare one
        /// coordinate directly.
        /// </summary>
        public int CheckLineSide(C2line L)
        {
            double x1;
            if (L.IsYvec())
            {
                if (L.IsXvec())
                {
                    return -2;
                }
                else
                {
                    if (L.Ey - L.Sy >= Eps)
                    {
                        if (x - L.Sx >= Eps)
                        {
                            return -1;
                        }
                        else if (x - L.Sx <= -Eps)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if (x - L.Sx >= Eps)
                        {
                            return 1;
                        }
                        else if (x - L.Ex <= -Eps)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
            else
            {
                if (L.IsXvec())
                {
                    if (L.Ex - L.Sx >= Eps)
                    {
                        if (y - L.Sy >= Eps)
                        {
                            return 1;
                        }
                        else if (y - L.Sy <= -Eps)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if (y - L.Sy >= Eps)
                        {
                            return -1;
                        }
                        else if (y - L.Ey <= -Eps)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                else
                {
                    // x1 is the vertical offset of the point above the line at its own x, not a
                    // perpendicular distance. Above is left when the line runs rightward, so the
                    // signs flip when Ex < Sx. S(0,0), E(2,2) and point (0,1) give x1 = 1,
                    // returning 1.
                    x1 = y - ((L.Ey - L.Sy) / (L.Ex - L.Sx)) * (x - L.Sx) - L.Sy;
                    if (L.Ex - L.Sx >= Eps)
                    {
                        if (x1 >= Eps)
                        {
                            return 1;
                        }
                        else if (x1 <= -Eps)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if (x1 >= Eps)
                        {
                            return -1;
                        }
                        else if (x1 <= -Eps)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
        }
        public int CheckOnLine(C2line L)
        {
            return CheckOnLine(L.Lps, L.Lpe);
        }
        /// <summary>
        /// Returns 1 or 2 when the point coincides with ps or pe, and -1 when the cross product of
        /// the unit vectors from each end shows it off the line. Collinear points give 0 between
        /// the ends, 10 beyond ps and 20 beyond pe. With ps (0,0) and pe (2,0), (1,0) gives 0 and
        /// (-1,0) gives 10 since l1 = 1 &lt; l2 = 3.
        /// </summary>
        public int CheckOnLine(C2zahyo ps, C2zahyo pe)
        {
            C2zahyo vc = new C2zahyo(x - ps.Xp, y - ps.Yp);
            // Lengths are read before Vect normalises in place, after which both would be 1.
            double l1 = vc.Leng();
            if (vc.Vect() == 0) return 1;
            C2zahyo ve = new C2zahyo(x - pe.Xp, y - pe.Yp);
            double l2 = ve.Leng();
            if (ve.Vect() == 0) return 2;
            double lc = vc.x * ve.y - vc.y * ve.x;
            if (Math.Abs(lc) < Eps)
            {
				C2zahyo lv = vc - ve;
				if (lv.Leng() > Eps)
				{
					return 0;
				}
				else
				{
					if (l1 < l2)
					{
						return 10;
					}
					else
					{
						return 20;
					}
				}
			}
            else return -1;
        }
        /// <summary>
        /// With eps ≤ Eps, CheckOnLine's 10 and 20 become -1. Otherwise the point must lie inside a
        /// rectangle reaching eps past each end and to each side. Its corners run ps-right,
        /// ps-left, pe-left, pe-right of ps→pe, since Rctp2 from pe faces back toward ps. Inside,
        /// nearness within eps returns 1 for ps before 2 for pe, else 0.
        /// </summary>
        public int CheckAtLine(C2zahyo ps, C2zahyo pe, double eps)
        {
            if(eps <= Eps)
            {
                int n = CheckOnLine(ps, pe);
                if (n < 3) return n; else return -1;
            }
            else
            {
                C2zahyo[] p = new C2zahyo[4];
                p[0] = ps.Rctp2(pe, -eps, -eps);
                p[1] = ps.Rctp2(pe, -eps, eps);
                p[2] = pe.Rctp2(ps, -eps, eps);
                p[3] = pe.Rctp2(ps, -eps, -eps);
                C2Exform exf = new C2Exform(p);
                bool b = exf.IsInnerPoint(this);
                if (!b) return -1;
                if (Leng(ps) < eps) return 1; else if (Leng(pe) < eps) return 2; else return 0;
            }
        }
        /// <summary>
        /// Offsets the corner at this point: L2 is this→p2 shifted Lng to its left, L3 is this→p3
        /// shifted Lng to its right, and their crossing is returned. A nonzero LineCrss result
        /// falls back to the shifted point on L2. If only one neighbour coincides with this point,
        /// the other edge is shifted on the matching side.
        /// </summary>
        public C2zahyo MoveLin(C2zahyo p2, C2zahyo p3, double Lng)
        {
            if (Math.Abs(Lng) < Eps) return new C2zahyo(x, y);
            C2zahyo p = new C2zahyo(p2.x - x, p2.y - y);
            C2zahyo q = new C2zahyo(p3.x - x, p3.y - y);
            if (p.Leng() <= Eps && q.Leng() <= Eps) return new C2zahyo(x, y);
            if (p.Leng() <= Eps) return p2.CrossXY(p3, -Lng);
            if (q.Leng() <= Eps) return CrossXY(p2, Lng);
            C2line L2 = new C2line(this.CrossXY(p2, Lng), p2.CrossXY(this, -Lng));
            C2line L3 = new C2line(this.CrossXY(p3, -Lng), p3.CrossXY(this, Lng));
            C2zahyo pt;
            int n, m, k;
            k = L2.LineCrss(L3, out pt, out n, out m);
            if (k != 0) pt = CrossXY(p2, Lng);
            return pt;
        }
        /// <summary>
        /// Signed turn from the direction toward p1 to the direction toward p2, wrapped into (-π,
        /// π], with a narrow band around ±π returned as π. For p1 (1,-1) and p2 (1,1) about the
        /// origin, π/4 − 7π/4 = −3π/2, which wraps to π/2.
        /// </summary>
        public double GetRadian(C2zahyo p1, C2zahyo p2)
        {
            if (Leng(p1) < Eps || Leng(p2) < Eps)
            {
                return 0;
            }
            double dr = Ftan2(p2);
            dr -= Ftan2(p1);
            if (Math.Abs(dr) > 3.141591653589793 && Math.Abs(dr) < 3.1415936535897933)
            {
                return Math.PI;
            }
            if (dr < -Math.PI)
            {
                dr = 6.283185307179586 + dr;
            }
            if (dr > Math.PI)
            {
                dr -= 6.283185307179586;
            }
            return dr;
        }
        /// <summary>
        /// Moves pnts into a frame with this point at the origin and pnt2 on +x, negates y to
        /// mirror them, then appends the origin and the unmirrored pnt2, so the result has two more
        /// entries. ReverseYPoint negates x instead.
        /// </summary>
        public C2zahyo[] ReverseXPoint(C2zahyo pnt2, C2zahyo[] pnts)
        {
            C2zahyo[] p = new C2zahyo[pnts.Length + 2];
            double dr = -Ftan2(pnt2);
            int j;
            for (j = 0; j < pnts.Length; j++)
            {
                p[j] = new C2zahyo(pnts[j].Xp - x, pnts[j].Yp - y);
                p[j].Rotate(dr);
                p[j].Yp = -p[j].Yp;
            }
            p[j++] = new C2zahyo(0, 0);
            p[j] = new C2zahyo(pnt2.Xp - x, pnt2.Yp - y);
            p[j].Rotate(dr);
            return p;
        }
        public C2zahyo[] ReverseYPoint(C2zahyo pnt2, C2zahyo[] pnts)
        {
            C2zahyo[] p = new C2zahyo[pnts.Length + 2];
            double dr = -Ftan2(pnt2);
            int j;
            for (j = 0; j < pnts.Length; j++)
            {
                p[j] = new C2zahyo(pnts[j].Xp - x, pnts[j].Yp - y);
                p[j].Rotate(dr);
                p[j].Xp = -p[j].Xp;
            }
            p[j++] = new C2zahyo(0, 0);
            p[j] = new C2zahyo(pnt2.Xp - x, pnt2.Yp - y);
            p[j].Rotate(dr);
            return p;
        }
    }
}
