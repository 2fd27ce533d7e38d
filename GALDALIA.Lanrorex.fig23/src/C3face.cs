/*
 * Stores a triangle as three vertices that the face fills component by component from whatever
 * points it is given. TcVhei derives the face normal. The perpendicular foot, the line and segment
 * crossings, the offset along the normal, and the local frames that TcRdpt and TcDtrn use all
 * build on it to map flat 2D points onto the face's plane. Trans3D, Tc2lvc, TcMen2 and TcMen3
 * build helper faces from reordered or shifted vertices and then call those routines on them, so
 * the vertex order given to each helper decides which way its normal and frame face.
 */
using System;

namespace GALDALIA.Lanrorex.fig23 
{
    public class C3face
    {
    //共通乗数
    protected const double Eps = 0.0001;//　誤差

    // 3Dオブジェクトの３の頂点
    protected C3zahyo p1 = new C3zahyo();
    protected C3zahyo p2 = new C3zahyo();
    protected C3zahyo p3 = new C3zahyo();

    //　初期化A3
    public C3face() {}
    public C3face(C3zahyo p1, C3zahyo p2, C3zahyo p3)
    {
        // Only the components are copied, so later changes to the argument points do not reach the
        // face.
        this.p1.Xp = p1.Xp; this.p1.Yp = p1.Yp; this.p1.Zp = p1.Zp;
        this.p2.Xp = p2.Xp; this.p2.Yp = p2.Yp; this.p2.Zp = p2.Zp;
        this.p3.Xp = p3.Xp; this.p3.Yp = p3.Yp; this.p3.Zp = p3.Zp;
    }
    public C3face(C3face face)
    {
        // Reads the source face's x, y and z members directly, not through Xp, Yp and Zp.
        p1.Xp = face.p1.x; p1.Yp = face.p1.y; p1.Zp = face.p1.z;
        p2.Xp = face.p2.x; p2.Yp = face.p2.y; p2.Zp = face.p2.z;
        p3.Xp = face.p3.x; p3.Yp = face.p3.y; p3.Zp = face.p3.z;
    }
    public C3face(double x1,double y1,double z1, double x2,double y2,double z2, double x3,double y3,double z3)
    {
        p1.Xp=x1; p1.Yp=y1; p1.Zp=z1;
        p2.Xp=x2; p2.Yp=y2; p2.Zp=z2;
        p3.Xp=x3; p3.Yp=y3; p3.Zp=z3;
    }
    
    //                  アクセッサメソッド
        public C3zahyo Fp1
        { set {p1.Xp=value.Xp;p1.Yp=value.Yp;p1.Zp=value.Zp;}
          get {return new C3zahyo(p1);}}
        public C3zahyo Fp2
        { set {p2.Xp=value.Xp;p2.Yp=value.Yp;p2.Zp=value.Zp;}
          get {return new C3zahyo(p2);}}
        public C3zahyo Fp3
        { set {p3.Xp=value.Xp;p3.Yp=value.Yp;p3.Zp=value.Zp;}
          get {return new C3zahyo(p3);}}

    //　共通メソッド
    //                     座標の変更
        public void ChangeP1(C3zahyo p){p1.x=p.x; p1.y=p.y; p1.z=p.z;}
        public void ChangeP2(C3zahyo p){p2.x=p.x; p2.y=p.y; p2.z=p.z;}
        public void ChangeP3(C3zahyo p){p3.x=p.x; p3.y=p.y; p3.z=p.z;}
        public void Change(C3zahyo p1, C3zahyo p2, C3zahyo p3)
        {   this.p1.x=p1.x; this.p1.y=p1.y; this.p1.z=p1.z;
            this.p2.x=p2.x; this.p2.y=p2.y; this.p2.z=p2.z;
            this.p3.x=p3.x; this.p3.y=p3.y; this.p3.z=p3.z;
        }

    //
    // Ｃ＃言語の演算子オーバーロード
    //

