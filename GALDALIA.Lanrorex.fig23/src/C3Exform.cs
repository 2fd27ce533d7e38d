/*
 * Keeps an ordered list of 3D points as a closed loop: wherever a method walks edges or triples,
 * the last point links back to the first. Points go in through the constructors, the SetData
 * overloads, SetReverseData and the insert, change, remove and trim methods. They come out through
 * the indexer, Points and GetData. FormVec asks GetBaseIndex for three well-spread vertices, which
 * it picks using CumulationLength. It then builds a C3face from them and returns its TcVhei
 * vector. TcMfac, GetDepression and TcOidx (through TcID10) all use that vector as their
 * reference, so they need at least three points.
 */
using System;
using System.Collections;

namespace GALDALIA.Lanrorex.fig23
{
    public class C3Exform
    {
        /// <summary>
        /// Tolerance for treating two points as the same in Get_Pixd, and for treating a vector or
        /// coordinate as zero in TcProj.
        /// </summary>
        protected const double Eps = 0.0001;
        /// <summary>
        /// Holds the points in loop order; every element is cast to C3zahyo when read.
        /// </summary>
        protected ArrayList PgnList;

        public C3Exform()
        {
            PgnList = new ArrayList();
        }

        /// <summary>
        /// Fewer than two input points leaves the list empty without throwing; otherwise each
        /// element becomes new C3zahyo(p[i]).
        /// </summary>
        public C3Exform(C3zahyo[] p)
        {
            PgnList = new ArrayList();

            C3zahyo pt;

            if (p.Length < 2) return;

            for (int i = 0; i < p.Length; i++)
            {
                pt = new C3zahyo(p[i]);
                PgnList.Add(pt);
            }
        }

        /// <summary>
        /// num must lie between 3 and p.Length inclusive: num 4 with a six-element array takes
        /// p[0]..p[3], while num 2 leaves the list empty.
        /// </summary>
        public C3Exform(int num, C3zahyo[] p)
        {
            PgnList = new ArrayList();

            C3zahyo pt;

            if (num < 3 || num > p.Length) return;

            for (int i = 0; i < num; i++)
            {
                pt = new C3zahyo(p[i]);
                PgnList.Add(pt);
            }
        }

        /// <summary>
        /// Adds the elements of lst as they are, without constructing new points; any element that
        /// is not a C3zahyo makes the cast throw InvalidCastException.
        /// </summary>
        public C3Exform(ArrayList lst)
        {
            PgnList = new ArrayList();

            C3zahyo pt;

            for (int i = 0; i < lst.Count; i++)
            {
                pt = (C3zahyo)lst[i];
                PgnList.Add(pt);
            }
        }

        /// <summary>
        /// Reads the source through its indexer, so each stored point is the new C3zahyo that the
        /// getter returns.
        /// </summary>
        public C3Exform(C3Exform frm)
        {
            PgnList = new ArrayList();

            C3zahyo pt;

            for (int i = 0; i < frm.PgnList.Count; i++)
            {
                pt = frm[i];
                PgnList.Add(pt);
            }
        }

        public int Count { get { return PgnList.Count; } }
        /// <summary>
        /// ToArray(typeof(C3zahyo)) gives a typed array in list order.
        /// </summary>
        public C3zahyo[] Points { get { return (C3zahyo[])PgnList.ToArray(typeof(C3zahyo)); } }

        /// <summary>
        /// Reading an index out of range returns a default new C3zahyo() instead of throwing, and
        /// writing one out of range is ignored. The getter returns a newly built point, so use the
        /// setter or ChangePoint to change a stored point.
        /// </summary>
        public C3zahyo this[int idx]
        {
            get
            {
                if (idx < 0 || idx >= PgnList.Count) return new C3zahyo();
                return new C3zahyo((C3zahyo)PgnList[idx]);
            }
            set
            {
                if (!(idx < 0 || idx >= PgnList.Count))
                {
                    // The coordinates are written into tmp, and tmp is then stored back into the
                    // list. If C3zahyo is a value type, the cast produces a separate value and the
                    // store-back is what keeps the change.
                    C3zahyo tmp = (C3zahyo)PgnList[idx];
                    tmp.Xp = value.Xp;
                    tmp.Yp = value.Yp;
                    tmp.Zp = value.Zp;
                    PgnList[idx] = tmp;
                }
            }
        }

        public void SetData(C3zahyo[] p)
        {
            C3zahyo pt;

            // The length check runs before Clear, so input that is too short leaves the current
            // points untouched.
            if (p.Length < 2) return;

            PgnList.Clear();
            for (int i = 0; i < p.Length; i++)
            {
                pt = new C3zahyo(p[i]);
                PgnList.Add(pt);
            }
        }

