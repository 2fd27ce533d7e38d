/*
 * Collects static geometry helpers for points in 3D and on the XY plane, plus an internal tree
 * that hands out sequence numbers to named nodes. The distance routines and azm feed the frame
 * transforms daizhx and shozhx, which build a frame from an origin and two direction points.
 * rSetLines chains shozhx, azm, distance checks and daizhx to place the start, middle and end
 * points of a rounded corner. sip1 turns two XY segments into slopes with Tn and passes them to
 * sip for the line intersection, with 1.0e+20 marking failure. tTree keeps its nodes in one list
 * linked by indices and numbers them from a running counter that its constructor, getID and
 * getIDBar advance.
 */
using System;
using System.Collections.Generic;
using OBDENOR.Common.Mathematics;
using OBDENOR.MM3D.Model;
using OBDENOR.MM3D.Model.Entity;
//
//  M3Basic
//
namespace OBDENOR.MM3D.Control {
  //
  // 継承基底クラス：自由製図用
  //
  ///<summary>
  /// 3D演算静的メソッド群
  ///</summary>
  public class M3Basic {
    /// <summary>
    /// Pi and pi/2 rounded to nine decimals; every angle built from them, including the 2*pai wrap
    /// in azm, carries that rounding.
    /// </summary>
    private const double pai = 3.141592654;
    private const double hpai = 1.570796327;