    //     面３角形へのベクトルの足し算　複合演算
        public static C3face operator+(C3face fac1, C3face fac2)
        {	return(new C3face(  fac1.p1+fac2.p1,
                                fac1.p2+fac2.p2,
                                fac1.p3+fac2.p3));}
        /// <summary>
        /// Translates every vertex by p, and the reversed operand order below gives the same
        /// result.
        /// </summary>
        public static C3face operator+(C3face fac1, C3zahyo p)
        {	return(new C3face(  fac1.p1+p,
                                fac1.p2+p,
                                fac1.p3+p));}
        public static C3face operator+(C3zahyo p, C3face fac1)
        {	                return(
                              new C3face(fac1.p1+p,
                                        fac1.p2+p,
                                        fac1.p3+p));}
    //     面３角形へのベクトルの引き算　複合演算
        public static C3face operator-(C3face fac1, C3face fac2)
        {	return(new C3face(  fac1.p1-fac2.p1,
                                fac1.p2-fac2.p2,
                                fac1.p3-fac2.p3));}
        public static C3face operator-(C3face fac1, C3zahyo p)
        {	return(new C3face(  fac1.p1-p,
                                fac1.p2-p,
                                fac1.p3-p));}
        public static C3face operator-( C3zahyo p, C3face fac2)
        {	                return(new C3face(p-fac2.p1,
                                        p-fac2.p2,
                                        p-fac2.p3));}
    //     面３角形へのベクトルの掛け算　複合演算
        public static C3face operator*(C3face fac1, double dst)
        {	return(new C3face(  fac1.p1*dst,
                                fac1.p2*dst,
                                fac1.p3*dst));}

        //    面３角形の割り算   複合演算
        //      fac1 / dst
        public static C3face operator/(C3face fac1, double dst)
        {   if(Math.Abs(dst) > Eps)
            {    return(new C3face(fac1.p1/dst,fac1.p2/dst,fac1.p3/dst));
            } else
            {    return(new C3face(fac1.p1,fac1.p2,fac1.p3)); }
        }

    //          面３角形の向き
        //　　　戻り値  true：xy,xz,yz 面に３角形が乗っかっている  false：その他の向き
        public bool IsXYface()	// 0：ｚ座標が３角形の全頂点に等しい　など　３角形がXY平面に平行か？
        {	if(Math.Abs(p1.Zp-p2.Zp) < Eps && Math.Abs(p2.Zp-p3.Zp) < Eps) return true;
            else return false;
        }
        //        	 1：y座標が３角形の全頂点に等しい　など　３角形がXZ平面に平行か？
        public bool IsXZface()	
        { if(Math.Abs(p1.Yp-p2.Yp) < Eps && Math.Abs(p2.Yp-p3.Yp) < Eps) return true;
            else return false;
        }
        //	   	 2：ｘ座標が３角形の全頂点に等しい　など　３角形がYZ平面に平行か？
        public bool IsYZface()	
        { if(Math.Abs(p1.Xp-p2.Xp) < Eps && Math.Abs(p2.Xp-p3.Xp) < Eps) return true;
            else return false;
        }

    //面の法線ベクトル
        //　　　p1、p2、p3の向きを、外積の演算で導く
        public C3zahyo TcVhei()   //  p1、p2、p3の向きを外積で求める
		{	C3zahyo q = new C3zahyo(p2.Xp-p1.Xp,p2.Yp-p1.Yp,p2.Zp-p1.Zp);
			C3zahyo w = new C3zahyo(p3.Xp-p1.Xp,p3.Yp-p1.Yp,p3.Zp-p1.Zp);
			// The zero vector is returned here only when both edges from p1 are shorter than Eps.
			// A single short edge falls through to the Vect check below.
			if(q.Leng()<Eps && w.Leng()<Eps)return(new C3zahyo(0,0,0));
 	        C3zahyo e = q.Vgai(w);
			// Vect normalises the vector in place and returns 0 when it is too short for that, which
			// means the points are collinear.
			if(e.Vect() == 0)   return new C3zahyo(0,0,0);
			return e;
		}