        public void SetData(int num, C3zahyo[] p)
        {
            C3zahyo pt;

            // Same num rule as the matching constructor; an invalid num keeps the old points.
            if (num < 3 || num > p.Length) return;

            PgnList.Clear();
            for (int i = 0; i < num; i++)
            {
                pt = new C3zahyo(p[i]);
                PgnList.Add(pt);
            }
        }

        /// <summary>
        /// No length check here, so an empty lst empties the loop.
        /// </summary>
        public void SetData(ArrayList lst)
        {
            C3zahyo pt;

            PgnList.Clear();
            for (int i = 0; i < lst.Count; i++)
            {
                pt = new C3zahyo((C3zahyo)lst[i]);
                PgnList.Add(pt);
            }
        }

        public void SetData(C3Exform pgn)
        {
            C3zahyo pt;

            PgnList.Clear();
            for (int i = 0; i < pgn.PgnList.Count; i++)
            {
                pt = new C3zahyo((C3zahyo)pgn.PgnList[i]);
                PgnList.Add(pt);
            }
        }

        /// <summary>
        /// Stores the points in reverse, so [A,B,C] becomes [C,B,A]. FormVec(Pnt, 1) uses this to
        /// compute its vector from the opposite traversal order.
        /// </summary>
        public void SetReverseData(C3zahyo[] p)
        {
            C3zahyo pt;

            if (p.Length < 2) return;

            PgnList.Clear();
            for (int i = p.Length - 1; i >= 0; i--)
            {
                pt = new C3zahyo(p[i]);
                PgnList.Add(pt);
            }
        }

        /// <summary>
        /// Returns the point count and fills a new array with the coordinates; an empty loop yields
        /// p = null and 0.
        /// </summary>
        public int GetData(out C3zahyo[] p)
        {
            C3zahyo pt;

            if (PgnList.Count < 1)
            {
                p = null;
                return 0;
            }

            p = new C3zahyo[PgnList.Count];
            for (int i = 0; i < PgnList.Count; i++)
            {
                pt = (C3zahyo)PgnList[i];
                p[i].Xp = pt.Xp;
                p[i].Yp = pt.Yp;
                p[i].Zp = pt.Zp;
            }
            return PgnList.Count;
        }

        public void InsertPoint(int idx, C3zahyo p)
        {
            // The point goes after idx: idx -1 inserts at the front, and idx Count-1 appends.
            if (!(idx >= -1 && idx <= PgnList.Count)) return;
            C3zahyo pt = new C3zahyo(p);

            PgnList.Insert(idx + 1, pt);
        }

        public void AddPoint(C3zahyo p)
        {
            C3zahyo pt = new C3zahyo(p);

            PgnList.Add(pt);
        }

        /// <summary>
        /// Replaces by RemoveAt then Insert at the same index, so the other points keep their
        /// positions; an out-of-range idx does nothing.
        /// </summary>
        public void ChangePoint(int idx, C3zahyo p)
        {
            if (!(idx < 0 || idx >= PgnList.Count))
            {
                PgnList.RemoveAt(idx);
                C3zahyo pt = new C3zahyo(p);
                PgnList.Insert(idx, pt);
            }
        }

        public void RemovePoint(int idx)
        {
            if (!(idx >= 0 && idx <= PgnList.Count - 1)) return;
            PgnList.RemoveAt(idx);
        }

        /// <summary>
        /// Removes indices 0..idx. The bound idx &lt;= Count-3 leaves at least two points: with
        /// Count 6 and idx 3, four points go and two remain.
        /// </summary>
        public void TrimFirst(int idx)
        {
            if (!(idx >= 0 && idx <= PgnList.Count - 3)) return;
            PgnList.RemoveRange(0, idx + 1);
        }

        /// <summary>
        /// Removes everything from idx to the end. idx from 2 keeps at least two points.
        /// </summary>
        public void TrimLast(int idx)
        {
            // The upper bound means the call only acts when at least three trailing points would
            // be removed: with Count 7 and idx 4, indices 4, 5 and 6 go.
            if (!(idx >= 2 && idx <= PgnList.Count - 3)) return;
            PgnList.RemoveRange(idx, PgnList.Count - idx);
        }

        /// <summary>
        /// Returns the first index whose point is within Eps of p by LengXYZ, or -1 if none is.
        /// </summary>
        public int Get_Pixd(C3zahyo p)
        {
            for (int i = 0; i < PgnList.Count; i++)
                if (p.LengXYZ((C3zahyo)PgnList[i]) < Eps) return i;
            return -1;
        }

