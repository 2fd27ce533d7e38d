/*
 * Represents a 2D line segment as a start point and an end point, and works on it with
 * tolerance-based geometry. The arithmetic operators build new segments by applying a point or
 * scalar to both endpoints. LineCrss finds where two segments' carrying lines meet and grades
 * where that point falls on each segment. LineBoxCut clips this segment against an axis-aligned
 * box using LineCrss, and rewrites its own endpoints in place. All comparisons share the tolerance
 * Eps.
 */
using System;

namespace GALDALIA.Lanrorex.fig23
{
	/// <summary>
	/// C2lineに関する処理をまとめたClass
	/// </summary>
	public class C2line
	{
		//一致判定の許容誤差
		protected const double Eps = 0.0001;
		//２次元空間の線分の始点と終点
		protected C2zahyo ps, pe;
		/***********
		constructor
		***********/
		public C2line()
		{
			ps = new C2zahyo();
			pe = new C2zahyo();
		}

		public C2line(double p1x, double p1y, double p2x, double p2y)
		{
			ps.Xp = p1x;
			ps.Yp = p1y;
			pe.Xp = p2x;
			pe.Yp = p2y;
		}

		public C2line(C2zahyo p1, C2zahyo p2)
		{
			ps.Xp = p1.Xp;
			ps.Yp = p1.Yp;
			pe.Xp = p2.Xp;
			pe.Yp = p2.Yp;
		}

		public C2line(C2line L)
		{
			ps.Xp = L.ps.x;
			ps.Yp = L.ps.y;
			pe.Xp = L.pe.x;
			pe.Yp = L.pe.y;
		}

		/*********
		property
		*********/
		public C2zahyo Lps
		{
			// Returns a new C2zahyo built from ps rather than ps itself. The setter copies the
			// coordinates, so the caller's object is not stored.
			get{return new C2zahyo(ps);}
			set
			{
				ps.Xp = value.Xp;
				ps.Yp = value.Yp;
			}
		}

		public C2zahyo Lpe
		{
			get{return new C2zahyo(pe);}
			set
			{
				pe.Xp = value.Xp;
				pe.Yp = value.Yp;
			}
		}

		public double Sx
		{
			get{return ps.Xp;}
			set{ps.Xp=value;}
		}

		public double Sy
		{
			get{return ps.Yp;}
			set{ps.Yp=value;}
		}

		public double Ex
		{
			get{return pe.Xp;}
			set{pe.Xp=value;}
		}

		public double Ey
		{
			get{return pe.Yp;}
			set{pe.Yp=value;}
		}