    //　点から3次面への垂線の足を求める処理
		public C3zahyo TcMnas(C3zahyo p)
		{	double a,b,c, d;
			// a, b and c are the plane's normal components taken straight from the vertex
			// coordinates. For (0,0,0), (1,0,0) and (0,1,0) they come to (0,0,1).
			a =p1.Yp*(p2.Zp-p3.Zp)+p2.Yp*(p3.Zp-p1.Zp)+p3.Yp*(p1.Zp-p2.Zp);
			b =p1.Zp*(p2.Xp-p3.Xp)+p2.Zp*(p3.Xp-p1.Xp)+p3.Zp*(p1.Xp-p2.Xp);
			c =p1.Xp*(p2.Yp-p3.Yp)+p2.Xp*(p3.Yp-p1.Yp)+p3.Xp*(p1.Yp-p2.Yp);
			d=Math.Sqrt(a*a+b*b+c*c);
			// A collinear or collapsed triangle returns a copy of p1 as the foot.
			if(d < Eps)	return new C3zahyo(p1);
			a/=d;b/=d;c/=d;

			double t;
			// t is p's signed distance from the plane along the unit normal. In the example above,
			// p = (2,3,5) gives t = 5 and the foot (2,3,0); d is about 1 after normalising.
			t=p.Xp*a+p.Yp*b+p.Zp*c-a*p1.Xp-b*p1.Yp-c*p1.Zp;
			d=a*a+b*b+c*c;
			return new C3zahyo(p.Xp-t*a/d,p.Yp-t*b/d,p.Zp-t*c/d);
		}

        //        直線と交差する点を求める
        //　　　　  線分を両方向に延長して
        //  　　    3次面と交差する点を見つける
        //      戻り　０＝交点あり　１＝なし
		public int TcMenx(C3zahyo pL1, C3zahyo pL2, out C3zahyo pout)
		{	pout=new C3zahyo();
			double hat=-10000000;   //　探索線の延長量
            // Both ends are moved through TcLngs with hat, so the range [0,1] tested below spans
            // hat1 to hat2 rather than pL1 to pL2.
            C3zahyo hat1=pL1.TcLngs(pL2,hat);
			C3zahyo hat2=pL2.TcLngs(pL1,hat);

            C3zahyo Vhei=TcVhei();
			C3zahyo Vpnt=new C3zahyo(hat1.Xp-p1.Xp,hat1.Yp-p1.Yp,hat1.Zp-p1.Zp);//探索線のベクトル
			C3zahyo VL=hat2-hat1;

            // 　探索方向のベクトルが３次面と平行か？
            double a=Vhei.Vnai(VL);
            // A degenerate face gives a zero normal, so it also lands here as "no crossing".
            if(Math.Abs(a) < Eps)   return(1);
            double t=Vhei.Vnai(Vpnt);
            double t1=-t/a;
            // In either failure case, pout keeps the default point made above.
            if(t1 < 0 || t1 > 1)    return(1);
            pout=hat1+VL*t1;        return(0);
        }

        //      線分と面の交点
        //      戻り　０＝交点あり　戻り座標pout
        //            １＝なし
        //　　　　　　２＝平行で交点なし復帰
        //            ３＝交点が始点に重なる
        //            ４＝交点が終点に重なる
        public int TcMenx2(C3zahyo pL1, C3zahyo pL2, out C3zahyo pout)
        {
 	    	pout=new C3zahyo();
            C3zahyo Vhei=TcVhei();

            C3zahyo Vpnt = new C3zahyo(pL1.Xp-p1.Xp, pL1.Yp-p1.Yp, pL1.Zp-p1.Zp);//p1を始点にした探索始点のベクトル
            C3zahyo VL   =pL2-pL1;
            //     探索方向と面の法線の内積が０　平行に３次面上を進む
            double a = Vhei.Vnai(VL);
            // Code 2 also covers a degenerate face, whose normal is zero.
            if(Math.Abs(a) < Eps)   return(2);
            double b = Vhei.Vnai(Vpnt);
            double t = -b/a;
            // t is the crossing's place on the segment from pL1 to pL2, so only 0 to 1 counts.
            if(t < 0 || t>1)        return(1);
            pout=pL1+VL*t;          //　交点が見つかった
            
            // pout is already set when codes 3 and 4 are returned. As examples, t = 0.5 returns 0
            // at the midpoint, and t = 0.99995 returns 4.
            if(t < Eps) return 3;
            if(t > 0.9999) return(4);
            return(0);
        }

        // 面３角を法線方向に移動
        //　　　　             　　　戻り値：new C3face()　&　求めた３角形
		public C3face TcMnmv(double dst)
		{
			C3zahyo Vhei=TcVhei();
            // A collapsed face returns a face built by the default constructor.
            if(Vhei.Leng() < 0.001)return(new C3face());
			Vhei*=dst;
			return new C3face(p1+Vhei,p2+Vhei,p3+Vhei);
		}