        /// <summary>
        /// Tests each edge nIdx-&gt;nIdx+1 with CheckOnLine, and the last edge against point 0. A
        /// result of 1 stops at the edge's start index. A result of 2 stops at its end index, which
        /// wraps to 0 on the closing edge. A result of 0 stops with return 0. Example with four
        /// points: result 2 on edge 3-&gt;0 gives nIdx 0 and returns 1. If no edge stops the scan,
        /// nIdx is left at Count and the method returns -1.
        /// </summary>
        public int Get_PointIndex(C3zahyo p, out int nIdx)
        {
            nIdx = 0;
            int flg = 0;
            for (nIdx = 0; nIdx < PgnList.Count; nIdx++)
            {
                if (nIdx < PgnList.Count - 1) flg = p.CheckOnLine((C3zahyo)PgnList[nIdx], (C3zahyo)PgnList[nIdx + 1]);
                else flg = p.CheckOnLine((C3zahyo)PgnList[nIdx], (C3zahyo)PgnList[0]);

                if (flg == 1) break;
                else if (flg == 2)
                {
                    nIdx++;
                    if (nIdx == PgnList.Count) nIdx = 0;
                    break;
                }
                else if (flg == 0) break;
            }

            if (nIdx >= PgnList.Count) return -1;
            else if (flg == 1 || flg == 2) return 1;

            return 0;
        }

        /// <summary>
        /// Returns {min, max} per axis. Fewer than two points gives two default points. The
        /// ±1.0e+20 starting values are replaced by the first point. Example: (0,5,1) and (3,-2,4)
        /// give min (0,-2,1) and max (3,5,4).
        /// </summary>
        public C3zahyo[] GetMinMax()
        {
            C3zahyo[] minmax = new C3zahyo[2];

            if (PgnList.Count < 2)
            {
                minmax[0] = new C3zahyo();
                minmax[1] = new C3zahyo();
                return minmax;
            }

            minmax[0] = new C3zahyo(1.0e+20, 1.0e+20, 1.0e+20);
            minmax[1] = new C3zahyo(-1.0e+20, -1.0e+20, -1.0e+20);

            for (int i = 0; i < PgnList.Count; i++)
            {
                C3zahyo pt = (C3zahyo)PgnList[i];
                if (pt.Xp > minmax[1].Xp) minmax[1].Xp = pt.Xp;
                if (pt.Yp > minmax[1].Yp) minmax[1].Yp = pt.Yp;
                if (pt.Zp > minmax[1].Zp) minmax[1].Zp = pt.Zp;
                if (pt.Xp < minmax[0].Xp) minmax[0].Xp = pt.Xp;
                if (pt.Yp < minmax[0].Yp) minmax[0].Yp = pt.Yp;
                if (pt.Zp < minmax[0].Zp) minmax[0].Zp = pt.Zp;
            }

            return minmax;
        }

        /// <summary>
        /// Same bounds as the array overload, delivered through out parameters.
        /// </summary>
        public void GetMinMax(out C3zahyo min, out C3zahyo max)
        {
            if (PgnList.Count < 2)
            {
                min = new C3zahyo();
                max = new C3zahyo();
            }
            else
            {
                min = new C3zahyo(1.0e+20, 1.0e+20, 1.0e+20);
                max = new C3zahyo(-1.0e+20, -1.0e+20, -1.0e+20);

                for (int i = 0; i < PgnList.Count; i++)
                {
                    C3zahyo pt = (C3zahyo)PgnList[i];
                    if (pt.Xp > max.Xp) max.Xp = pt.Xp;
                    if (pt.Yp > max.Yp) max.Yp = pt.Yp;
                    if (pt.Zp > max.Zp) max.Zp = pt.Zp;
                    if (pt.Xp < min.Xp) min.Xp = pt.Xp;
                    if (pt.Yp < min.Yp) min.Yp = pt.Yp;
                    if (pt.Zp < min.Zp) min.Zp = pt.Zp;
                }
            }
        }

        public C3zahyo FormVec()
        {
            // The three vertices come from GetBaseIndex, so with more than three points the result
            // depends on the longest edge rather than on the first three points.
            int[] idx = GetBaseIndex();
            C3face frm = new C3face(this[idx[0]], this[idx[1]], this[idx[2]]);
            C3zahyo pt = frm.TcVhei();

            return pt;
        }

        public C3zahyo FormVec(C3zahyo[] Pnt, int flg)
        {
            // Builds a temporary loop so that this instance is left unchanged. flg 1 reverses the
            // order first. Fewer than two points leaves the temporary loop empty, because both
            // setters ignore such input.
            C3Exform pg = new C3Exform();
            if (flg == 1) pg.SetReverseData(Pnt);
            else pg.SetData(Pnt);
            return pg.FormVec();
        }

