/*
 * Stores a circular arc as a centre, a radius and start and end angles in radians, on axes where x
 * grows to the right and y grows upward. The constructors turn centre-and-point input, or
 * chord-and-bulge input, into that form. The other methods read the same four fields to produce
 * points along the arc, circle–circle crossings, inside, ring and angle-range tests, and a
 * bounding box. DevArc and CheckAng treat the span as running counter-clockwise from Srad to Erad,
 * wrapping past a full turn when Erad is the smaller angle.
 */
using System;

namespace GALDALIA.Lanrorex.fig23 
{
    //　円弧の基本データ
    //          (実軸が左から右、虚軸が下から上）
    //　角度について、ラジアンを使用
    public class C2arc
    {
    //2次元用数値定数
        protected const double Eps = 0.0001;

    //　円弧の基本データ
        private C2zahyo cp = new C2zahyo(0,0);//　中心座標　（０，０）
        protected double r = 0;                   //　半径
        protected double Srad  = 0;               //　始点角度 rad
        protected double Erad  = 0;               //　終点角度 rad

    //　コンストラクタ
        public C2arc(){}
        public C2arc(C2zahyo p, double r)
        {	cp.Xp = p.Xp;  cp.Yp = p.Yp;
                // A radius at or below Eps is ignored, so r stays 0 instead of holding a near-zero
                // value; Cr's setter follows the same rule.
                if(r>Eps) this.r = r;
        }
        public C2arc(double x, double y, double r)      //　中心座標と半径から作る
        {	cp.Xp = x;  cp.Yp = y;
                if(r>Eps) this.r = r;
        }
        public C2arc(C2zahyo p, double r, double s, double e)   //　中心、半径、始点終点角度から作る
        {	cp.Xp = p.Xp;  cp.Yp = p.Yp;
                if(r>Eps) this.r = r;
            Srad = s;   Erad = e;
        }
        public C2arc(C2arc a)                //　コピーコンストラクタ
        {
            cp.x = a.cp.x;  cp.y = a.cp.y;
            r = a.r;                Srad = a.Srad;  Erad = a.Erad;
        }
        public C2arc(   //　中心座標、円弧の始、終点座標、回り方向から作る
            double cx, double cy, double sx, double sy, double ex, double ey, int muki)
        {
            cp.Xp = cx; cp.Yp = cy;
            C2zahyo a , b;
            // muki 1 keeps (sx,sy) as the start point, and any other value swaps the two ends, so
            // the arc covers the other side of the circle.
            if(muki == 1)
			{
                a = new C2zahyo(sx, sy);
				b = new C2zahyo(ex, ey);
			}
            else
			{
                b = new C2zahyo(sx, sy);
				a = new C2zahyo(ex, ey);
			}
            r = a.Leng(cp); Srad = a.Ftan(cp); Erad = b.Ftan(cp);
        }
        public C2arc(	//  コンストラクタ. 指定された中心点、開始点、終了点、回り方向を持つ円弧
            C2zahyo cp, C2zahyo sp, C2zahyo ep, int muki)
        {
            this.cp = new C2zahyo(cp);
            C2zahyo a , b;
            if(muki == 1) {a = new C2zahyo(sp); b = new C2zahyo(ep);}
            else     {b = new C2zahyo(sp); a = new C2zahyo(ep);   }
            r = sp.Leng(cp);   //  円弧の半径
            Srad = a.Ftan(cp); //  始点角度
            Erad = b.Ftan(cp); //  終点角度
        }
        public C2arc(   //　円弧・始点終点と膨らみ度合いから
            C2zahyo ps, C2zahyo pe, double bulge)
		{
			double a = ps.Leng(pe) / 2;                     //始点と終点の距離の半分
            // b = 2·atan(bulge), and d = a·tan(π/2 − |b|) is the offset handed to Rctp2; for bulge
            // 1, b = π/2 and d = 0, and for bulge tan(π/8), b = π/4 and d = a.
            double b = Math.Atan(bulge) * 2;                //膨らみ具合を角度にする

			double c = Math.Abs(b);
			//	cp = 円の中心
			double d = a * Math.Tan(0.5*Math.PI - c);
			// A negative bulge negates d before Rctp2 uses it, which moves the centre to the other
			// side.
			if (b < 0) d = 0 - d;
			cp = ps.Rctp2(pe,a,d);
	
			r = ps.Leng(cp); Srad = ps.Ftan(cp); Erad = pe.Ftan(cp);
			// A negative bulge runs clockwise from ps to pe, so the ends swap to keep Srad..Erad counter-clockwise.
			if (b < 0) { Srad = pe.Ftan(cp); Erad = ps.Ftan(cp); }
		}