        //　任意の角度ベクトルの出力
        //   　入力 面３角、回す角度
		//"     図形の局所座標系での回転半径のベクトル　を戻す
		//      nFgZ = p1p2:+1, p3p2:-1, 水平方向の決定
		//      nFgy = ベクトルがx-y平面に有る時右側+1, 左側-1  水平方向の決定
		//      rad ：上半球の角度は+, 下半球の角度は-で回す
		public C3zahyo TcRdpt(double rad, int nFgz, int nFgy)
		{	C3zahyo Vhei;
			// Any nFgz other than 1 builds the normal from the order p1, p3, p2.
			if(nFgz == 1)   Vhei = TcVhei();
            else    {  C3face wk1 = new C3face(p1,p3,p2);   Vhei=wk1.TcVhei();  }

            C3zahyo Vwk;                       // 横向きベクトルを作る
			// Any nFgy other than 1 uses the edge from p2 to p1.
			if(nFgy == 1)   Vwk =p2 - p1;
			else            Vwk =p1 - p2;
			C3zahyo Vyoko=Vhei.Vgai(Vwk);
			// Vyoko comes from the normal and the edge, and Vtate from Vyoko and the normal; all
			// three are normalised on the next line.
			C3zahyo Vtate=Vyoko.Vgai(Vhei);
			Vtate.Vect();	Vyoko.Vect();  Vhei.Vect();

            //　座標のスケーリング
			double dist = Vwk.Leng();
			// The new vector keeps the edge length and takes the angle rad in local coordinates.
			// rad 0 gives (dist,0,0), and rad π/2 gives (0,dist,0).
			Vwk = new C3zahyo( dist*Math.Cos(rad), dist*Math.Sin(rad), 0);

            //　引数のradをベクトルに適応
            C3zahyo dispV = new C3zahyo();
            // dispV serves only as the instance that calls TcRtrn.
            C3zahyo dispR = dispV.TcRtrn(Vtate,Vyoko,Vhei,Vwk);

            //　戻り値は求めたベクトルにp1座標を足す
			return dispR + p1;
		}

        //　図形の点ｎｕｍ個を３次元で回転
        //  入　nFgz : -1 で p2側の点とp3を入れ替える
        //      nZflg: -1 で p2をp1について反転する
        //      nNum :図形データ数
        //      Pin  :3Dに回す図形座標データの配列
	    //出    Pout : 面の傾きに添って求められた3D出力先座標。入力のz値は０とする
        //　　　雛形 TcDtrn( nFgz,nZflg,nNum,Pin,Pout)

		public void TcDtrn(int nFgz, int nZflg, int nNum, C2zahyo[] Pin, out C3zahyo[] Pout)
		{
			Pout=new C3zahyo[nNum];
            C3zahyo work2, work3;
			work2=p2;
            work3=p3;
			// nZflg −1 mirrors p2 through p1. For p1 (0,0,0) and p2 (1,0,0), work2 becomes
			// (−1,0,0).
			if(nZflg == -1) work2 = new C3zahyo(p1.Xp+p1.Xp-p2.Xp, p1.Yp+p1.Yp-p2.Yp, p1.Zp+p1.Zp-p2.Zp);
			// nFgz −1 gives the helper face the order p1, p3, work2.
			if(nFgz == -1)        { work3 = work2; work2 = p3; }
			C3face fac1 = new C3face(p1,work2,work3);
			C3zahyo Vhei = fac1.TcVhei();
			// Vlen always uses the stored p2, whatever the flags chose.
			C3zahyo Vlen = new C3zahyo(p1. Xp-p2. Xp,p1. Yp-p2. Yp,p1. Zp-p2. Zp);
			C3zahyo Vyoko = Vhei.Vgai(Vlen);
			C3zahyo Vtate = Vyoko.Vgai(Vhei);
			Vyoko.Vect();	Vhei.Vect();	Vtate.Vect();
			C3zahyo wkP1=new C3zahyo(0, 0, 0);
            C3zahyo Pin1= new C3zahyo();

            //  座標変換　PinからPoutへ
            for(int i=0; i<nNum; i++){
				 Pin1.Xp=Pin[i].Xp;
                 Pin1.Yp=Pin[i].Yp;
                 // Every input point is lifted onto the local plane with z = 0, and one Pin1
                 // object is reused for all points.
                 Pin1.Zp=0;             //　座標変換のz値作成
            // The axes go to TcRtrn in the order Vyoko, Vhei, Vtate, which differs from the order
            // TcRdpt uses.
            Pout[i]=wkP1.TcRtrn(Vyoko,Vhei,Vtate,Pin1)+p1;
            }
        }