        /// <summary>
        /// Returns {0, a, b}. Vertex a is nearest to one third of the perimeter and vertex b
        /// nearest to two thirds, both measured from vertex 0 by CumulationLength. Unit square,
        /// Count 4: clen is [0,1,2,3,4], so div1 is about 1.333 and div2 about 2.667. At i=2,
        /// 2-1.333 is not below 1.333-1, so a=1. At i=3, 3-2.667 is below 2.667-2, so b=3. Result
        /// {0,1,3}. With three or fewer points the result is {0,1,2}.
        /// </summary>
        public int[] DevTriPointIndex()
        {
            int[] nIdx = new int[3];
            for (int i = 0; i < 3; i++) nIdx[i] = 0;

            double[] clen = CumulationLength();
            double div1 = clen[clen.Length - 1] / 3.0;
            double div2 = div1 * 2.0;

            if (Count > 3)
            {
                for (int i = 1; i < Count + 1; i++)
                {
                    if (clen[i] > div1 && nIdx[1] == 0)
                    {
                        // At i == 1 the crossing is on the first edge, so vertex 1 is taken rather
                        // than 0, keeping a apart from the start vertex.
                        if (i == 1) nIdx[1] = 1;
                        else if (clen[i] - div1 < div1 - clen[i - 1]) nIdx[1] = i;
                        else nIdx[1] = i - 1;
                    }
                    if (clen[i] > div2 && nIdx[2] == 0)
                    {
                        // i >= Count means the crossing lies on the closing edge back to vertex 0,
                        // so that edge's start vertex Count-1 is taken.
                        if (i >= Count) nIdx[2] = i - 1;
                        else if (clen[i] - div2 < div2 - clen[i - 1]) nIdx[2] = i;
                        else nIdx[2] = i - 1;

                        // When both thirds round to the same vertex, b moves one forward, or a
                        // moves one back if b is already the last vertex.
                        if (nIdx[2] == nIdx[1])
                        {
                            if (nIdx[2] < Count - 1) nIdx[2]++;
                            else nIdx[1]--;
                        }
                        break;
                    }
                }
            }
            else
            {
                nIdx[1] = 1;
                nIdx[2] = 2;
            }
            return nIdx;
        }

        /// <summary>
        /// The first two indices are the start and end vertices of the longest edge, including the
        /// closing edge, whose end is vertex 0. The third index is the remaining vertex with the
        /// largest sum of distances to those two. Rectangle (0,0),(4,0),(4,1),(0,1): the edges are
        /// 4,1,4,1, and strict &gt; keeps the first, giving {0,1}. Vertices 2 and 3 both sum to
        /// about 5.123, so 2 is kept. Result {0,1,2}.
        /// </summary>
        public int[] GetBaseIndex()
        {
            int[] baseIdx = new int[3];

            if (Count == 3)
            {
                baseIdx[0] = 0;
                baseIdx[1] = 1;
                baseIdx[2] = 2;
                return baseIdx;
            }

            double[] clen = CumulationLength();
            double max = 0.0;
            for (int i = 1; i < clen.Length; i++)
            {
                if (clen[i] - clen[i - 1] > max)
                {
                    baseIdx[0] = i - 1;
                    if (i == clen.Length - 1) baseIdx[1] = 0;
                    else baseIdx[1] = i;
                    max = clen[i] - clen[i - 1];
                }
            }

            max = 0.0;
            // Walks forward from the vertex after baseIdx[1], wrapping at Count, and stops on
            // reaching baseIdx[0], so neither base vertex can be chosen.
            int idx2 = baseIdx[1] + 1;
            if (idx2 >= Count) idx2 = 0;
            for (; idx2 != baseIdx[0]; )
            {
                double ydmx = this[baseIdx[0]].LengXYZ(this[idx2]) +
                  this[baseIdx[1]].LengXYZ(this[idx2]);
                if (ydmx > max)
                {
                    baseIdx[2] = idx2;
                    max = ydmx;
                }
                idx2++;
                if (idx2 == Count) idx2 = 0;
            }

            return baseIdx;
        }

        /// <summary>
        /// len[k] is the running length from vertex 0 to vertex k, and len[Count] adds the closing
        /// edge, giving the full perimeter. Unit square: [0,1,2,3,4]. With no points the result is
        /// [0].
        /// </summary>
        public double[] CumulationLength()
        {
            double[] len = new double[Count + 1];

            len[0] = 0.0;
            int i = 1;
            for (int j = 0; j < Count; j++)
            {
                // i stays one ahead of j and wraps to 0, so the last step measures the edge from
                // the last point back to the first.
                C3zahyo pt = this[i];
                len[j + 1] = len[j] + pt.LengXYZ(this[j]);
                i++;
                if (i > Count - 1) i = 0;
            }

            return len;
        }

        public C3zahyo TcID10() { return FormVec(); }


        /// <summary>
        /// Takes the first num points of p and passes them to FormVec with flg; num must not exceed
        /// p.Length.
        /// </summary>
        public C3zahyo TcID10(int num, C3zahyo[] p, int flg)
        {
            C3zahyo[] pgn = new C3zahyo[num];
            for (int i = 0; i < num; i++) pgn[i] = p[i];

            return FormVec(pgn, flg);
        }