    /*  アクセッサメソッド
        円弧の中心の座標
        円弧の半径
        円弧の始点角度
        円弧の終点角度
        円弧の始点
        円弧の終点*/
        public C2zahyo Ccp          {set{cp.Xp=value.Xp; cp.Yp=value.Yp;}
                                            // Returns a new C2zahyo built from cp rather than the
                                            // field itself, and the setter copies the two
                                            // components in.
                                            get {return new C2zahyo(cp);}}
        public double Cr            {set{if(value > Eps)  r = value;}
                                            get {return r;}}
        public double Csrad         {set{Srad = value;}     get {return Srad;}}
        public double Cerad         {set{Erad = value;}     get {return Erad;}}
        public C2zahyo Spoint
        {get {return new C2zahyo(cp.Xp+r*Math.Cos(Srad), cp.Yp+r*Math.Sin(Srad));}}
        public C2zahyo Epoint
        {get {return new C2zahyo(cp.Xp+r*Math.Cos(Erad), cp.Yp+r*Math.Sin(Erad));}}

    /*   DevArc
        円弧分割
         円弧の始点、終点を含む分割点を求める
        （分割数を引数とする）
        分割数が１未満なら空の配列を戻す  */
    
        public C2zahyo[] DevArc(  int num )
        {     
			double stad;	//   始角度
            double endd;    //   終角度
            double difa;    //   角度差(分割座標の)
            C2zahyo[] work;
            // Fewer than one division gives an empty array, not null.
            if(num<1)return(new C2zahyo[0]);

            //  開始角度と終了角度調整　角度半周：ｐｉ＝３．１４１６
            stad=Srad;
            // A negative angle is moved up by one turn before the two ends are compared.
            if (stad < 0)   stad += 2 * Math.PI;
            endd = Erad;
            if (endd < 0)   endd += 2 * Math.PI;
                  //   開始角度 >終了角度の場合、角度のずれを補正して終了角度に＋する
            if(Math.Abs(endd-stad)<Eps) difa = 2 * Math.PI;
            else {
                // When the end is below the start, the span wraps: for start 3π/2 and end 0, difa
                // = 2π + 0 − 3π/2 = π/2.
                if(endd>stad) difa = endd-stad;
                else           difa = 2*Math.PI+endd-stad;
            }

            // 　等分した幅の座標点を作る
            difa/= num+1;
            // There are num+2 points, so both ends are included. For start 0, end π/2 and num = 1,
            // the step is π/4 and the points sit at 0, π/4 and π/2.
            work=new C2zahyo[num+2];
            double  wrk=stad;
            for(int si=0;si<num+2;si++){
                work[si]=new C2zahyo(cp.Xp+r*Math.Cos(wrk),cp.Yp+r*Math.Sin(wrk));
                wrk+=difa;
            }
            return work;
        }
               //  円弧２個の交点を求める
        //　入力：c 相手の円弧、flg 中心線に対する方向(右左 -1,+１）
        //  出力：flgの相対方向の交点座標 を戻り座標に入れて戻す 
        public int NCirP(       C2arc c,   int flg,   out C2zahyo p)
        {
            // Returns -1 with a default point when the circles do not meet, and the single point
            // when they touch. Otherwise the first crossing is taken if its side of the
            // centre-to-centre line equals flg, else the second.
            C2zahyo[] Mario=CrossCircle(c, Eps);
            if( Mario.Length == 0) {p = new C2zahyo(); return(-1); }
            if(Mario.Length == 1) {p=Mario[0]; return(+1);}
            C2line centerline = new C2line(Ccp, c.Ccp);
            int sayuu = Mario[0].CheckLineSide( centerline );
            if(sayuu==flg) p=Mario[0]; else p=Mario[1];
            return(+1);
        }

        //32 2円の交点を求める
        public C2zahyo[] CrossCircle(C2arc cir, double eps)
        {	
            // r1 and r2 hold squared radii, and d1 is the squared distance between the centres;
            // concentric circles return an empty array.
            double r1 = Cr*Cr;
			double r2 = cir.Cr*cir.Cr;
			double x21 = cir.Ccp.Xp - Ccp.Xp;
			double y21 = cir.Ccp.Yp - Ccp.Yp;
			double d1  = x21*x21+y21*y21;
			if(d1 < eps) return new C2zahyo[0];
			double k1 = r2-r1;
			double r3 = r2+r1;
			// d2 equals ((R+S)²−D)(D−(R−S)²) for radii R, S and squared distance D. It is negative
			// when the circles lie apart or one lies inside the other.
			double d2 = 2*r3*d1-d1*d1-k1*k1;
			if(d2 < -eps) return new C2zahyo[0];
			double t1 = 0.5/d1;
			double t2 = 0.5-k1*t1;
			// (x,y) is the foot of the common chord on the centre line, found as the first centre
			// plus t2 times the centre offset.
			double x  = x21*t2+Ccp.Xp;
			double y  = y21*t2+Ccp.Yp;
			if(d2 < eps)
			{	C2zahyo[] result = new C2zahyo[1];
				result[0] = new C2zahyo(x,y);
				return result;
			}
			// For example, centres (0,0) and (6,0) with radius 5 give d2 = 2304, t2 = 0.5 and the
			// offset 48/72, so the results are (3,4) and (3,−4).
			d2 = t1*Math.Sqrt(d2);
			double dx = x21*d2;
			double dy = y21*d2;
			C2zahyo[] result2 = new C2zahyo[2];
			result2[0] = new C2zahyo(x-dy,y+dx);
			result2[1] = new C2zahyo(x+dy,y-dx);
			return result2;
		}