		/**********
		Method
		**********/
		/// <summary>
		/// 直線に対して，点を足す（オフセットを与える）
		/// </summary>
		/// <param name="L"></param>
		/// <param name="p"></param>
		/// <returns></returns>
		public static C2line operator+(C2line L, C2zahyo p)
		{
			return new C2line(L.ps+p, L.pe+p);
		}
		public static C2line operator+(C2zahyo p, C2line L)
		{
			return new C2line(L.ps+p, L.pe+p);
		}
		public static C2line operator-(C2line L, C2zahyo p)
		{
			return new C2line(L.ps-p, L.pe-p);
		}
		/// <summary>
		/// Subtracts each endpoint from p, so this is not the same as L - p. For example, p=(0,0)
		/// and L=(1,2)-(3,4) give (-1,-2)-(-3,-4).
		/// </summary>
		public static C2line operator-(C2zahyo p, C2line L)
		{
			return new C2line(p-L.ps, p-L.pe);
		}
		/// <summary>
		/// 直線にスケールをかける（大きさを大きくする）
		/// </summary>
		/// <param name="L"></param>
		/// <param name="d"></param>
		/// <returns></returns>
		public static C2line operator*(C2line L, double d)
		{
			// Scales about the origin, not about the segment: (1,1)-(2,3) times 2 gives
			// (2,2)-(4,6).
			return new C2line(L.ps*d, L.pe*d);
		}
		public static C2line operator/(C2line L, double d)
		{
			return new C2line(L.ps/d, L.pe/d);
		}
		/// <summary>
		/// 直線が一致するかどうか
		/// </summary>
		/// <param name="L1"></param>
		/// <param name="L2"></param>
		/// <returns></returns>
		public static bool operator==(C2line L1, C2line L2)
		{
			if(ReferenceEquals(L1, null) || ReferenceEquals(L2, null)) return ReferenceEquals(L1, L2);
			// Endpoints are compared in order, so a segment and its reverse are not equal.
			if((L1.ps == L2.ps) && (L1.pe == L2.pe))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		public static bool operator!=(C2line L1, C2line L2)
		{
			if(ReferenceEquals(L1, null) || ReferenceEquals(L2, null)) return !ReferenceEquals(L1, L2);
			if((L1.ps != L2.ps) || (L1.pe != L2.pe))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 直線自体が一致するかどうか
		/// </summary>
		/// <returns></returns>
		public override bool Equals(Object o)
		{
			if((((C2line)o).ps == ps) && (((C2line)o).pe == pe))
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
			// The sum does not depend on endpoint order, so reversed segments get the same hash.
			return this.ps.GetHashCode()+this.pe.GetHashCode();
		}
		/// <summary>
		/// 直線がX軸に平行であるかどうかを判定する
		/// </summary>
		/// <returns></returns>
		public bool IsXvec() 
		{
			double numYD;
			numYD = this.ps.Yp-this.pe.Yp;
			// For example, (0,0)-(5,0.00005) counts as parallel to the X axis.
			if(Math.Abs(numYD) < Eps) 
			{
				return true;
			}
			else 
			{
				return false;
			}
		}
		/// <summary>
		/// 直線がY軸と平行であるかどうかを判定する
		/// </summary>
		/// <returns></returns>
		public bool IsYvec()
		{
			double numXD;
			numXD = this.ps.Xp-this.pe.Xp;
			if(Math.Abs(numXD) < Eps)
			{
				return true; //Y軸に平行
			}
			else 
			{
				return false;
			}
		}
		/// <summary>
		/// 直線の始点を修正する
		/// </summary>
		/// <param name="p"></param>
		public void ChgPs(C2zahyo p)
		{
			this.ps.Xp = p.Xp;
			this.ps.Yp = p.Yp;
		}
		/// <summary>
		/// 直線の終点を修正する
		/// </summary>
		/// <param name="p"></param>
		public void ChgPe(C2zahyo p)
		{
			this.pe.Xp = p.Xp;
			this.pe.Yp = p.Yp;
		}
		/// <summary>
		/// 直線の長さを求める
		/// </summary>
		/// <returns></returns>
		public double Leng()
		{
			return Math.Sqrt((ps.Xp-pe.Xp)*(ps.Xp-pe.Xp)+(ps.Yp-pe.Yp)*(ps.Yp-pe.Yp));
		}
		/// <summary>
		/// 始点から終点を表すベクトルを求める
		/// </summary>
		/// <returns></returns>
		public C2zahyo Vect()
		{
			C2zahyo v = new C2zahyo(pe.Xp-ps.Xp, pe.Yp-ps.Yp);
			v.Vect ();// 単位ベクトルに変換
			return v;
		}
		/// <summary>
		/// 始点から終点を表すベクトルの傾きを求める
		/// </summary>
		/// <returns></returns>
		public double Ftan() 
		{
			return pe.Ftan(ps);
		}
		/// <summary>
		/// 線分が交わるかどうかを判定し，交点を求める
		/// </summary>
		/// <param name="L"></param>
		/// <param name="p"></param>
		/// <param name="style1"></param>
		/// <param name="style2"></param>
		/// <returns></returns>
		public int LineCrss(C2line L, out C2zahyo p, out int style1, out int style2)
		{
			style1 = 0; style2 = 0;
			p = new C2zahyo();

			// Lengths are kept because the direction vectors below are normalized. That makes r1
			// and r2 true distances from each start point.
			double A = this.Leng();
			double B = L.Leng();
			// 長さがゼロの線分
			if(A <= Eps || B <= Eps) return 3;

			double l1cosx = (this.pe.Xp-this.ps.Xp)/A;
			double l1sinx = (this.pe.Yp-this.ps.Yp)/A;
			double l2cosx = (L.pe.x-L.ps.x)/B;
			double l2sinx = (L.pe.y-L.ps.y)/B;
        	
			// The 2D cross product of the unit directions, which is the sine of the angle between
			// them. Near zero means the segments are parallel.
			double sincr = l1cosx*l2sinx-l1sinx*l2cosx;
			if(Math.Abs(sincr) < Eps)
			{
				// The dot product separates same-direction parallels (code 1) from opposite ones
				// (code 2). Either way, no point is computed and the style codes stay 0.
				double coscr = l1cosx*l2cosx+l1sinx*l2sinx;
				if(coscr >= Eps) return 1; // 同じ向きの平行
				else return 2; // 逆向きの平行
			}
        
			// ２直線の交点を算出
			double dpx = L.ps.x-this.ps.Xp;
			double dpy = L.ps.y-this.ps.Yp;
			// Solves ps1 + u1·r1 = ps2 + u2·r2 by crossing both sides with u2 (for r1) and with u1
			// (for r2). For example, (0,0)-(2,0) against (1,-1)-(1,1) gives r1=1, r2=1 and
			// p=(1,0), so both styles are 3.
			double r1 = (l2sinx*dpx - l2cosx*dpy)/sincr;
			double r2 = (l1sinx*dpx - l1cosx*dpy)/sincr;
			p.Xp = this.ps.Xp + l1cosx * r1;
			p.Yp = this.ps.Yp + l1sinx * r1;

			// 交点の位置が線分の内外どちらにあるか判定
			// 第1線分
			if(r1 < -Eps) style1 = 1; // OUTSIDE
			else if(r1 < Eps) style1 = 2; // START
			else if(r1 < A-Eps) style1 = 3; // INSIDE
			else if(r1 < A+Eps) style1 = 4; // END
			else style1 = 5; // OUTSIDE
			// 第2線分
			if(r2 < -Eps) style2 = 1; // OUTSIDE
			else if(r2 < Eps) style2 = 2; // START
			else if(r2 < B-Eps) style2 = 3; // INSIDE
			else if(r2 < B+Eps) style2 = 4; // END
			else style2 = 5; // OUTSIDE

			return 0;
		}
		/// <summary>
		/// 直線がboxの範囲で交わるときに，どちらの点を取り除くべきかを判断する
		/// </summary>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <returns></returns>
		public int LineBoxCut(C2zahyo min, C2zahyo max)
		{
			// Corners run min, (maxX,minY), max, (minX,maxY). The edges below are bottom, right,
			// top and left.
			C2zahyo[] pBox = new C2zahyo[4];
			pBox[0] = min;	
			pBox[1] = new C2zahyo(max.Xp, min.Yp);
			pBox[2] = max;
			pBox[3] = new C2zahyo(min.Xp, max.Yp);
			int pStyle, peStyle;
			pStyle = this.ps.PntBoxChk(pBox);
			peStyle = this.pe.PntBoxChk(pBox);
			// Both endpoints positive by PntBoxChk returns 0 without touching the segment.
			if(pStyle > 0 && peStyle > 0) return 0;

			C2line[] Lbox = new C2line[4];
			Lbox[0] = new C2line(pBox[0],pBox[1]);
			Lbox[1] = new C2line(pBox[1],pBox[2]);
			Lbox[2] = new C2line(pBox[3],pBox[2]);
			Lbox[3] = new C2line(pBox[0],pBox[3]);

			C2zahyo[] cp = new C2zahyo[2]; int count=0;
			for(int i=0;i<4;i++)
			{
				C2zahyo p;
				int style1=0,style2=0;
				if(this.LineCrss(Lbox[i], out p, out style1, out style2) == 0)
				{
					// Only crossings strictly inside both the segment and the edge are kept.
					// Crossings at a corner or at an endpoint are ignored. At most two are
					// collected.
					if(style1 == 3 && style2 == 3)
					{
						cp[count++] = p;
						if(count>1) break;
					}
				}
			}
			// No interior crossing and an endpoint reported negative returns -1, and nothing
			// changes.
			if(count==0 && (pStyle<0 || peStyle<0)) return -1;
			if(count>1)
			{
				// Both ends are replaced by the crossings in edge-scan order, so the direction of
				// the segment may flip.
				this.ps = cp[0];
				this.pe = cp[1];
				return 3; // BOTH
			}
			if(count>0)
			{
				// With one crossing, ps is checked first. The crossing replaces whichever endpoint
				// PntBoxChk reported as negative.
				if(pStyle < 0) 
				{
					this.ps = cp[0];
					return 1; // PS
				}
				if(peStyle < 0)
				{
					this.pe = cp[0];
					return 2; // PE
				}
			}
			return 0; // OTHER
		}
		public double LineRadCal(C2line L)
		{
			C2zahyo l1 = new C2zahyo(this.pe.Xp-this.ps.Xp,this.pe.Yp-this.ps.Yp);
			C2zahyo l2 = new C2zahyo(L.pe.x-L.ps.x,L.pe.y-L.ps.y);
			double	scalar = l1.Xp*l2.Xp+l1.Yp*l2.Yp;
			// A zero-length segment makes this 0/0, which is NaN. NaN fails both checks below, so
			// NaN is returned.
			double cos = scalar/(this.Leng()*L.Leng());
			// At or beyond ±1 (rounding can overshoot) the result is π or 0, so opposite-direction
			// segments give π. For example, (1,0) and (0,1) give a cosine of 0, so the angle is π/2
			// in radians.
			if(cos <= -1f) return Math.PI;
			if(cos >= 1f) return 0f;
			return Math.Acos(cos);
		}
	}
}