        /// <summary>
        /// Returns the points shifted by the FormVec vector times dDst, so a negative dDst shifts
        /// the other way. Fewer than three points, or Vect returning 0, yields the points
        /// unshifted.
        /// </summary>
        public C3zahyo[] TcMfac(double dDst)
        {
            C3zahyo[] Pout = new C3zahyo[PgnList.Count];

            for (int i = 0; i < Count; i++) Pout[i] = new C3zahyo(this[i]);

            if (Count < 3) return Pout;

            C3zahyo Vnrm = FormVec();

            int nFlg = Vnrm.Vect();
            if (nFlg == 0) return Pout;

            Vnrm *= dDst;

            for (int i = 0; i < PgnList.Count; i++)
            {
                Pout[i].AddX(Vnrm.Xp);
                Pout[i].AddY(Vnrm.Yp);
                Pout[i].AddZ(Vnrm.Zp);
            }
            return Pout;
        }

        /// <summary>
        /// Writes into the caller's Pout, which must already hold at least Count elements. Returns
        /// Count, or 0 when Vect returns 0; in that case Pout still holds the unshifted
        /// coordinates.
        /// </summary>
        public int TcMfac(double dDst, ref C3zahyo[] Pout)
        {
            for (int i = 0; i < PgnList.Count; i++)
            {
                C3zahyo pt = (C3zahyo)PgnList[i];
                Pout[i].Xp = pt.Xp;
                Pout[i].Yp = pt.Yp;
                Pout[i].Zp = pt.Zp;
            }

            if (PgnList.Count < 3) return PgnList.Count;

            C3zahyo Vnrm = FormVec();

            int nFlg = Vnrm.Vect();
            if (nFlg == 0) return 0;

            Vnrm *= dDst;

            for (int i = 0; i < PgnList.Count; i++)
            {
                Pout[i].AddX(Vnrm.Xp);
                Pout[i].AddY(Vnrm.Yp);
                Pout[i].AddZ(Vnrm.Zp);
            }
            return PgnList.Count;
        }

        /// <summary>
        /// Builds vectors from P1, P2 and P3 and returns the points expressed in them. Vd runs from
        /// P1 to P2, and Vn is the C3face TcVhei vector; nFgz other than 1 swaps P2 and P3 when
        /// building the face. B1 and B2 then come from Vgai. The points are moved so P1 sits at the
        /// origin, then rotated about Z, Y and X. If P1 and P2 nearly coincide, or Vn is shorter
        /// than Eps, the points come back unmoved.
        /// </summary>
        public C3zahyo[] TcProj(C3zahyo P1, C3zahyo P2, C3zahyo P3, int nFgz)
        {
            C3zahyo[] Pout = new C3zahyo[this.Count];

            for (int i = 0; i < Count; i++) Pout[i] = new C3zahyo(this[i]);

            C3zahyo Vd = P2 - P1;
            double d = Vd.Leng();
            if (d < Eps) return Pout;

            C3face V12;
            if (nFgz == 1) V12 = new C3face(P1, P2, P3);
            else V12 = new C3face(P1, P3, P2);

            C3zahyo Vn = V12.TcVhei();
            if (Vn.Leng() < Eps) return Pout;

            C3zahyo B1 = Vn.Vgai(Vd);
            C3zahyo B2 = B1.Vgai(Vn);

            C3zahyo[] B = new C3zahyo[3];
            B[0] = B2;
            B[1] = B1;
            B[2] = Vn;

            C4matrix W = new C4matrix();
            W.Move(-P1.Xp, -P1.Yp, -P1.Zp);
            W.Transform(PgnList.Count, ref Pout);

            C3zahyo Z = new C3zahyo();
            double teta;
            // When B2 has almost no X or Y component, the Z rotation angle is set to 0 instead of
            // being taken from FtanZ.
            if (Math.Abs(B2.Xp) < Eps && Math.Abs(B2.Yp) < Eps) teta = 0.0;
            else teta = Z.FtanZ(B[0]);

            C4matrix W2 = new C4matrix();
            W2.RotateZ(teta);
            W2.Transform(PgnList.Count, ref Pout);
            // B is rotated together with the points, so the next angle is measured on the already
            // rotated vector; the final X rotation does not update B because nothing reads it
            // afterwards.
            W2.Transform(3, ref B);

            if (Math.Abs(B[0].Xp) < Eps && Math.Abs(B[0].Zp) < Eps) teta = 0.0;
            else teta = Z.FtanY(B[0]);

            W2.Init();
            W2.RotateY(teta);
            W2.Transform(PgnList.Count, ref Pout);
            W2.Transform(3, ref B);

            if (Math.Abs(B[1].Yp) < Eps && Math.Abs(B[1].Zp) < Eps) teta = 0.0;
            else teta = Z.FtanX(B[1]);

            W2.Init();
            // Unlike the Z and Y steps, the X rotation applies the negated angle.
            W2.RotateX(-teta);
            W2.Transform(PgnList.Count, ref Pout);

            return Pout;
        }