        //　　３次元で回転　−　配列点を回して厚みth分法線方向にずらす処理
        public C3zahyo[] Trans3D(int idx1, int idx2, int idx3, C2zahyo[] pnt2, double th)
		{	C3face PipeFace = new C3face(Fp3, Fp2, Fp1);
			// The normal comes from the vertices in reverse order.
			C3zahyo PipeVhei = PipeFace.TcVhei();
			C3zahyo ta1 = PipeVhei + Fp2;
			// This helper plane holds the edge from p2 to p3 and the point one normal length off
			// p2, so it stands across the face along that edge.
			C3face PipeFace2 = new C3face(Fp2, ta1, Fp3);								  // 面
			// rad is the angle of pnt2[idx3] seen from pnt2[idx2], following the same Ftan pattern
			// as C2arc.
			double rad =  pnt2[idx3].Ftan(pnt2[idx2]);									// Pipeの向きの角度

			C2zahyo[] wk2 = new C2zahyo[pnt2.Length];
			for(int i = 0; i < pnt2.Length; i ++)
			{	wk2[i] = new C2zahyo(pnt2[i].x-pnt2[idx2].Xp,pnt2[i].y - pnt2[idx2].Yp);
				wk2[i].Rotate(-rad);
			}
			C3zahyo[] pnt3;						 // 返り値 point 3 タイプ。
			// With nZflg 1 and nFgz −1, TcDtrn builds its frame from the face (Fp2, Fp3, ta1), and
			// its Vlen becomes Fp2 − ta1.
			PipeFace2.TcDtrn(-1, 1, wk2.Length, wk2,  out pnt3);

			// A thickness within ±0.000001 leaves the points unshifted; otherwise each point moves
			// by th against PipeVhei.
			if(th < -0.000001 || th > 0.000001)									  // 厚み分ずらす
			{	for(int i = 0; i < pnt3.Length; i ++)
				{	pnt3[i] = pnt3[i] - PipeVhei * th;
				}
			}
			return pnt3;
		}


        /// <summary>
        /// Does the same as the overload above but never applies a thickness shift.
        /// </summary>
        public C3zahyo[] Trans3D(int idx1, int idx2, int idx3, C2zahyo[] pnt2)
        {	C3face PipeFace = new C3face(Fp3, Fp2, Fp1);
            C3zahyo PipeVhei = PipeFace.TcVhei();
            C3zahyo ta1 = PipeVhei + Fp2;
            C3face PipeFace2 = new C3face(Fp2, ta1, Fp3);								  // 面
            double rad =  pnt2[idx3].Ftan(pnt2[idx2]);									// Pipeの向きの角度

            C2zahyo[] wk2 = new C2zahyo[pnt2.Length];
            for(int i = 0; i < pnt2.Length; i ++)
            {	wk2[i] = new C2zahyo(pnt2[i].x-pnt2[idx2].Xp,pnt2[i].y - pnt2[idx2].Yp);
                wk2[i].Rotate(-rad);
            }
            C3zahyo[] pnt3;						 // 返り値 point 3 タイプ。
            PipeFace2.TcDtrn(-1, 1, wk2.Length, wk2,  out pnt3);
            return pnt3;
        }