        //33　関連点と円弧の関別　-1=円弧の外  ０＝円弧上　＋１＝円弧内
        //　　　指定された点を調査（＝引数）　
        //      注：許容する誤差は１０－４
        public int CheckPnt(C2zahyo p)
        {	double work = p.Xp-cp.Xp;
			double chek = p.Yp-cp.Yp;
			double a = r*r-work*work-chek*chek;
			if(a > Eps) return 1;
			else if(a < -Eps) return -1;
			else return 0;
        }
   
        //34  幅のある円の輪の中に入るか
        public int CheckRing(C2zahyo p, double c)
        {	C2arc a ;
			// The point fails if it lies strictly inside the circle of radius r−c or strictly
			// outside radius r+c. If r−c is at or below Eps, that inner circle keeps r 0 and
			// excludes nothing.
			if(r >= Eps)
            {	a = new C2arc(cp, r-c);
				if(a.CheckPnt(p) == 1) return -1;
                a = new C2arc(cp, r+c);
				if(a.CheckPnt(p) == -1) return -1;
            } else
            {   if( (p.Xp-cp.Xp)*(p.Xp-cp.Xp)+(p.Yp-cp.Yp)*(p.Yp-cp.Yp)<Eps)return(1);
                return -1;
            }
			return 1;
        }

        //35　円弧の角度範囲の判定
        //　戻り値　1=範囲内　　-1=範囲外
        public int CheckArc(C2zahyo p, double c)
        {	double work = p.Ftan(cp);
			// When Srad exceeds Erad, the range wraps through angle zero, so the point qualifies
			// by being either above Srad−c or below Erad+c.
			if(Srad > Erad)
			{	if(Srad - c < work || Erad + c > work) return 1;
			}
			else
			{	if(Srad - c < work && Erad + c > work) return 1;
			}
			return -1;
        }

        //36  円弧の外接矩形の座標を求める
        //      引数 min:最小座標　max:最大座標
        
        public void RangeArc(out C2zahyo min , out C2zahyo max)
        {	double x1 = cp.Xp+r*Math.Cos(Srad);
			double y1 = cp.Yp+r*Math.Sin(Srad);
            double x2 = cp.Xp+r*Math.Cos(Erad);
			double y2 = cp.Yp+r*Math.Sin(Erad);
			min = new C2zahyo();
			max = new C2zahyo();
			if(x1 < x2)	{min.Xp = x1; max.Xp = x2;}
			else	    {min.Xp = x2; max.Xp = x1;}
			if(y1 < y2)	{min.Yp = y1; max.Yp = y2;}
			else	    {min.Yp = y2; max.Yp = y1;}
			//2、始点〜終点に軸方向の角度がある場合は更新
			if(CheckAng(0,Srad,Erad))         max.Xp = cp.Xp+r;
			if(CheckAng(0.5*Math.PI,Srad,Erad)) max.Yp = cp.Yp+r;
            if(CheckAng(Math.PI,Srad,Erad))   min.Xp = cp.Xp-r;
			if(CheckAng(1.5*Math.PI,Srad,Erad))min.Yp = cp.Yp-r;
        }

        //37  角度が始点〜終点の範囲内か判定
        private bool CheckAng(double a, double s, double e)
        {	double E = e;
            // E is raised to at least s, and A is folded into one turn from s. As an example, s =
            // 3π/2 and e = π/2 give E = 5π/2, and a = 0 becomes 2π, which falls inside the range.
            double A = a;
            while( E < s-Eps)  E += 2*Math.PI;  //π＝３．１４１５９２６５３６
            while( A < s-Eps)  A +=  2*Math.PI;
            while( A > s+2*Math.PI-Eps)  A -= 2*Math.PI;
            if(E+Eps >= A)    return true;
            return false;
        }
    }
}