        /// <summary>
        /// Same transform as the array overload, written into the caller's Pout. It returns 0 on
        /// the degenerate cases, with Pout then holding the original coordinates; otherwise it
        /// returns Count.
        /// </summary>
        public int TcProj(C3zahyo P1, C3zahyo P2, C3zahyo P3, int nFgz, ref C3zahyo[] Pout)
        {
            for (int i = 0; i < Count; i++)
            {
                C3zahyo pt = (C3zahyo)PgnList[i];
                Pout[i].Xp = pt.Xp;
                Pout[i].Yp = pt.Yp;
                Pout[i].Zp = pt.Zp;
            }

            C3zahyo Vd = P2 - P1;
            double d = Vd.Leng();
            if (d < Eps) return 0;

            C3face V12;
            if (nFgz == 1) V12 = new C3face(P1, P2, P3);
            else V12 = new C3face(P1, P3, P2);

            C3zahyo Vn = V12.TcVhei();
            if (Vn.Leng() < Eps) return 0;

            C3zahyo B1 = Vn.Vgai(Vd);
            C3zahyo B2 = B1.Vgai(Vn);

            C3zahyo[] B = new C3zahyo[3];
            B[0] = B2;
            B[1] = B1;
            B[2] = Vn;

            C4matrix W = new C4matrix();
            W.Move(-P1.Xp, -P1.Yp, -P1.Zp);
            W.Transform(PgnList.Count, ref Pout);

            C3zahyo Z = new C3zahyo();
            double teta;
            if (Math.Abs(B2.Xp) < Eps && Math.Abs(B2.Yp) < Eps) teta = 0.0;
            else teta = Z.FtanZ(B[0]);

            C4matrix W2 = new C4matrix();
            W2.RotateZ(teta);
            W2.Transform(PgnList.Count, ref Pout);
            W2.Transform(3, ref B);

            if (Math.Abs(B[0].Xp) < Eps && Math.Abs(B[0].Zp) < Eps) teta = 0.0;
            else teta = Z.FtanY(B[0]);

            W2.Init();
            W2.RotateY(teta);
            W2.Transform(PgnList.Count, ref Pout);
            W2.Transform(3, ref B);

            if (Math.Abs(B[1].Yp) < Eps && Math.Abs(B[1].Zp) < Eps) teta = 0.0;
            else teta = Z.FtanX(B[1]);

            W2.Init();
            W2.RotateX(-teta);
            W2.Transform(PgnList.Count, ref Pout);

            return PgnList.Count;
        }

        /// <summary>
        /// Perimeter including the closing edge, equal to the last CumulationLength entry; an empty
        /// loop gives 0.
        /// </summary>
        public double LineLength()
        {
            double len = 0.0;
            int i = 1;
            for (int j = 0; j < PgnList.Count; j++)
            {
                C3zahyo pt = (C3zahyo)PgnList[j];
                len += pt.LengXYZ((C3zahyo)PgnList[i++]);
                if (i > PgnList.Count - 1) i = 0;
            }

            return len;
        }

        /// <summary>
        /// Walks edges forward from idx, adding their lengths until the running total passes half
        /// the perimeter, then returns whichever end of that edge is closer to the halfway mark.
        /// Unit square from idx 0: half is 2, and the total reaches 3 on edge 2-&gt;3. The
        /// overshoot of 1 is not below the shortfall of 0 before that edge, so the result is 2. If
        /// the total never passes half, idx + Count/2 wrapped into range is returned.
        /// </summary>
        public int DiagonalPoint(int idx)
        {
            double halflen = LineLength() / 2.0;
            double len = 0.0;
            int nxt1 = idx, nxt2 = idx + 1;
            for (int i = 0; i < PgnList.Count; i++)
            {
                if (nxt2 > PgnList.Count - 1) nxt2 = 0;
                C3zahyo pt = (C3zahyo)PgnList[nxt1];
                double ylen = pt.LengXYZ((C3zahyo)PgnList[nxt2]);
                len += ylen;
                if (len > halflen)
                {
                    // len-halflen is how far the edge end overshoots the midpoint, and
                    // halflen-(len-ylen) is how far its start falls short; ties go to nxt1.
                    if (len - halflen < halflen - len + ylen) return nxt2;
                    return nxt1;
                }
                nxt1++;
                if (nxt1 > PgnList.Count - 1) nxt1 = 0;
                nxt2++;
            }
            int idx2 = idx + PgnList.Count / 2;
            if (idx2 > PgnList.Count - 1) idx2 -= PgnList.Count;
            return idx2;
        }