        //     ３次面をCadの仕様向きに修正
        //        入力：現在の面のデータ
        //        出力：図面に表示するための正規化したデータ
        public C3face Tc2lvc()
        {	C3face work = new C3face(p2, p1, p3);
			C3zahyo naiseki = work.TcVhei();
			// dst sets how far the new vertices lie from p2.
			double dst = 10000;                 // 正規向きの３角形までの端の長さ
			C3zahyo np2 = new C3zahyo(p2);
			// np1 is a copy of p2 and stays unchanged, so the returned face always has p2 as its
			// middle vertex.
			C3zahyo np1 = new C3zahyo(p2);
			C3zahyo np3 = new C3zahyo(p2);
			if(naiseki. Leng()<= Eps)       // 平行関係設定
			{	C3zahyo a=p1-p2;
                // For a collapsed face, the two new vertices are pushed along axes chosen by the
                // direction of p1 − p2, with Tc2rvp as the last resort.
                if(a.IsZvec()){ np2.AddX(dst);      np3.AddY(dst);}
				else if(a.IsXvec()){np2.AddY(dst);  np3.AddZ(dst);}
				else if(a.IsYvec()){np2.AddX(dst);  np3.AddZ(dst);}
				else{np2=p2.Tc2rvp(p1,dst,10);      np3=p2.Tc2rvp(p1,dst,20);}
			}
			else
			{	np3=p2+naiseki*dst;             //  法線が求まった場合
                C3zahyo hei=p1.TcVdev(p2,p3); 	//  ３角面の法線の検索　
				// If hei is too short, the fallback face uses np2, which is still the copy of p2,
				// together with the new np3.
				if(hei. Leng()>Eps)  np2=p2+hei*dst;
				else
				{	C3face fc=new C3face(p1,np2,np3);
					hei=fc.TcVhei();
					np2 = p2 + hei * dst;
			    }
			}
			return(new C3face(np2, np1, np3));
		}

    //　　平行線３本の３次座標配列を作る
        public void TcMen2(     int nSuu,
                                    C3zahyo[] Pin,   //入
                                out C3zahyo[] Pout)   //出
        {
            Pout = new C3zahyo[nSuu];
            C3face fac2 = new C3face(p2, p1, p3);//前向演算2
            // fac3 is Tc2lvc applied to (p2, p1, p3), so fac3.Fp3 lies dst away from p1 along that
            // face's normal.
            C3face fac3= fac2.Tc2lvc();
              C3zahyo wP2;  C3zahyo wP3;
            for(int i=0; i<nSuu;i++)
			{	wP2=Pin[i]; wP3=wP2+p3-p1;
                C3face fac4 = new C3face(p2, p1, fac3.Fp3);
                // The return code from TcMenx is ignored, so a line that misses leaves Pout[i] at
                // a default point.
                fac4.TcMenx( wP2,    wP3,   out Pout[i]); 
            }
        }

    //　　面２角を立てて座標配列を作る（その２）
        public void TcMen3(     int nSuu,
                                    C3zahyo[] Pin,   //入
                                out C3zahyo[] Pout)   //出
        {
            Pout = new C3zahyo[nSuu];
            // wP4 lies straight below p1 in z, which makes fc2 a vertical plane through p1 and p2.
            C3zahyo wP4=new C3zahyo(p1.Xp, p1.Yp, p1.Zp-5000);
            C3face fc2 = new C3face(p2, p1, wP4);                                       //前向演算2
            C3zahyo wP2;  C3zahyo wP3;
            for(int i=0; i<nSuu;i++)
			{	wP2=  Pin[i]; wP3=wP2+p3-p1;
                fc2.TcMenx( wP2,    wP3,   out Pout[i]); 
            }
        }

        //　面２角を作る
        //戻り値 C3face　生成する２角形の面。回す角度rad。
		public  C3face LineAngleFace(C3zahyo[] pnt, double rad)
		{	if(pnt[0].LengXYZ(pnt[1]) < 0.001) return new C3face();
			// vhei_1 lies 100 units along this face's normal from pnt[0], assuming a unit normal.
			C3zahyo vhei_1 = TcVhei()*100 + pnt[0];
			C3face face = new C3face(pnt[0], pnt[1], vhei_1);
			C3zahyo vZ = face.TcVhei()*100 + pnt[0];
			C3face face2 = new C3face(pnt[0], vZ, vhei_1);
			// face2's first edge runs from pnt[0] to vZ, so TcRdpt turns a vector of that length
			// by rad around pnt[0].
			C3zahyo vRdpt = face2.TcRdpt(rad, 1, 1);
			return new C3face(vRdpt, pnt[0], pnt[1]);
		}
	}
}
