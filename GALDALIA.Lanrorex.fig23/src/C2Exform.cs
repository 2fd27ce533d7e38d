/*
 * Holds a polygon as an ordered, closed list of C2zahyo vertices in PgnList, where the last vertex
 * joins back to the first, and offers editing, geometric tests and bounding-box queries on it.
 * Vertices enter through the constructors and SetData overloads. They are edited by index through
 * InsertPoint, ChangePoint, RemovePoint and the Trim methods, and read back through the indexer,
 * Points or GetData. The tests walk each edge from i to i+1 with a wrapping index, and IsOnLine
 * builds two offset copies with ExpanForm before asking IsInnerPoint about each. GetCornarPoint
 * combines GetMinMax with the private CheckPointY and CheckPointX pickers to estimate four corner
 * points.
 */
using System;
using System.Collections;

namespace GALDALIA.Lanrorex.fig23
{
    /// <summary>
    /// C2Exform の概要の説明です。
    /// </summary>
    public class C2Exform
    {
        /// <summary>
        /// Tolerance for treating two points as the same in Get_Pixd, and the smallest offset
        /// ExpanForm or IsOnLine treats as non-zero.
        /// </summary>
        protected const double Eps = 0.0001;
        /// <summary>
        /// Vertex list used by every member; each element is cast back to C2zahyo when read, so
        /// only C2zahyo values may be stored in it.
        /// </summary>
        protected ArrayList PgnList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public C2Exform()
        {
            PgnList = new ArrayList();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="num">点の数</param>
        /// <param name="p">C2zahyo構造体の配列(3次元以上）</param>
        public C2Exform(int num, C2zahyo[] p)
        {
            C2zahyo tmp;
            // Fewer than three points, or a count larger than the array, makes the constructor
            // return at once and copy nothing; otherwise only the first num entries are taken.
            if (num < 3 || num > p.Length) return;
            
            PgnList = new ArrayList();
            for (int i = 0; i < num; i++)
            {
                tmp = new C2zahyo(p[i]);
                PgnList.Add(tmp);
            }
        }
        /// <summary>
        ///  コンストラクタ
        /// </summary>
        /// <param name="p">C2zahyo構造体の配列 (3次元以上）</param>
        public C2Exform(C2zahyo[] p)
        {
            C2zahyo tmp;

            // Needs at least three points; a shorter array is not copied.
            if (p.Length < 3) return;
            PgnList = new ArrayList();
            for (int i = 0; i < p.Length; i++)
            {
                tmp = new C2zahyo(p[i]);
                PgnList.Add(tmp);
            }
        }
        /// <summary>
        /// C2zahyoをArrayListで格納する型の作成
        /// </summary>
        /// <param name="lst">C2zahyoをArrayListで格納する型</param>
        public C2Exform(ArrayList lst)
        {
            PgnList = new ArrayList();
            for (int i = 0; i < lst.Count; i++)
            {
                // Each element is cast to C2zahyo, so an element of any other type makes the cast
                // throw InvalidCastException.
                C2zahyo tmp = (C2zahyo)lst[i];
                PgnList.Add(tmp);
            }
        }

        /// <summary>
        /// 新しいインスタンスにコピーする
        /// </summary>
        /// <param name="pgn">コピー元</param>
        public C2Exform(C2Exform pgn)
        {
            PgnList = new ArrayList();
            for (int i = 0; i < pgn.PgnList.Count; i++)
            {
                // Reads through the indexer, which hands back a new C2zahyo built from the stored
                // vertex.
                C2zahyo tmp = pgn[i];
                PgnList.Add(tmp);
            }
        }
        /// <summary>
        /// 多角形の点の数
        /// </summary>
        public int Count
        {
            get { return PgnList.Count; }
        }
        /// <summary>
        /// 多角形の点
        /// </summary>
        public C2zahyo[] Points
        {
            // Builds a fresh typed array from the list on each read, so replacing elements of that
            // array leaves the polygon as it is.
            get { return (C2zahyo[])PgnList.ToArray(typeof(C2zahyo));}
        }
        /// <summary>
        /// 多角形の点にアクセスするインデックス
        /// </summary>
        public C2zahyo this[int idx]
        {
            get 
            {
                // An index outside 0..Count-1 yields a default C2zahyo instead of throwing; a
                // valid index returns a new C2zahyo made from the stored vertex.
                if (idx < 0 || idx >= PgnList.Count) return new C2zahyo();
                return new C2zahyo((C2zahyo)PgnList[idx]);
            }
            set
            {
                // Out-of-range writes are ignored; only Xp and Yp are taken from value, and the
                // updated point is stored back into the list.
                if (idx < 0 || idx >= PgnList.Count) return;
                C2zahyo tmp = (C2zahyo)PgnList[idx];
                tmp.Xp = value.Xp;
                tmp.Yp = value.Yp;
                PgnList[idx] = tmp;
            }
        }
        /// <summary>
        /// 多角形に増分を加える
        /// </summary>
        /// <param name="pgn">多角形</param>
        /// <param name="p">増分</param>
        /// <returns>新しい多角形</returns>
        public static C2Exform operator +(C2Exform pgn,C2zahyo p)
        {
            // Shifts each vertex by p through the indexer and builds the result with the array
            // constructor, leaving this polygon unchanged.
            C2zahyo[] tmp = new C2zahyo[pgn.Count];
            for (int i = 0; i < pgn.Count; i++)
            {
                tmp[i] = pgn[i] + p;
            }
            return new C2Exform(tmp);
        }
        /// <summary>
        /// 多角形に設定する
        /// </summary>
        /// <param name="p">多角形の点</param>
        public void SetData(C2zahyo[] p)
        {
            C2zahyo tmp;
            // This overload needs only two points, unlike the count-taking overload below; a
            // shorter array leaves the current vertices in place.
            if (p.Length < 2)return;

            PgnList.Clear ();
            for (int i = 0; i < p.Length; i++)
            {
                tmp = new C2zahyo(p[i]);
                PgnList.Add(tmp);
            }
        }
        /// <summary>
        /// 多角形に設定する
        /// </summary>
        /// <param name="num">点の数</param>
        /// <param name="p">多角形の点</param>
        public void SetData(int num, C2zahyo[] p)
        {
            C2zahyo tmp;
            // Makes no change when num is below three or exceeds the array length; otherwise the
            // old vertices are replaced by the first num points.
            if (num < 3 || num > p.Length) return;

            PgnList.Clear();
            for (int i = 0; i < num; i++)
            {
                tmp = new C2zahyo(p[i]);
                PgnList.Add(tmp);
            }
        }
        /// <summary>
        /// 多角形に設定する
        /// </summary>
        /// <param name="lst">C2zahyoをArrayListで格納する型</param>
        public void SetData(ArrayList lst)
        {
            // No minimum count here: an empty list clears the polygon.
            PgnList.Clear();
            for (int i = 0; i < lst.Count; i++)
            {
                C2zahyo tmp = new C2zahyo((C2zahyo)lst[i]);
                PgnList.Add(tmp);
            }
        }
        /// <summary>
        /// 多角形に設定する
        /// </summary>
        /// <param name="pgn">設定する多角形</param>
        public void SetData(C2Exform pgn)
        {
            // No minimum count here either: an empty source leaves this polygon empty.
            PgnList.Clear();
            for (int i = 0; i < pgn.PgnList.Count; i++)
            {
                C2zahyo tmp = new C2zahyo((C2zahyo)pgn.PgnList[i]);
                PgnList.Add(tmp);
            }
        }
        /// <summary>
        /// 多角形のデータを返す
        /// </summary>
        /// <param name="p">多角形</param>
        public int GetData(out C2zahyo[] p)
        {
            // An empty polygon gives a null array and 0; otherwise the return value equals the
            // length of p.
            if (PgnList.Count < 1)
            {
                p = null;
                return 0;
            }
            p = new C2zahyo[PgnList.Count];
            for (int i = 0; i < PgnList.Count; i++)
            {
                C2zahyo tmp = (C2zahyo)PgnList[i];
                // Writes into each array element in place, copying only X and Y.
                p[i].Xp = tmp.Xp;
                p[i].Yp = tmp.Yp;
            }
            return PgnList.Count;
        }
        /// <summary>
        /// 点を挿入する
        /// </summary>
        /// <param name="idx">挿入位置のインデックス</param>
        /// <param name="p">挿入する点</param>
        public void InsertPoint(int idx, C2zahyo p)
        {
            // The new point goes after idx, so -1 puts it first and Count-1 appends it; for 3
            // points, idx 1 places the new point at position 2.
            if (idx < -1 || idx >= PgnList.Count) return;
            C2zahyo pnt = new C2zahyo(p);
            PgnList.Insert(idx + 1, pnt);
        }
        /// <summary>
        ///  点を追加する
        /// </summary>
        /// <param name="p">追加する点</param>
        public void AddPoint(C2zahyo p)
        {
            C2zahyo tmp = new C2zahyo(p);
            PgnList.Add(tmp);
        }
        /// <summary>
        /// 既存の点を置き換える
        /// </summary>
        /// <param name="idx">置き換える点のインデックス</param>
        /// <param name="p">置き換える点</param>
        public void ChangePoint(int idx, C2zahyo p)
        {
            // Removes and re-inserts at the same index, so the other vertices keep their
            // positions; an invalid index changes nothing.
            if (!(idx < 0 || idx >= PgnList.Count))
            {
                PgnList.RemoveAt(idx);
                C2zahyo pnt = new C2zahyo(p);
                PgnList.Insert(idx, pnt);
            }
        }
        /// <summary>
        /// 多角形から点を削除する
        /// </summary>
        /// <param name="idx">削除する点のインデックス</param>
        public void RemovePoint(int idx)
        {
            // Refuses to remove once only two points remain, so removal never leaves fewer than
            // two.
            if (!(PgnList.Count >= 3)) return;
            if (!(idx >= 0 && idx <= PgnList.Count - 1)) return;
            PgnList.RemoveAt(idx);
        }
        /// <summary>
        /// 多角形の前部をトリミングする
        /// </summary>
        /// <param name="idx">トリミング位置のインデックス</param>
        public void TrimFirst(int idx)
        {
            if (!(PgnList.Count >= 3)) return;
            // Removes points 0..idx, which is idx+1 points, and the upper bound Count-3 keeps at
            // least two. Example: 5 points with idx 2 removes three and leaves two.
            if (!(idx >= 0 && idx <= PgnList.Count - 3)) return;
            PgnList.RemoveRange(0, idx + 1);
        }
        /// <summary>
        /// 多角形の後部をトリミングする
        /// </summary>
        /// <param name="idx">トリミング位置のインデックス</param>
        public void TrimLast(int idx)
        {
            // Points idx..Count-1 are removed, and idx runs from 2 to Count-3, so at least 2 points
            // are kept. Example: 5 points, idx 2 leaves 2.
            if (!(idx >= 2 && idx <= PgnList.Count - 3)) return;
            PgnList.RemoveRange(idx, PgnList.Count - idx);
        }
        /// <summary>
        /// 点を含む点のインデックスを調べる
        /// </summary>
        /// <param name="p">点</param>
        /// <returns>すでに存在するか？</returns>
        public int Get_Pixd(C2zahyo p)
        {
            // Returns the first vertex whose distance from p, as Leng measures it, is under Eps,
            // or -1 when none is that close.
            for (int i = 0; i < PgnList.Count; i++)
                if (p.Leng((C2zahyo)PgnList[i]) < Eps) return i;
            return -1;
        }
        /// <summary>
        /// 点を含む辺のインデックスを取得する
        /// </summary>
        /// <param name="p">点</param>
        /// <param name="nIdx">点を含む辺のインデックス</param>
        /// <returns>1=始点または終点と一致する点が存在する,0=始点と終点の間に点が存在する,-1=点が存在しない</returns>
        public int Get_PointIndex(C2zahyo p, out int nIdx)
        {
            nIdx = 0;
            int sw = 0;

            // Edge nIdx runs from vertex nIdx to the next one, and the last edge closes back to
            // vertex 0.
            for (nIdx = 0; nIdx < PgnList.Count; nIdx++)
            {
                if (nIdx >= PgnList.Count - 1)
                    sw = p.CheckOnLine((C2zahyo)PgnList[nIdx], (C2zahyo)PgnList[0]);
                else
                    sw = p.CheckOnLine((C2zahyo)PgnList[nIdx], (C2zahyo)PgnList[nIdx + 1]);

                if (sw == 1) break;
                // Code 2 moves nIdx to the following vertex, wrapping past the end to 0; for 4
                // points, a code 2 on closing edge 3 gives nIdx 0.
                if (sw == 2)
                {
                    nIdx = nIdx + 1;
                    if (nIdx == PgnList.Count) nIdx = 0;
                    break;
                }
                if (sw == 0) break;
            }
            // nIdx reaches Count only when no edge broke the loop, giving -1; codes 1 and 2 give
            // 1, and code 0 gives 0.
            if (nIdx >= PgnList.Count) return -1;
            else if (sw == 1 || sw == 2) return 1;
            else return 0;
        }
        /// <summary>
        /// 多角形を囲む四角形の座標を調べる
        /// </summary>
        /// <param name="min">最小点</param>
        /// <param name="max">最大点</param>
        public void GetMinMax(out C2zahyo min, out C2zahyo max)
        {
            // With fewer than two points both corners come back as default C2zahyo values.
            if (PgnList.Count < 2)
            {
                min = new C2zahyo();
                max = new C2zahyo();
                return;
            }
            // Starts from sentinels at plus and minus 1e20 so the first vertex replaces them;
            // coordinates beyond that range would not register.
            min = new C2zahyo(1e20, 1e20);
            max = new C2zahyo(-1e20, -1e20);
            for (int i = 0; i < PgnList.Count; i++)
            {
                C2zahyo tmp = (C2zahyo)PgnList[i];
                if (tmp.Xp > max.Xp) max.Xp = tmp.Xp;
                if (tmp.Yp > max.Yp) max.Yp = tmp.Yp;
                if (tmp.Xp < min.Xp) min.Xp = tmp.Xp;
                if (tmp.Yp < min.Yp) min.Yp = tmp.Yp;
            }
        }
        /// <summary>
        /// 多角形をずらす
        /// </summary>
        /// <param name="t">移動量</param>
        public C2Exform ExpanForm(double t)
        {
            C2zahyo[] pt;
            // A near-zero shift returns this same instance, not a copy, so changes made to the
            // result also change this polygon.
            if (Math.Abs(t) < Eps) return this;
            pt = new C2zahyo[PgnList.Count];
            // b tracks the next vertex and r the previous one, starting at the last vertex; both
            // wrap round to 0.
            int b = 1, r = PgnList.Count - 1;
            for (int i = 0; i < PgnList.Count; i++)
            {
                C2zahyo l = this[i];
                // Each vertex is moved by MoveLin using its next and previous neighbours with -t;
                // for 4 points vertex 0 uses 1 and 3, and vertex 3 uses 0 and 2.
                pt[i] = l.MoveLin(this[b++], this[r++], -t);
                if (b > PgnList.Count - 1) b = 0;
                if (r > PgnList.Count - 1) r = 0;

            }
            return new C2Exform(pt);
        }
        /// <summary>
        /// 多角形に点が含まれている場合、端点を含む
        /// </summary>
        /// <param name="p">点</param>
        /// <returns>含まれているか？</returns>
        public bool IsInnerPoint(C2zahyo p)
        {
            double tt = 0.0;
            int b = 1;
            for (int i = 0; i < PgnList.Count; i++)
            {
                // Adds the GetRadian value for every edge, including the closing edge from the
                // last vertex to the first.
                tt += p.GetRadian(this[i], this[b++]);
                if (b > PgnList.Count - 1) b = 0;
            }
            // Only the magnitude of the sum counts, so either vertex order works; a total below
            // 0.1 means outside.
            if (Math.Abs(tt) < 0.1) return false;
            else return true;

        }
        /// <summary>
        /// 多角形に誤差の範囲を考慮して点が含まれているか
        /// </summary>
        /// <param name="p">点</param>
        /// <param name="eps">誤差</param>
        /// <returns>含まれているか？</returns>
        public bool IsOnLine(C2zahyo p, double eps)
        {
            // Below Eps the test becomes a direct edge check: any CheckOnLine code from 0 to 9 on
            // any edge counts as on the line.
            if (eps < Eps)
            {
                int b = 1, sw;
                for (int i = 0; i < PgnList.Count; i++)
                {

                    sw = p.CheckOnLine(this[i], this[b++]);
                    if (sw >= 0 && sw < 10) return true;
                    if (b > PgnList.Count - 1) b = 0;
                }
                return false;
            }
            // Otherwise builds copies shifted by eps/2 and -eps/2 and reports true only when p is
            // inside the first but not the second, that is, inside the band between them.
            C2Exform d = ExpanForm(eps / 2.0);
            C2Exform e = ExpanForm(-eps / 2.0);
            bool t1 = d.IsInnerPoint(p);
            bool t2 = e.IsInnerPoint(p);
            if (t1 && !t2) return true;

            return false;
        }

        /// <summary>
        /// 線分が多角形のどの辺に属するか
        /// </summary>
        /// <param name="lin">线</param>
        public int GetSide(C2line lin)
        {
            // For each edge, compares both pairings of the edge ends with lin's ends and keeps the
            // edge with the smallest summed distance; ties keep the earlier edge, and an empty
            // polygon gives 0.
            double zz = 1e9;
            int ww = 1;
            int num = 0;

            for (int i = 0; i < PgnList.Count; i++)
            {
                double t1 = this[i].Leng(lin.Lps) + this[ww].Leng(lin.Lpe);
                double t2 = this[i].Leng(lin.Lpe) + this[ww++].Leng(lin.Lps);
                double t = Math.Min(t1, t2);
                if (t < zz)
                {
                    zz = t;
                    num = i;
                }
                if (ww > PgnList.Count - 1) ww = 0;
            }
            return num;
        }
        /// <summary>
        /// 多角形を右回りか
        /// </summary>
        /// <param name="p">点</param>
        public bool IsRightRotation(C2zahyo p)
        {
            double tt = 0.0;
            int b = 1;
            for (int i = 0; i < PgnList.Count; i++)
            {
                tt += p.GetRadian(this[i], this[b++]);
                if (b > PgnList.Count - 1) b = 0;
            }
            // Unlike IsInnerPoint the sign matters: only a sum of 0.1 or more returns true, so the
            // result depends on vertex order as well as on where p lies.
            if (tt < 0.1) return false;
            else return true;

        }
        /// <summary>
        /// 端点を求める
        /// </summary>
        /// <param name="DefEps">予想座標誤差</param>
        public C2zahyo[] GetCornarPoint(double DefEps)
        {

            C2zahyo min, max;
            // rp lists the bounding-box corners as (minX,maxY), (minX,minY), (maxX,minY),
            // (maxX,maxY), and every four-entry array below follows that order.
            GetMinMax(out min, out max);
            C2zahyo[] rp = { new C2zahyo(min.Xp, max.Yp), min, 
                    new C2zahyo(max.Xp, min.Yp), max };
            C2zahyo[][] pt = { new C2zahyo[4], new C2zahyo[4] }; //　点
            double[][] leng = { new double[4], new double[4] }; // 長さ
            for (int i = 0; i < 4; i++)
            {
                leng[0][i] = 1e20;
                leng[1][i] = 1e20;
            }
            for (int i = 0; i < PgnList.Count; i++)
            {
                // Each vertex is offered to both pickers: pt[0] breaks near-ties by Y and pt[1] by
                // X, each keeping its own best distances in leng.
                pt[0] = CheckPointY(pt[0], ref leng[0], rp, this[i], DefEps);
                pt[1] = CheckPointX(pt[1], ref leng[1], rp, this[i], DefEps);
            }
            C2zahyo[] ret = new C2zahyo[4];
            C2line l1, l2;
            int s1, s2;
            // Pairs the chosen points into four sides: max-Y side from pt[0][0] to pt[0][3], min-X
            // side from pt[1][0] to pt[1][1], and the min-Y and max-X sides likewise, then
            // intersects neighbouring sides.
            l1 = new C2line(pt[0][0], pt[0][3]);
            l2 = new C2line(pt[1][0], pt[1][1]);
            l1.LineCrss(l2, out ret[0], out s1, out s2);

            l1 = new C2line(pt[0][1], pt[0][2]);
            l1.LineCrss(l2, out ret[1], out s1, out s2);

            l2 = new C2line(pt[1][2], pt[1][3]);
            l1.LineCrss(l2, out ret[2], out s1, out s2);

            l1 = new C2line(pt[0][0], pt[0][3]);
            l1.LineCrss(l2, out ret[3], out s1, out s2);
            // ret holds the crossings in rp order; the flags returned by LineCrss are not read, so
            // each entry is whatever LineCrss writes for that pair.
            return ret;

        }
        private C2zahyo[] CheckPointY(C2zahyo[] p4, ref double[] leng,
             C2zahyo[] minmax, C2zahyo cp, double DefEps)
        {
            double[] eps = new double[4];

            // Both differences equal the box width, so all four windows are the smaller of width/3
            // and DefEps; for width 30 and DefEps 5 the window is 5.
            eps[0] = Math.Min(Math.Abs(minmax[3].Xp - minmax[0].Xp) / 3.0, DefEps);
            eps[3] = eps[0];
            eps[1] = Math.Min(Math.Abs(minmax[2].Xp - minmax[1].Xp) / 3.0, DefEps);
            eps[2] = eps[1];


            for (int i = 0; i < 4; i++)
            {
                double f = minmax[i].Leng(cp);
                // A vertex more than the window closer than the current best replaces it outright;
                // starting leng at 1e20 makes the first vertex win.
                if (leng[i] - eps[i] > f)
                {
                    p4[i] = cp;
                    leng[i] = f;
                }
                else if (leng[i] + eps[i] > f)
                {
                    // Within the window, corners 0 and 3 prefer the higher Y and corners 1 and 2
                    // the lower Y, recording the new distance even if it is slightly larger.
                    if ((i == 0 || i == 3) && (p4[i].Yp < cp.Yp))
                    {
                        p4[i] = cp;
                        leng[i] = f;

                    }
                    else if ((i == 1 || i == 2) && (p4[i].Yp > cp.Yp))
                    {
                        p4[i] = cp;
                        leng[i] = f;
                    }
                }
            }

            return p4;

        }
        private C2zahyo[] CheckPointX(C2zahyo[] p4, ref double[] leng, C2zahyo[] minmax, C2zahyo cp, double DefEps)
        {
            double[] eps = new double[4];

            // Here both differences equal the box height, so the window is the smaller of height/3
            // and DefEps.
            eps[0] = Math.Min(Math.Abs(minmax[0].Yp - minmax[1].Yp) / 3.0, DefEps);
            eps[1] = eps[0];
            eps[2] = Math.Min(Math.Abs(minmax[3].Yp - minmax[2].Yp) / 3.0, DefEps);
            eps[3] = eps[2];


            for (int i = 0; i < 4; i++)
            {
                double f = minmax[i].Leng(cp);
                if (leng[i] - eps[i] > f)
                {
                    p4[i] = cp;
                    leng[i] = f;
                }
                else if (leng[i] + eps[i] > f)
                {
                    // Within the window, corners 0 and 1 prefer the lower X and corners 2 and 3
                    // the higher X.
                    if ((i < 2) && (p4[i].Xp > cp.Xp))
                    {
                        p4[i] = cp;
                        leng[i] = f;
                    }
                    else if ((i > 1) && (p4[i].Xp < cp.Xp))
                    {
                        p4[i] = cp;
                        leng[i] = f;
                    }
                }
            }

            return p4;

        }
 

    }
}