        /// <summary>
        /// Returns the smallest LengXYZ from p to any point and its index; ties keep the earliest
        /// index, and an empty loop returns 1.0e+20 with idx 0.
        /// </summary>
        public double MinimumPoint(C3zahyo p, out int idx)
        {
            double min = 1.0e+20;
            idx = 0;

            for (int i = 0; i < PgnList.Count; i++)
            {
                double len = p.LengXYZ((C3zahyo)PgnList[i]);
                if (len < min)
                {
                    min = len;
                    idx = i;
                }
            }
            return min;
        }

        /// <summary>
        /// Searches every pair of a stored point and an element of p. idx1 is the loop index and
        /// idx2 the index into p.
        /// </summary>
        public double MinimumPoint(C3zahyo[] p, out int idx1, out int idx2)
        {
            double min = 1.0e+20;
            idx1 = 0;
            idx2 = 0;

            for (int i = 0; i < PgnList.Count; i++)
            {
                C3zahyo pt = (C3zahyo)PgnList[i];
                for (int j = 0; j < p.Length; j++)
                {
                    double len = p[j].LengXYZ(pt);
                    if (len < min)
                    {
                        min = len;
                        idx1 = i;
                        idx2 = j;
                    }
                }
            }

            return min;
        }

        /// <summary>
        /// Visits each vertex once as the middle of a triple, starting at vertex 1 and ending at
        /// vertex 0. TcRad3 is evaluated against the FormVec vector. A negative value opens a run;
        /// while a run is open, values below 1.0e-6 or above 3.1415925535897933 (negative ones
        /// included) extend it, and a value between them closes it. Each run lists its middle
        /// indices.
        /// </summary>
        public int[][] GetDepression()
        {
            ArrayList dlist = new ArrayList();
            C3zahyo ve = FormVec();

            int i1 = 0, i2 = 1, i3 = 2;
            int id = 0;

            ArrayList arr = new ArrayList();
            for (int k = 0; k < Count; k++)
            {
                C3zahyo p1 = this[i1];
                double teta = p1.TcRad3(this[i2], this[i3], ve);
                if (teta < 0 && id == 0)
                {
                    id = 1;
                    arr = new ArrayList();
                    arr.Add(i2);
                }
                else if ((teta < 1.0e-6 || teta > 3.1415925535897933) && id == 1)
                {
                    arr.Add(i2);
                }
                else if (teta > 1.0e-6 && teta < 3.1415925535897933 && id == 1)
                {
                    id = 0;
                    dlist.Add(arr);
                }

                // Count-2 is tested before Count-3, so the last two triples wrap as (Count-2,
                // Count-1, 0) and then (Count-1, 0, 1). With Count 5 the middles run 1,2,3,4,0.
                if (k == Count - 2)
                {
                    i1 = Count - 1;
                    i2 = 0;
                    i3 = 1;
                }
                else if (k == Count - 3)
                {
                    i1 = Count - 2;
                    i2 = Count - 1;
                    i3 = 0;
                }
                else
                {
                    i1 = k + 1;
                    i2 = k + 2;
                    i3 = k + 3;
                }
            }
            if (id == 1) dlist.Add(arr);

            if (dlist.Count >= 2)
            {
                int nFirst = (int)((ArrayList)dlist[0])[0];
                int nLastCnt = ((ArrayList)dlist[dlist.Count - 1]).Count;
                int nLast = (int)((ArrayList)dlist[dlist.Count - 1])[nLastCnt - 1];

                // A first run starting at vertex 1 and a last run ending at vertex 0 are adjacent
                // across the start, so they are joined in order: last run [4,0] and first run
                // [1,2] become [4,0,1,2].
                if (nFirst == 1 && nLast == 0)
                {
                    for (i1 = nLastCnt - 1; i1 >= 0; i1--)
                        ((ArrayList)dlist[0]).Insert(0, ((ArrayList)dlist[dlist.Count - 1])[i1]);

                    dlist.RemoveAt(dlist.Count - 1);
                }
            }

            int[][] di = new int[dlist.Count][];
            for (i1 = 0; i1 < dlist.Count; i1++)
                di[i1] = (int[])((ArrayList)dlist[i1]).ToArray(typeof(int));

            return di;
        }