    //=======
    //座標計算
    //=======
    /// <summary>
    /// XY平面角指定座標計算
    /// </summary>
    /// <param name="p0">座標</param>
    /// <param name="rt">角度</param>
    /// <param name="sl">距離</param>
    /// <returns>座標</returns>
    public static OBDENORPoint3D sxy(OBDENORPoint3D p0, double rt, double sl) {
      // Steps sl along the XY direction at angle rt (radians from +X) and keeps p0's Z; e.g. rt =
      // 0, sl = 5 gives (X+5, Y, Z), and a negative sl steps the opposite way.
      return new OBDENORPoint3D(p0.X + sl * Math.Cos(rt), p0.Y + sl * Math.Sin(rt), p0.Z);
    }
    /// <summary>
    /// 3次元方向指定点座標計算
    /// </summary>
    /// <param name="p0">座標</param>
    /// <param name="p1">方向点</param>
    /// <param name="sl">距離</param>
    /// <returns>座標</returns>
    public static OBDENORPoint3D sxyz(OBDENORPoint3D p0, OBDENORPoint3D p1, double sl) {
      // Only the direction from p0 toward p1 is kept after normalizing, so the result lies sl from
      // p0 on the line p0–p1 whatever the distance to p1.
      OBDENORVector3D vec = IxvaBex.GetVectorOfTwoPoint(p0, p1);
      OBDENORVector3D vN = vec.GetNormalizedVector();
      return new OBDENORPoint3D(p0.X + sl * vN.X, p0.Y + sl * vN.Y, p0.Z + sl * vN.Z);
    }
    //=========
    //距離演算
    //=========
    /// <summary>
    /// 3次元距離計算
    /// </summary>
    /// <param name="x1">点座標</param>
    /// <param name="y1">点座標</param>
    /// <param name="z1">点座標</param>
    /// <param name="x2">点座標</param>
    /// <param name="y2">点座標</param>
    /// <param name="z2">点座標</param>
    /// <returns>距離値</returns>
    public static double slg3d(double x1, double y1, double z1, double x2, double y2, double z2) {
      // Plain Euclidean distance; the other slg3d overloads repeat this formula for other point
      // types.
      return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1) + (z2 - z1) * (z2 - z1));
    }
    /// <summary>
    /// 3次元距離計算
    /// </summary>
    /// <param name="p1">点</param>
    /// <param name="p2">点</param>
    /// <returns>距離値</returns>
    public static double slg3d(MdPoint3DR p1, MdPoint3DR p2) {
      return Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y) + (p2.Z - p1.Z) * (p2.Z - p1.Z));
    }
    /// <summary>
    /// 3次元距離計算
    /// </summary>
    /// <param name="p1">点</param>
    /// <param name="p2">点</param>
    /// <returns>距離値</returns>
    public static double slg3d(OBDENORCoord3D p1, OBDENORCoord3D p2) {
      return Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y) + (p2.Z - p1.Z) * (p2.Z - p1.Z));
    }
    /// <summary>
    /// 3次元距離計算
    /// </summary>
    /// <param name="p1">点</param>
    /// <param name="p2">点</param>
    /// <returns>距離値</returns>
    public static double slg3d(OBDENORPoint3D p1, OBDENORPoint3D p2) {
      return Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y) + (p2.Z - p1.Z) * (p2.Z - p1.Z));
    }
    //
    /// <summary>
    /// 2次元距離計算
    /// </summary>
    /// <param name="x1">x座標</param>
    /// <param name="y1">y座標</param>
    /// <param name="x2">x座標</param>
    /// <param name="y2">y座標</param>
    /// <returns>距離値</returns>
    public static double slg2d(double x1, double y1, double x2, double y2) {
      // Same as slg3d with Z ignored, so points that differ only in height give 0.
      return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
    }
    /// <summary>
    /// 2次元距離計算
    /// </summary>
    /// <param name="p1">点</param>
    /// <param name="p2">点</param>
    /// <returns>距離値</returns>
    public static double slg2d(MdPoint3DR p1, MdPoint3DR p2) {
      return Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
    }
    /// <summary>
    /// 2次元距離計算
    /// </summary>
    /// <param name="p1">点</param>
    /// <param name="p2">点</param>
    /// <returns>距離値</returns>
    public static double slg2d(OBDENORPoint3D p1, OBDENORPoint3D p2) {
      return Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
    }
    /// <summary>
    /// 2次元距離計算
    /// </summary>
    /// <param name="p1">点</param>
    /// <param name="p2">点</param>
    /// <returns>距離値</returns>
    public static double slg2d(OBDENORCoord3D p1, OBDENORCoord3D p2) {
      return Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
    }
    //============
    //角度演算
    //============
    /// <summary>
    /// XY平面での２点の角度を求める関数（ラジアン）
    /// </summary>
    /// <param name="x1">始点X座標値</param>
    /// <param name="y1">始点Y座標値</param>
    /// <param name="x2">終点X座標値</param>
    /// <param name="y2">終点Y座標値</param>
    /// <returns>始点を原点とする終点直線の角度</returns>
    public static double azm(double x1, double y1, double x2, double y2) {
      // 折れ曲がり自動線等に利用するため
      // 方向角・象限角は使用しない。
      // SET AZIMUT;
      double azm0 = 0.0;
      // Coincident points skip the calculation and leave azm0 at 0, which the wrap below turns
      // into 2*pai.
      if (slg2d(x1, y1, x2, y2) > 0.0) {
        double deg;
        // Divides by the larger of the two differences, so the quotient stays within ±1 and never
        // divides by a near-zero value.
        if (Math.Abs(x2 - x1) >= Math.Abs(y2 - y1)) {
          // Here atan(dy/dx) lies in [-pi/4, pi/4], covering directions near ±X; pai is added for
          // leftward points, e.g. (0,0)->(-1,0) gives 0 + pai = pai.
          deg = (y2 - y1) / (x2 - x1);
          azm0 = Math.Atan(deg);
          if (x2 < x1) {
            azm0 = azm0 + pai;
          }
        }
        else {
          // Near-vertical directions use the inverse slope: pi/2 - atan(dx/dy), e.g. (0,0)->(0,1)
          // gives hpai and (0,0)->(0,-1) gives hpai + pai.
          deg = (x2 - x1) / (y2 - y1);
          azm0 = hpai - Math.Atan(deg);
          if (y2 < y1) {
            // 3rd or 4th quadrant
            azm0 = azm0 + pai;
          }
        }
      }
      // Wraps zero and negative angles up by 2*pai, so results lie in (0.0001, 2*pai + 0.0001];
      // due +X returns 2*pai rather than 0, and (0,0)->(1,-1) gives -pi/4 + 2*pai = 7*pi/4.
      if (azm0 <= 0.0001) {
        azm0 = azm0 + 2 * pai;
      }
      return azm0;
    }
    /// <summary>
    /// XY平面での２点の角度を求める関数（ラジアン）
    /// </summary>
    /// <param name="p1">始点座標</param>
    /// <param name="p2">終点座標</param>
    /// <returns>始点を原点とする終点直線の角度</returns>
    public static double azm(OBDENORPoint3D p1, OBDENORPoint3D p2) {
      // Only X and Y are passed on; Z of both points is ignored.
      return azm(p1.X, p1.Y, p2.X, p2.Y);
    }
    /// <summary>
    /// XY平面での原点と２点の角度を求める関数（ラジアン）
    /// </summary>
    /// <param name="x2">終点X座標値</param>
    /// <param name="y2">終点Y座標値</param>
    /// <returns>原点とする終点直線の角度</returns>
    public static double azm(double x2, double y2) {
      // Angle of the point seen from the origin, with the same range and the same 2*pai for due +X
      // as the four-argument form.
      return azm(0.0, 0.0, x2, y2);
    }
    /// <summary>
    /// XY平面での原点と２点の角度を求める関数（ラジアン）
    /// </summary>
    /// <param name="p2">終点座標</param>
    /// <returns>原点とする終点直線の角度</returns>
    public static double azm(OBDENORPoint3D p2) {
      return azm(0.0, 0.0, p2.X, p2.Y);
    }
    //===========
    //    以下は
    //       M3Csm から移植
    //===========
    /// <summary>
    /// 任意座標系から基準座標系への変換
    /// </summary>
    /// <param name="p0">原点座標</param>
    /// <param name="p1">方向点座標１</param>
    /// <param name="p2">方向点座標２</param>
    /// <param name="il">方向点種別</param>
    /// <param name="pi">変換点座標</param>
    /// <returns>変換後の座標</returns>
    public static OBDENORPoint3D daizhx(OBDENORPoint3D p0, OBDENORPoint3D p1, OBDENORPoint3D p2, int il, OBDENORPoint3D pi) {
      // The local X axis points from p0 toward p1.
      OBDENORVector3D v1 = IxvaBex.GetVectorOfTwoPoint(p0, p1);
      OBDENORVector3D v2;
      // With il == 1 v2 points toward p2, otherwise it is reversed; reversing flips the normal v3
      // and with it the local Y axis v4, while X stays.
      if (il == 1) {
        v2 = IxvaBex.GetVectorOfTwoPoint(p0, p2);
      }
      else {
        v2 = IxvaBex.GetVectorOfTwoPoint(p2, p0);
      }
      // v3, the exterior product of v1 and v2, is normal to the plane of p0, p1 and p2 and serves
      // as local Z; v4 from v3 and v1 lies in that plane across X and serves as local Y. p2 must
      // lie off the line p0–p1 for v3 to have a direction.
      OBDENORVector3D v3 = IxvaBexBase.GetExteriorProduct(v1, v2);
      OBDENORVector3D v4 = IxvaBexBase.GetExteriorProduct(v3, v1);
      OBDENORVector3D v1N = v1.GetNormalizedVector();
      OBDENORVector3D v4N = v4.GetNormalizedVector();
      OBDENORVector3D v3N = v3.GetNormalizedVector();
      // Local to base: each local coordinate of pi scales its unit axis and p0 is added back;
      // shozhx with the same p0, p1, p2 and il undoes this.
      double x5 = pi.X * v1N.X + pi.Y * v4N.X + pi.Z * v3N.X + p0.X;
      double y5 = pi.X * v1N.Y + pi.Y * v4N.Y + pi.Z * v3N.Y + p0.Y;
      double z5 = pi.X * v1N.Z + pi.Y * v4N.Z + pi.Z * v3N.Z + p0.Z;
      return new OBDENORPoint3D(x5, y5, z5);
    }
    /// <summary>
    /// 基準座標系から任意座標系への変換
    /// </summary>
    /// <param name="p0">原点座標</param>
    /// <param name="p1">方向点座標１</param>
    /// <param name="p2">方向点座標２</param>
    /// <param name="il">方向点種別</param>
    /// <param name="pi">変換点座標</param>
    /// <returns>変換後の座標</returns>
    public static OBDENORPoint3D shozhx(OBDENORPoint3D p0, OBDENORPoint3D p1, OBDENORPoint3D p2, int il, OBDENORPoint3D pi) {
      OBDENORVector3D v1 = IxvaBex.GetVectorOfTwoPoint(p0, p1);
      OBDENORVector3D v2;
      if (il == 1) {
        v2 = IxvaBex.GetVectorOfTwoPoint(p0, p2);
      }
      else {
        v2 = IxvaBex.GetVectorOfTwoPoint(p2, p0);
      }
      OBDENORVector3D v3 = IxvaBexBase.GetExteriorProduct(v1, v2);
      OBDENORVector3D v4 = IxvaBexBase.GetExteriorProduct(v3, v1);
      OBDENORVector3D v1N = v1.GetNormalizedVector();
      OBDENORVector3D v4N = v4.GetNormalizedVector();
      OBDENORVector3D v3N = v3.GetNormalizedVector();
      //
      OBDENORVector3D v0 = IxvaBex.GetVectorOfTwoPoint(p0, pi);
      // Base to local: the offset from p0 to pi is projected on each unit axis by dot products,
      // e.g. a point at distance d on the ray p0→p1 gives (d, 0, 0).
      double x5 = v0.X * v1N.X + v0.Y * v1N.Y + v0.Z * v1N.Z;
      double y5 = v0.X * v4N.X + v0.Y * v4N.Y + v0.Z * v4N.Z;
      double z5 = v0.X * v3N.X + v0.Y * v3N.Y + v0.Z * v3N.Z;
      return new OBDENORPoint3D(x5, y5, z5);
    }
    //
    /// <summary>
    /// rt回転後に移動点変換
    /// </summary>
    /// <param name="xi">対象座標Ｒ</param>
    /// <param name="yi">対象座標Ｒ</param>
    /// <param name="zi">対象座標Ｒ</param>
    /// <param name="p0">移動座標</param>
    /// <param name="rtx">rt回転角</param>
    /// <returns>変換後の座標値Ｒ</returns>
    public static OBDENORPoint3D rtrans(double xi, double yi, double zi, OBDENORPoint3D p0, double rtx) {
      //
      OBDENORVector3D vx = new OBDENORVector3D(Math.Cos(rtx), Math.Sin(rtx), 0);
      // The local Y axis is the X axis turned a further pi/2 in the XY plane.
      double rty = rtx + hpai;
      OBDENORVector3D vy = new OBDENORVector3D(Math.Cos(rty), Math.Sin(rty), 0);
      //
      OBDENORVector3D v0 = new OBDENORVector3D(xi - p0.X, yi - p0.Y, 0);
      // Expresses the XY offset from p0 in axes turned by rtx, i.e. rotates it by -rtx; e.g. rtx =
      // pi/2 and a point 1 along +Y of p0 gives (1, 0). Z is passed through as zi.
      double xo = v0.X * vx.X + v0.Y * vx.Y;
      double yo = v0.X * vy.X + v0.Y * vy.Y;
      double zo = zi;
      return new OBDENORPoint3D(xo, yo, zo);
    }
    //
    /// <summary>
    /// rt回転後に移動点：XY並行移動
    /// </summary>
    /// <param name="xi">対象座標Ｔ</param>
    /// <param name="yi">対象座標Ｔ</param>
    /// <param name="zi">対象座標Ｔ</param>
    /// <param name="p0">移動座標</param>
    /// <param name="rtx">rt回転角</param>
    /// <returns>変換後の座標値Ｔ</returns>
    public static OBDENORPoint3D trans(double xi, double yi, double zi, OBDENORPoint3D p0, double rtx) {
      //
      OBDENORVector3D vx = new OBDENORVector3D(Math.Cos(rtx), Math.Sin(rtx), 0);
      double rty = rtx + hpai;
      OBDENORVector3D vy = new OBDENORVector3D(Math.Cos(rty), Math.Sin(rty), 0);
      // 
      double xo = xi * vx.X + yi * vy.X + p0.X;
      double yo = xi * vx.Y + yi * vy.Y + p0.Y;
      // The output Z comes from p0, so zi does not affect the result.
      double zo = p0.Z;
      return new OBDENORPoint3D(xo, yo, zo);
    }
    //=========
    //面直線演算
    //=========
    /// <summary>
    /// 仮想面積演算
    /// </summary>
    /// <remarks>
    /// WireType=1
    ///    rp1:最終セグメントの始点
    ///    rp2:最終セグメントの終点
    ///    rp3:終了位置指定の終点
    /// WireType=0
    ///    rp1,rp2:最終セグメントが持つ始点と終点
    ///    rp3:終了位置指定の終点
    /// </remarks>
    /// <param name="iWireType">MdFaceWire.FaceWireType.Line:1 MdFaceWire.FaceWireType.Brace:0</param>
    /// <param name="srb">ブレース時のブレース半径</param>
    /// <param name="rp1">最終セグメントが持つ始点</param>
    /// <param name="rp2">最終セグメントが持つ終点</param>
    /// <param name="rp3">終了位置指定の終点</param>
    /// <param name="rsp">仮想始点 始点情報としてこの値が入っていて、演算後の値と置き換わる</param>
    /// <param name="rmp">中間点 演算後の値</param>
    /// <param name="rep">終点 演算後の値</param>
    public static int rSetLines(int iWireType, double srb, MdPoint3DR rp1, MdPoint3DR rp2, MdPoint3DR rp3,
                      out OBDENORPoint3D rsp, out OBDENORPoint3D rmp, out OBDENORPoint3D rep) {
      // Outputs start at the origin and stay there whenever a check below returns 1.
      rsp = new OBDENORPoint3D(0, 0, 0);
      rmp = new OBDENORPoint3D(0, 0, 0);
      rep = new OBDENORPoint3D(0, 0, 0);
      //
      OBDENORPoint3D p1 = new OBDENORPoint3D(rp1.X, rp1.Y, rp1.Z);
      OBDENORPoint3D p2 = new OBDENORPoint3D(rp2.X, rp2.Y, rp2.Z);
      OBDENORPoint3D p3 = new OBDENORPoint3D(rp3.X, rp3.Y, rp3.Z);
      //     
      OBDENORPoint3D pp = shozhx(p2, p3, p1, 1, p1);
      // Returns 1 when p1 lies within 1.0 of the line p2–p3, since there is no corner to round.
      if (Math.Abs(pp.Y) < 1.0) {
        return 1;
      }
      //
      OBDENORPoint3D p12;
      OBDENORPoint3D p13;
      // Second check in a frame along p1→p2: p3 must also lie at least 1.0 off that line.
      OBDENORPoint3D p5 = shozhx(p1, p2, p3, 1, p3);
      if (Math.Abs(p5.Y) < 1.0) {
        return 1;
      }
      //
      //　Angle:方向線Ｚ軸座標変換後の水平角を求める。
      double rp = azm(pp.X, pp.Y);
      double rd = rp2.R;
      if (iWireType == 0) {
        // For a brace, half of R plus srb is used as the rounding radius.
        rd = rd / 2 + srb; // ブレース用
      }
      // rs = rd / tan(rp/2) is the distance from the corner to each tangent point of a circle of
      // radius rd fitted into the angle; e.g. rp = pai/2 and rd = 100 give rs = 100.
      double rq = rp / 2;
      double rs = rd / Math.Tan(rq);
      // Tangent lengths under 5 are rejected.
      if (rs < 5) {
        return 1;
      }
      //       
      double r1 = slg3d(rp1.X, rp1.Y, rp1.Z, rp2.X, rp2.Y, rp2.Z);
      double r2 = slg3d(rp3.X, rp3.Y, rp3.Z, rp2.X, rp2.Y, rp2.Z);
      // Both legs must be at least rs long, else a tangent point would fall past a leg's far end.
      if (r1 < rs || r2 < rs) {
        return 1;
      }
      // 仮想始点 - 始点情報と置き換わり演算後の値となる
      p12 = new OBDENORPoint3D(rs* Math.Cos(rp), rs* Math.Sin(rp), 0);
      //
      OBDENORPoint3D pem = new OBDENORPoint3D(rs, 0, 0);
      //
      double rt = rd / Math.Sin(rq);
      double ru = rt - rd;
      p13 = new OBDENORPoint3D(ru* Math.Cos(rq), ru* Math.Sin(rq), 0);
      //    
      rsp = daizhx(p2, p3, p1, 1, p12); // 仮想始点 - 始点情報と置き換わり演算後の値となる
      rmp = daizhx(p2, p3, p1, 1, p13); // 中間点
      rep = daizhx(p2, p3, p1, 1, pem); // 終点
      //
      return 0;
    }
    /// <summary>
    /// 線分同士の交点
    /// </summary>
    /// <param name="p1">Line1直線始点</param>
    /// <param name="p2">Line1直線終点</param>
    /// <param name="p3">Line2直線始点</param>
    /// <param name="p4">Line2直線終点</param>
    /// <returns>交差点座標（エラー時は1.0e+20が設定される）</returns>
    public static OBDENORPoint3D sip1(OBDENORPoint3D p1, OBDENORPoint3D p2, OBDENORPoint3D p3, OBDENORPoint3D p4) {
      // 1.0e+20 marks failure and 1.0e-10 is the shortest XY length accepted.
      double y = 1.0e+20;
      double x = 1.0e-10;

      double lx = slg2d(p1, p2);
      double ln = slg2d(p3, p4);
      if (lx < x || ln < x) {
        // This early failure sets Z to 1.0e+20 too, while failures from sip leave Z at 0, so a
        // result is tested by X or Y.
        return new OBDENORPoint3D(y, y, y);
      }
      double T1 = Tn(p1, p2);
      double T2 = Tn(p3, p4);
      // Only p1, p3 and the slopes reach sip, so the lines are unbounded and the point may lie
      // outside both segments.
      return sip(p1, T1, p3, T2);
    }
    /// <summary>
    /// 線分同士の交点
    /// </summary>
    /// <param name="p1">Line1直線始点</param>
    /// <param name="t1">Line1傾き</param>
    /// <param name="p2">Line2直線始点</param>
    /// <param name="t2">Line2傾き</param>
    /// <returns>交差点座標</returns>
    public static OBDENORPoint3D sip(OBDENORPoint3D p1, double t1, OBDENORPoint3D p2, double t2) {
      double error = 1.0e+20;
      double top = 1.0e+10;
      double zah = 1.0e-5;

      double x;
      double y;
      // Slopes above 1.0e+10 count as vertical, which catches Tn's 1.0e+20 marker; a vertical line
      // fixes x and the other line gives y.
      if (Math.Abs(t1) > top) {
        x = p1.X;
        y = p2.Y + t2 * (p1.X - p2.X);
        // Two vertical lines are parallel and give the error marker.
        if (Math.Abs(t2) > top) {
          x = error;
          y = error;
        }
      } else {
        if (Math.Abs(t2) > top) {
          x = p2.X;
          y = p1.Y + t1 * (p2.X - p1.X);
        } else {
          // Slopes within 1.0e-5 of each other are treated as parallel.
          if (Math.Abs(t1-t2) < zah) {
            x = error;
            y = error;
          } else {
            // Solves t1(x - p1.X) + p1.Y = t2(x - p2.X) + p2.Y for x; e.g. t1 = 1 through (0,0)
            // and t2 = -1 through (2,0) give x = -2 / -2 = 1 and y = 1.
            x = (-t1 * p1.X + t2 * p2.X + p1.Y - p2.Y) / (t2 - t1);
            y = t1 * (x - p1.X) + p1.Y;
            // y is taken from the line with the smaller absolute slope, which keeps rounding in x
            // from being magnified.
            if (Math.Abs(t1) > Math.Abs(t2)) {
              y = t2 * (x - p2.X) + p2.Y;
            }
          }
        }
      }
      double sxx;
      double syx;
      // Coordinates larger than 1.0e+20 in size are replaced by the error marker; Z of the result
      // is always 0.
      if (Math.Abs(x) > error || Math.Abs(y) > error) {
        sxx = error;
        syx = error;
      }
      else {
        sxx = x;
        syx = y;
      }
      return new OBDENORPoint3D(sxx, syx, 0);
    }
    /// <summary>
    /// 傾き計算
    /// </summary>
    /// <param name="p1">始点</param>
    /// <param name="p2">終点</param>
    /// <returns>傾き</returns>
    public static double Tn(OBDENORPoint3D p1, OBDENORPoint3D p2) {
      double error = 1.0e+20;
      double zah = 1.0e-10;

      // |dx| under 1.0e-10 counts as vertical and returns 1.0e+20 in place of a slope, which sip
      // reads as vertical.
      if (Math.Abs(p1.X - p2.X) < zah) {
        return error;
      }
      else {
        return (p2.Y - p1.Y) / (p2.X - p1.X);
      }
    }
    /// <summary>
    /// 面法線ベクトル演算
    /// </summary>
    /// <param name="p1">面の座標１</param>
    /// <param name="p2">面の座標２</param>
    /// <param name="p3">面の座標３</param>
    /// <returns>法線ベクトル</returns>
    public static OBDENORPoint3D ExteriorTriangle(OBDENORPoint3D p1, OBDENORPoint3D p2, OBDENORPoint3D p3) {
      double a;
      double b;
      double c;
      double[] x = new double[3];
      double[] y = new double[3];
      // x is p2→p3 and y is p2→p1; their cross product follows the right-hand rule, e.g. p1 =
      // (0,1,0), p2 = origin, p3 = (1,0,0) gives (0,0,1).
      x[0] = p3.X - p2.X;
      x[1] = p3.Y - p2.Y;
      x[2] = p3.Z - p2.Z;
      y[0] = p1.X - p2.X;
      y[1] = p1.Y - p2.Y;
      y[2] = p1.Z - p2.Z;
      a = x[1] * y[2] - x[2] * y[1];
      b = x[2] * y[0] - x[0] * y[2];
      c = x[0] * y[1] - x[1] * y[0];
      // Collinear or coincident points give m = 0, and the divisions then yield NaN components.
      double m = Math.Sqrt(a * a + b * b + c * c);
      a = a / m;
      b = b / m;
      c = c / m;
      return new OBDENORPoint3D(a, b, c);
    }
    /// <summary> 
    /// 昇順ソート（下位の値から並ぶ）
    /// int  nv;       ソートデータ数（引数）
    /// double v1[];   ソート対象データ領域（引数）
    /// </summary>
    public static void sortUp(int nv, double[] v1) {
      // Fewer than two values need no sorting; nv must not exceed v1.Length.
      if (nv < 2) {
        return;
      }
      // Exchange sort in place over the first nv entries: after pass i, v1[i] holds the smallest
      // remaining value; entries past nv are untouched.
      for (int i = 0; i < (nv - 1); i++) {
        for (int ix = i + 1; ix < nv; ix++) {
          if (v1[ix] < v1[i]) {
            double wx = v1[i];
            v1[i] = v1[ix];
            v1[ix] = wx;
          }
        }
      }
    }
    /// <summary>
    /// 2点間距離の単位ベクトル
    /// </summary>
    /// <param name="p1">始点</param>
    /// <param name="p2">終点</param>
    /// <returns>単位ベクトル</returns>
    public static OBDENORPoint3D vectorUnit(OBDENORPoint3D p1, OBDENORPoint3D p2) {
      double x = p2.X - p1.X;
      double y = p2.Y - p1.Y;
      double z = p2.Z - p1.Z;
      // Equal points give dis = 0 and NaN components.
      double dis = Math.Sqrt(x * x + y * y + z * z);
      return new OBDENORPoint3D(x / dis, y / dis, z / dis);
    }
  }
  //
  //
  internal class tTree {
    /// <summary>
    /// Nodes refer to each other by index into this list: topNode holds one node's index and
    /// childList the indices of its children.
    /// </summary>
    public List<tnode> tList;
    /// <summary>
    /// Running counter whose current value becomes the number of each newly created node.
    /// </summary>
    int iSeq;
    //
    public tTree(int iTopNode, string cName, int nodeType, int ivSeq, string cvFullPath) {
      // Index 0 is the root; getID(string) starts its walk there.
      tList = new List<tnode>();
      iSeq = ivSeq;
      tList.Add(new tnode(iTopNode, cName, nodeType, iSeq, cvFullPath));
      // The counter moves past the root by 7 for node types 2 and 12 and by 5 otherwise, so the
      // first child is numbered after that gap.
      if (nodeType == 2 || nodeType == 12) {
        // Pipe
        iSeq = iSeq + 7;
      }
      else {
        // bimind,columnd 実体モデル
        iSeq = iSeq + 5;
      }
    }
    //
    public void sortSeq() {
      // Orders nodes by iSeq ascending; positions change, so topNode and childList indices
      // recorded earlier refer to the old order.
      tList.Sort(delegate(tnode mca1, tnode mca2) { return mca1.iSeq - mca2.iSeq; });
    }
    //
    public void addSeq(int ic) {
      // Moves only the counter for later nodes; existing nodes keep their numbers.
      iSeq = iSeq + ic;
    }
    //
    public void modifySeq(int ic) {
      iSeq = ic;
    }
    //
    public void modifyModelSeq(int ic) {
      // <MemberSeq>の修正
      int it = tList.Count;
      // MaterialKindの次の通し番号
      tList[it - 1].iSeq = ic;
    }
    //
    public void setData(int id, int ivSeq, string cv) {
      // An id of -1 selects the most recently added node; the getters below follow the same rule.
      if (id == -1) {
        id = tList.Count - 1;
      }
      // The entry is appended to that node's dataList with no check for duplicates.
      tList[id].dataList.Add(new ifcData(ivSeq, cv));
    }
    //
    public void setData(int ivSeq, string cv) {
      int id = tList.Count - 1;
      tList[id].dataList.Add(new ifcData(ivSeq, cv));
    }
    //
    public string getTopName(int id) {
      if (id == -1) {
        id = tList.Count - 1;
      }
      // topNode is an index into tList: the parent for nodes added by getID, and the constructor's
      // value for the root.
      int iTopID = tList[id].topNode;
      return tList[iTopID].cName;
    }
    //
    public string getName(int id) {
      if (id == -1) {
        id = tList.Count - 1;
      }
      return tList[id].cName;
    }
    //
    public string getFullName(int id) {
      if (id == -1) {
        id = tList.Count - 1;
      }
      return tList[id].cFullPath;
    }
    //
    public int getSeq(int id) {
      if (id == -1) {
        id = tList.Count - 1;
      }
      return tList[id].iSeq;
    }
    //
    public int getTopSeq(int id) {
      if (id == -1) {
        id = tList.Count - 1;
      }
      int iTopID = tList[id].topNode;
      return tList[iTopID].iSeq;
    }
    //
    public int getTopSeq() {
      int id = tList.Count - 1;
      int iTopID = tList[id].topNode;
      return tList[iTopID].iSeq;
    }
    // getID: a path below the top node
    public int getID(string cv) {
      // Walks a backslash-separated path from the root at index 0.
      return getID(cv, 0);
    }
    // getID
    public int getID(string cv, int id) {
      int it;
      // Splits at the first backslash; the first part is found or created under id and the rest
      // handled by recursion.
      int ix = cv.IndexOf('\\');
      if (ix == -1) {
        if (tList[id].childList.Count > 0) {
          foreach (int i0 in tList[id].childList) {
            if (tList[i0].cName == cv) {
              // An existing leaf returns 0 and changes nothing, so 0 means already present.
              return 0;
            }
          }
        }
        it = tList.Count;
        tList[id].childList.Add(it);
        string cw = tList[id].cFullPath + "-" + cv;
        // A new leaf takes the current counter and the parent's full path joined by "-"; the
        // counter is not advanced, so the next new node gets the same number unless it is moved
        // first.
        tList.Add(new tnode(id, cv, tnode.IFCDATA, iSeq, cw));
        return iSeq;
      }
      else {
        string c1 = cv.Substring(0, ix);
        string c2 = cv.Substring(ix + 1);
        if (tList[id].childList.Count > 0) {
          foreach (int i0 in tList[id].childList) {
            if (tList[i0].cName == c1) {
              // An existing intermediate node is reused and the walk continues below it.
              return getID(c2, i0);
            }
          }
        }
        it = tList.Count;
        tList[id].childList.Add(it);
        string cw = tList[id].cFullPath + "-" + c1;
        // A missing intermediate node takes the current number, the counter moves on by 7, and the
        // rest goes below it; e.g. with iSeq 10, "A\\B" on a fresh root adds A as 10 and B as 17,
        // returning 17, and a repeat call returns 0.
        tList.Add(new tnode(id, c1, tnode.IFCLOCAL, iSeq, cw));
        iSeq = iSeq + 7;
        return getID(c2, it);
      }
    }
    // getIDBar
    public int getIDBar(string cv, int id) {
      int it;         //order
      int ix;
      ix = cv.IndexOf('\\');

      if (ix == -1) {
        if (tList[id].childList.Count > 0) {
          foreach (int i0 in tList[id].childList) {
            if (tList[i0].cName == cv) {
              return 0;
            }
          }
        }
        it = tList.Count;
        tList[id].childList.Add(it);
        string cw = tList[id].cFullPath + "-" + cv;
        tList.Add(new tnode(id, cv, tnode.IFCDATA, iSeq, cw));
        // Adding a leaf directly under id marks that node as type 3; an existing leaf leaves the
        // type unchanged.
        tList[id].nodeType = 3;
        return iSeq;
      }
      else {
        string c1 = cv.Substring(0, ix);
        string c2 = cv.Substring(ix + 1);
        if (tList[id].childList.Count > 0) {
          foreach (int i0 in tList[id].childList) {
            if (tList[i0].cName == c1) {
              // Deeper levels continue through getID, so only a leaf added straight under the
              // starting node changes its parent's nodeType.
              return getID(c2, i0);
            }
          }
        }
        it = tList.Count;
        tList[id].childList.Add(it);
        string cw = tList[id].cFullPath + "-" + c1;
        tList.Add(new tnode(id, c1, tnode.IFCLOCAL, iSeq, cw));
        iSeq = iSeq + 7;
        return getID(c2, it);
      }
    }
  }
}