        /// <summary>
        /// Runs the same scan as GetDepression, using the TcID10 vector. Results go into
        /// caller-sized arrays: nDnum[r] is the length of run r, and row r of nIdx lists its middle
        /// indices. Both must be large enough for every run and for the joined first run. Returns
        /// the number of runs.
        /// </summary>
        public int TcOidx(ref int[] nDnum, ref int[,] nIdx)
        {
            int nCnt = 0;
            C3zahyo VID10 = TcID10();
            int i1 = 0, i2 = 1, i3 = 2;
            int nFlg = 0;
            for (int i = 0; i < PgnList.Count; i++)
            {
                C3zahyo pt = (C3zahyo)PgnList[i1];
                double a = pt.TcRad3((C3zahyo)PgnList[i2], (C3zahyo)PgnList[i3], VID10);
                if (a < 0 && nFlg == 0)
                {
                    nFlg = 1;
                    nDnum[nCnt] = 1;
                    nIdx[nCnt, nDnum[nCnt] - 1] = i2;
                    nCnt++;
                }
                else if ((a < 0.000001 || a > 3.1415925535897933) && nFlg == 1)
                {
                    nDnum[nCnt - 1]++;
                    nIdx[nCnt - 1, nDnum[nCnt - 1] - 1] = i2;
                }
                else if (a > 0.000001 && a < 3.1415925535897933 && nFlg == 1)
                {
                    nFlg = 0;
                }

                if (i == PgnList.Count - 2)
                {
                    i1 = PgnList.Count - 1;
                    i2 = 0;
                    i3 = 1;
                }
                else if (i == PgnList.Count - 3)
                {
                    i1 = PgnList.Count - 2;
                    i2 = PgnList.Count - 1;
                    i3 = 0;
                }
                else
                {
                    i1 = i + 1;
                    i2 = i + 2;
                    i3 = i + 3;
                }
            }
            // Joining across the start: row 0 shifts right by the last run's length and the last
            // run is written in front, so rows [1,2] and [4,0] give row 0 [4,0,1,2] with nDnum[0]
            // = 4. Entries for the dropped last row stay in the arrays beyond the returned count.
            if (nCnt >= 2 && nIdx[0, 0] == 1 && nIdx[nCnt - 1, nDnum[nCnt - 1] - 1] == 0)
            {
                for (i1 = nDnum[0] - 1; i1 >= 0; i1--)
                    nIdx[0, i1 + nDnum[nCnt - 1]] = nIdx[0, i1];
                for (i1 = 0; i1 < nDnum[nCnt - 1]; i1++)
                    nIdx[0, i1] = nIdx[nCnt - 1, i1];

                nDnum[0] += nDnum[nCnt - 1];
                nCnt--;
            }

            return nCnt;
        }

        /// <summary>
        /// Same triple walk and run joining as GetDepression, but it uses TcRad4 with no reference
        /// vector. A value above 3.141591653589793 or below 0.0000001 opens or extends a run of
        /// middle vertices, and a value between the two closes it.
        /// </summary>
        public int[][] GetStraight()
        {
            ArrayList dlist = new ArrayList();

            int i1 = 0, i2 = 1, i3 = 2;
            int id = 0;

            ArrayList arr = new ArrayList();
            for (int k = 0; k < Count; k++)
            {
                C3zahyo p1 = this[i1];
                double teta = p1.TcRad4(this[i2], this[i3]);
                if ((teta > 3.141591653589793 || teta < 0.0000001) && id == 0)
                {
                    id = 1;
                    arr = new ArrayList();
                    arr.Add(i2);
                }
                else if ((teta > 3.141591653589793 || teta < 0.0000001) && id == 1)
                {
                    arr.Add(i2);
                }
                else if ((teta < 3.141591653589793 && teta > 0.0000001) && id == 1)
                {
                    id = 0;
                    dlist.Add(arr);
                }

                if (k == Count - 2)
                {
                    i1 = Count - 1;
                    i2 = 0;
                    i3 = 1;
                }
                else if (k == Count - 3)
                {
                    i1 = Count - 2;
                    i2 = Count - 1;
                    i3 = 0;
                }
                else
                {
                    i1 = k + 1;
                    i2 = k + 2;
                    i3 = k + 3;
                }
            }
            if (id == 1) dlist.Add(arr);

            if (dlist.Count >= 2)
            {
                int nFirst = (int)((ArrayList)dlist[0])[0];
                int nLastCnt = ((ArrayList)dlist[dlist.Count - 1]).Count;
                int nLast = (int)((ArrayList)dlist[dlist.Count - 1])[nLastCnt - 1];

                if (nFirst == 1 && nLast == 0)
                {
                    for (i1 = nLastCnt - 1; i1 >= 0; i1--)
                        ((ArrayList)dlist[0]).Insert(0, ((ArrayList)dlist[dlist.Count - 1])[i1]);

                    dlist.RemoveAt(dlist.Count - 1);
                }
            }

            int[][] di = new int[dlist.Count][];
            for (i1 = 0; i1 < dlist.Count; i1++)
                di[i1] = (int[])((ArrayList)dlist[i1]).ToArray(typeof(int));

            return di;
        }
    }
}
