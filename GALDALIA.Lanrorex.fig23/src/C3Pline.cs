/*
 * Keeps an ordered list of 3D points as a polyline and offers editing, measuring, walking,
 * intersecting and offsetting on it. Every method reads or rewrites the one shared list, Plist, so
 * indexes given by one call (Get_PntIdx, FaceXY and the others) refer to positions in that list
 * and go stale after any insert, remove or trim. The distance walkers Cal_LinXYZ, Cal_LinXY and
 * Cal_LinZ start from a vertex index, and the matching Cal...lengPnt methods first place an
 * arbitrary point on the line with Get_PntIdx, then walk a private copy. MoveXY drops vertices
 * that fail IsZvec against the last kept one, offsets the rest with MoveXY1, then reinserts the
 * dropped ones.
 */
using System;
using System.Collections;

namespace GALDALIA.Lanrorex.fig23
{
    public class       C3Pline
    {
         /// <summary>
         /// Distance tolerance used by Get_Pixd and Get_Pixd_XY to treat two points as the same
         /// vertex.
         /// </summary>
         protected const double Eps = 0.0001;
         /// <summary>
         /// Holds only C3zahyo items; every reader casts each element back to C3zahyo.
         /// </summary>
         protected ArrayList Plist = new System.Collections.ArrayList();

        public C3Pline()
        {
        }

        /// <summary>
        /// Takes the first n entries of p in order; with n below 2 the polyline stays empty, so a
        /// constructed line has either zero or at least two points.
        /// </summary>
        public C3Pline(int n, C3zahyo[] p)
        {
			if (n < 2) return;

			for (int i = 0; i < n; i++)
			{
				C3zahyo p3;
				p3 = new C3zahyo(p[i]);
				Plist.Add(p3);
			}
        }
		
		/// <summary>
		/// Same as the counted constructor but uses the whole array; arrays shorter than 2 leave
		/// the polyline empty.
		/// </summary>
		public C3Pline(C3zahyo[] p)
		{
			if (p.Length < 2 ) return;
			for(int i=0;i < p.Length; i++)
			{
				C3zahyo p3;
				p3 = new C3zahyo(p[i]);
				Plist.Add(p3);
			}
		}

        /// <summary>
        /// Builds a new C3zahyo for each point of plin, so later edits to this list do not add or
        /// remove points in plin's list.
        /// </summary>
        public C3Pline(C3Pline plin)
        {
            for (int i = 0; i < plin.Plist.Count; i++)
            {
                C3zahyo p3 = new C3zahyo(((C3zahyo)(plin.Plist[i])));
                Plist.Add(p3);
            }
        }

//**************** 点列を返す
         public int Pnum
         {
             get {
                return this.Plist.Count;
             }
         }

        public C3zahyo this[int idx]
        {
            get {
                // An out-of-range index gives a default-constructed point instead of throwing.
                if (idx<0 || idx>=this.Plist.Count) return new C3zahyo();
                // Returns a new C3zahyo built from the stored point, so callers work on a separate
                // object.
                return new C3zahyo((C3zahyo)(this.Plist[idx]));
            }
            set {
                // Out-of-range writes are ignored; in range, only the three coordinates are
                // written into the stored point.
                if (idx>=0 && idx<this.Plist.Count) {
                    C3zahyo p3 = (C3zahyo)(this.Plist[idx]);
                    p3.Xp = value.Xp;
                    p3.Yp = value.Yp;
                    p3.Zp = value.Zp;
                    this.Plist[idx] = p3;
                }
            }
        }

//**************** 点列をセットする
        public void SetData(int n, C3zahyo[] p)
        {
            // Fewer than two points is rejected before Clear, so the current contents survive a
            // rejected call.
            if (n < 2) return;
            this.Plist.Clear();
            for (int i = 0; i < n; i++)
            {
                C3zahyo p3;
                p3 = new C3zahyo(p[i]);
                this.Plist.Add(p3);
            }
        }

        public void SetData(C3zahyo[] p)
        {
            // Same rule as the counted overload: arrays shorter than 2 leave the list untouched.
            if (p.Length < 2) return;
            this.Plist.Clear();
            for (int i = 0; i < p.Length; i++)
            {
                C3zahyo p3;
                p3 = new C3zahyo(p[i]);
                this.Plist.Add(p3);
            }
        }

        public void SetData(C3Pline plin)
        {
            // Unlike the array overloads there is no minimum count here; an empty plin empties
            // this polyline.
            this.Plist.Clear();
            for (int i = 0; i < plin.Plist.Count; i++)
            {
                C3zahyo p3;
                p3 = new C3zahyo(((C3zahyo)(plin.Plist[i])));
                this.Plist.Add(p3);
            }
        }

        public void SetData(int n, C3zahyo[] p, int Sidx, int Eidx)
        {
            int Eidx1;
            // Eidx == -1 means the last point and is mapped to n - 1 before the range check.
            Eidx1 = Eidx;
            if (Eidx == -1) Eidx1 = n - 1;
            // The range must hold at least two points. Example: n = 5, Sidx = 1, Eidx = -1 gives
            // Eidx1 = 4 and copies p[1]..p[4], four points; Sidx = 3, Eidx = 3 is rejected and
            // nothing changes.
            if (n < 2 || Sidx < 0 || Eidx1 >= n || (Eidx1 - Sidx) < 1) return;
            Plist.Clear();
            for (int i = Sidx; i <= Eidx1; i++)
            {
                C3zahyo p3;
                p3 = new C3zahyo(p[i]);
                this.Plist.Add(p3);
            }
        }

        public void SetData(C3Pline plin, int Sidx, int Eidx)
        {
            int Eidx1 = Eidx;
            // Eidx of -1 selects the last point of plin, as in the array overload.
            if (Eidx == -1) Eidx1 = plin.Plist.Count - 1;
            // Needs at least two points in the range; otherwise this polyline is left as it was.
            if (Sidx < 0 || Eidx1 >= plin.Plist.Count || (Eidx1 - Sidx) < 1) return;

            Plist.Clear();
            for (int i = Sidx; i <= Eidx1; i++)
            {
                C3zahyo p3;
                p3 = new C3zahyo((C3zahyo)(plin.Plist[i]));
                this.Plist.Add(p3);
            }
        }

// リストから点列を取得
        public int GetData(out C3zahyo[] p)
        {

            // An empty polyline reports 0 and sets p to null rather than to an empty array.
            if (Plist.Count < 1)
            {
                p = null;
                return 0;
            }
            // Fills a fresh array field by field in list order; the return value equals the array
            // length.
            p = new C3zahyo[Plist.Count];
			
			int i = 0;
			foreach(C3zahyo Pg in Plist)
            {
                p[i].Xp = Pg.Xp;
                p[i].Yp = Pg.Yp;
                p[i++].Zp = Pg.Zp;
            }  
            return Plist.Count;
        }


        public C3zahyo[] GetData() 
        {
            // Unlike the out overload, an empty polyline gives a zero-length array, never null.
            if (Plist.Count < 1)
            {
                return new C3zahyo[0];
            }
            C3zahyo[] p = new C3zahyo[Plist.Count];
            int i = 0;
			foreach(C3zahyo Pg in Plist)
            {
                p[i].Xp = Pg.Xp;
                p[i].Yp = Pg.Yp;
                p[i++].Zp = Pg.Zp;
            }  
            return p;
        }

        public int GetData(out C3zahyo[] p, int Sidx, int Eidx)
        {
            int Eidx1 = Eidx;
            // Eidx of -1 means the last point. Example: 6 points, Sidx = 2, Eidx = -1 yields
            // points 2..5 and returns 4.
            if (Eidx == -1) Eidx1 = Plist.Count - 1;
            // Ranges shorter than two points give null and 0, matching the empty case of the full
            // overload.
            if (Sidx < 0 || Eidx1 >= Plist.Count || (Eidx1 - Sidx) < 1)
            {
                p = null;
                return 0;
            }
            p = new C3zahyo[Eidx1 - Sidx + 1];
            for (int i = Sidx; i <= Eidx1; i++)
            {
                C3zahyo Pg = (C3zahyo)(Plist[i]);
                p[i - Sidx].Xp = Pg.Xp;
                p[i - Sidx].Yp = Pg.Yp;
                p[i - Sidx].Zp = Pg.Zp;
            }
            return (Eidx1 - Sidx + 1);
        }
// 点を追加
        public void InsPnt(int idx, C3zahyo p)
        {
            // idx names the point after which p goes: -1 puts p at the front, k puts it right
            // after point k.
            if (idx < -1 || idx > Plist.Count) return;
            C3zahyo p1 = new C3zahyo(p);
            Plist.Insert(idx+1, p1);
        }
        public void AddPnt(C3zahyo p)
        {
            C3zahyo p1 = new C3zahyo(p);
            Plist.Add(p1);
        }

// 点を削除
        public void RmvPnt(int idx)
        {
            // Indexes outside 0..Count-1 are ignored.
            if (idx < 0 || idx > Plist.Count-1) return;
            Plist.RemoveAt(idx);
        }

// トリム
        public void TrimFirst(int idx)
        {
            // Removes points 0..idx; idx may be at most Count-2, so at least one point always
            // remains.
            if (idx < 0 || idx > Plist.Count-2) return;
            Plist.RemoveRange(0, idx+1);
        }
        public void TrimFirst(int idx,C3zahyo p)
        {
            if (idx < 0 || idx > Plist.Count-2) return;
            // After dropping points 0..idx, p becomes the new first point. Example: 5 points and
            // idx 1 leave points 2..4, then p is put in front, giving 4 points.
            Plist.RemoveRange(0, idx+1);
            C3zahyo p1 = new C3zahyo(p);
            Plist.Insert(0, p1);
        }
        public void TrimLast(int idx)
        {
            // Removes point idx and everything after it, keeping points 0..idx-1. Example: 5
            // points and idx 2 keep points 0 and 1.
            if (idx < 0 || idx > Plist.Count-2) return;
            Plist.RemoveRange(idx, Plist.Count - idx);
        }
        public void TrimLast(int idx,C3zahyo p)
        {
            if (idx < 0 || idx > Plist.Count-2) return;
            Plist.RemoveRange(idx, Plist.Count - idx);
            C3zahyo p1 = new C3zahyo(p);
            // p becomes the new last point after the cut.
            Plist.Insert(Plist.Count, p1);
        }

        public int Get_Pixd(C3zahyo p)
        {
            for (int i = 0; i < Plist.Count; i++)
            {
                // Returns the first vertex within Eps in full 3D distance; -1 when no vertex is
                // that close.
                if (p.LengXYZ((C3zahyo)(Plist[i])) < Eps) return i;
            }
            return -1;
        }

        public int Get_Pixd_XY(C3zahyo p)
        {
            for (int i = 0; i < Plist.Count; i++)
            {
                // Like Get_Pixd but compares only the XY distance, ignoring Z.
                if (p.LengXY((C3zahyo)(Plist[i])) < Eps) return i;
            }
            return -1;
        }

        /// <summary>
        /// Finds the segment that p lies on by scanning segments with CheckOnLine. Codes 1 and 0
        /// stop at segment nIdx; code 2 stops and reports the segment's end vertex nIdx+1; 10 on
        /// the first segment gives nIdx -1 and 20 on the last gives nIdx Count-1. Returns 1 for
        /// codes 1 or 2, 0 for other stops, and -1 if the scan ends with no stop.
        /// </summary>
        public int Get_PntIdx(C3zahyo p, out int nIdx)
        {
            nIdx = 0;
            int nC = 0;
            for (nIdx = 0; nIdx < Plist.Count - 1; nIdx++)
            {
                nC = p.CheckOnLine((C3zahyo)(Plist[nIdx]), (C3zahyo)(Plist[nIdx + 1]));
                if (nC == 1) break;
                if (nC == 2)
                {
                    nIdx++;
                    break;
                }
                if (nC == 0) break;

                if (nIdx == 0 && nC == 10)
                {
                    nIdx = -1;
                    break;
                }

                if (nIdx == Plist.Count - 2 && nC == 20)
                {
                    nIdx = Plist.Count - 1;
                    break;
                }
            }
            // A finished loop leaves nIdx at Count-1; that is still a hit when the last code was
            // 20 or 2, otherwise p was not found. Example: 10 on segment 0 sets nIdx -1, this test
            // fails, and the method returns 0.
            if (nIdx >= Plist.Count - 1 && nC != 20 && nC != 2) return -1;

            if (nC == 1 || nC == 2) return 1;

            return 0;
        }

        public void GetMinMax(out C3zahyo min, out C3zahyo max)
        {
            // With fewer than two points both outputs are default-constructed points.
            if (Plist.Count < 2)
            {
                min = new C3zahyo();
                max = new C3zahyo();
                return;
            }
            // Seeds at plus and minus 1e+20 so the first point replaces every component.
            min = new C3zahyo(1e+20, 1e+20, 1e+20);
            max = new C3zahyo(-1e+20, -1e+20, -1e+20);

            for (int i = 0; i < Plist.Count; i++)
            {
                C3zahyo p = (C3zahyo)Plist[i];
                if (p.Xp > max.Xp) max.Xp = p.Xp;
                if (p.Yp > max.Yp) max.Yp = p.Yp;
                if (p.Zp > max.Zp) max.Zp = p.Zp;

                if (p.Xp < min.Xp) min.Xp = p.Xp;
                if (p.Yp < min.Yp) min.Yp = p.Yp;
                if (p.Zp < min.Zp) min.Zp = p.Zp;
            }
        }

        public double GetXYleng(int nStart, int nEnd)
        {
            int nE = nEnd;
            // nEnd of 0 means up to the last point. Example: 4 points, GetXYleng(1, 0) sums the XY
            // lengths of segments 1-2 and 2-3.
            if (nE == 0) nE = Plist.Count - 1;

            double dLeng = 0.0;

            // An empty or reversed range sums nothing and returns 0.
            if (nStart >= nE) return 0.0;

            for (int i = nStart; i < nE; i++)
            {
                C3zahyo p3;
                p3 = (C3zahyo)Plist[i];
                dLeng = dLeng + p3.LengXY((C3zahyo)Plist[i + 1]);
            }
            return dLeng;
        }

        /// <summary>
        /// Same walk as GetXYleng, but each segment is measured with LengXZ.
        /// </summary>
        public double GetXZleng(int nStart, int nEnd)
        {
            int nE = nEnd;
            if (nE == 0) nE = Plist.Count - 1;

            double dLeng = 0.0;

            if (nStart >= nE) return 0.0;

            for (int i = nStart; i < nE; i++)
            {
                C3zahyo p3;
                p3 = (C3zahyo)Plist[i];
                dLeng = dLeng + p3.LengXZ((C3zahyo)Plist[i + 1]);
            }
            return dLeng;
        }
        /// <summary>
        /// Same walk as GetXYleng, but each segment is measured with LengYZ.
        /// </summary>
        public double GetYZleng(int nStart, int nEnd)
        {
            int nE = nEnd;
            if (nE == 0) nE = Plist.Count - 1;

            double dLeng = 0.0;

            if (nStart >= nE) return 0.0;

            for (int i = nStart; i < nE; i++)
            {
                C3zahyo p3;
                p3 = (C3zahyo)Plist[i];
                dLeng = dLeng + p3.LengYZ((C3zahyo)Plist[i + 1]);
            }
            return dLeng;
        }
        /// <summary>
        /// Same walk as GetXYleng, but each segment is measured in full 3D with LengXYZ.
        /// </summary>
        public double GetXYZleng(int nStart, int nEnd)
        {
            int nE = nEnd;
            if (nE == 0) nE = Plist.Count - 1;

            double dLeng = 0.0;

            if (nStart >= nE) return 0.0;

            for (int i = nStart; i < nE; i++)
            {
                C3zahyo p3;
                p3 = (C3zahyo)Plist[i];
                dLeng = dLeng + p3.LengXYZ((C3zahyo)Plist[i + 1]);
            }
            return dLeng;
        }

        /// <summary>
        /// Walks dLng along the polyline in 3D from vertex nIdx, forward when positive and backward
        /// when negative. Returns the index of the segment start holding the target and sets Pnt
        /// there, with dOut the distance along that segment. Past either end it continues along the
        /// end segment: it returns Count-1 or -1, and dOut is the overshoot. Returns -999 for a bad
        /// nIdx.
        /// </summary>
        public int Cal_LinXYZ(int nIdx, double dLng, out C3zahyo Pnt, out double dOut)
        {
            if (nIdx < 0 || nIdx > Plist.Count - 1)
            {
                Pnt = new C3zahyo(0.0, 0.0, 0.0);
                dOut = 0.0;
                return -999;
            }

            double dLeng = 0.0;
            // Steps with magnitude under 0.1 fall through to the final branch and return vertex
            // nIdx itself.
            if (dLng >= 0.1)
            {
                for (int i = nIdx; i < Plist.Count - 1; i++)
                {
                    C3zahyo p;
                    p = (C3zahyo)Plist[i + 1];
                    dLeng += p.LengXYZ((C3zahyo)Plist[i]);
                    // Example: x = 0, 10, 20 on one axis, nIdx 0, dLng 15: after segment 0 dLeng
                    // is 10; after segment 1 it is 20, so dOut = 10 - (20 - 15) = 5 and the method
                    // returns 1.
                    if (dLeng >= dLng)
                    {
                        dOut = p.LengXYZ((C3zahyo)Plist[i]) - (dLeng - dLng);
                        C3zahyo s;
                        s = (C3zahyo)Plist[i];
                        Pnt = s.TcLngs(p, dOut);
                        return i;
                    }
                }
                // Walk ran past the end. Example: the same points with dLng 25 give dOut 5,
                // measured from the last point away from the second-last, and a return of 2. This
                // needs at least two points.
                dOut = dLng - dLeng;
                C3zahyo q, r;
                q = (C3zahyo)Plist[Plist.Count - 1];
                r = (C3zahyo)Plist[Plist.Count - 2];
                Pnt = q.TcLngs(r, -dOut);
                return Plist.Count - 1;
            }
            else if (dLng <= -0.1)
            {
                for (int i = nIdx; i > 0; i--)
                {
                    C3zahyo p;
                    p = (C3zahyo)Plist[i];
                    dLeng = dLeng - p.LengXYZ((C3zahyo)Plist[i - 1]);
                    // dLeng goes negative as the walk moves back. Example: x = 0, 10, 20, nIdx 2,
                    // dLng -15: dLeng reaches -20 on segment 0, so dOut = 5 from point 0 toward
                    // point 1, and the method returns 0.
                    if (dLeng < dLng)
                    {
                        dOut = dLng - dLeng;
                        C3zahyo s;
                        s = (C3zahyo)Plist[i - 1];
                        Pnt = s.TcLngs(p, dOut);
                        return i - 1;
                    }
                }
                // Ran past the first point; dOut stays negative here and extends from point 0 away
                // from point 1.
                dOut = dLng - dLeng;
                C3zahyo q = (C3zahyo)(Plist[0]);
                C3zahyo r = (C3zahyo)(Plist[1]);
                Pnt = q.TcLngs(r, dOut);
                return -1;
            }
            else
            {
                dOut = 0.0;
                Pnt = new C3zahyo((C3zahyo)(Plist[nIdx]));
                return nIdx;
            }
        }

        /// <summary>
        /// Places Pin on the polyline with Get_PntIdx, then walks dLng in 3D from it with
        /// Cal_LinXYZ. Returns -999 when Pin is not on the line. This polyline is never changed,
        /// because the walk runs on a copy.
        /// </summary>
        public int CalXYZlengPnt(C3zahyo Pin, double dLng, out C3zahyo Pout)
        {
            int nIdx0;
            int nC = Get_PntIdx(Pin, out nIdx0);

            if (nC < 0)
            {
                Pout = new C3zahyo(0.0, 0.0, 0.0);
                return -999;
            }
            C3Pline plin = new C3Pline(this);
            // Code 0 means Pin lies inside segment nIdx0, so it is inserted into the copy right
            // after that vertex and the walk starts from it at nIdx0+1.
            if (nC == 0)
            {
                plin.InsPnt(nIdx0, Pin);
                nIdx0++;
            }
            double dOut;
            int nIdx = plin.Cal_LinXYZ(nIdx0, dLng, out Pout, out dOut);

            // Forward results count the inserted point, so the index is moved back by one to refer
            // to this polyline's own vertices.
            if (dLng > 0.0 && nC == 0)
                nIdx--;
            return nIdx;
        }

        /// <summary>
        /// Same walk as Cal_LinXYZ but distances are XY lengths and points come from TcLngXY; dOut
        /// starts at 0 so it is set on every return.
        /// </summary>
        public int Cal_LinXY(int nIdx, double dLng, out C3zahyo Pnt, out double dOut)
        {
            dOut = 0.0;

            if (nIdx < 0 || nIdx > Plist.Count - 1)
            {
                Pnt = new C3zahyo(0.0, 0.0, 0.0);
                return -999;
            }

            double dLeng = 0.0;
            if (dLng >= 0.1)
            {
                for (int i = nIdx; i < Plist.Count - 1; i++)
                {
                    C3zahyo p;
                    p = (C3zahyo)(Plist[i + 1]);
                    dLeng += p.LengXY((C3zahyo)(Plist[i]));
                    if (dLeng >= dLng)
                    {
                        dOut = p.LengXY((C3zahyo)(Plist[i])) - (dLeng - dLng);
                        C3zahyo s;
                        s = (C3zahyo)(Plist[i]);
                        Pnt = s.TcLngXY(p, dOut);
                        return i;
                    }
                }
                dOut = dLng - dLeng;
                C3zahyo q, r;
                q = (C3zahyo)(Plist[Plist.Count - 1]);
                r = (C3zahyo)(Plist[Plist.Count - 2]);
                Pnt = q.TcLngXY(r, -dOut);
                return Plist.Count - 1;
            }
            else if (dLng <= -0.1)
            {
                for (int i = nIdx; i > 0; i--)
                {
                    C3zahyo p;
                    p = (C3zahyo)(Plist[i]);
                    dLeng = dLeng - p.LengXY((C3zahyo)(Plist[i - 1]));
                    if (dLeng < dLng)
                    {
                        dOut = dLng - dLeng;
                        C3zahyo s;
                        s = (C3zahyo)(Plist[i - 1]);
                        Pnt = s.TcLngXY(p, dOut);
                        return i - 1;
                    }
                }
                dOut = dLng - dLeng;
                C3zahyo q = (C3zahyo)(Plist[0]);
                C3zahyo r = (C3zahyo)(Plist[1]);
                Pnt = q.TcLngXY(r, dOut);
                return -1;
            }
            else
            {
                dOut = 0.0;
                // Unlike the 3D version, this returns the stored point object rather than a new
                // C3zahyo built from it.
                Pnt = (C3zahyo)(Plist[nIdx]);
                return nIdx;
            }
        }

        /// <summary>
        /// XY counterpart of CalXYZlengPnt: it locates Pin, inserts it into a copy when it lies
        /// inside a segment, walks with Cal_LinXY and shifts forward results back by one.
        /// </summary>
        public int CalXYlengPnt(C3zahyo Pin, double dLng, out C3zahyo Pout)
        {
            int nIdx0;
            int nC = Get_PntIdx(Pin, out nIdx0);

            if (nC < 0)
            {
                Pout = new C3zahyo(0.0, 0.0, 0.0);
                return -999;
            }
            C3Pline plin = new C3Pline(this);
            if (nC == 0)
            {
                plin.InsPnt(nIdx0, Pin);
                nIdx0++;
            }
            double dOut;
            int nIdx = plin.Cal_LinXY(nIdx0, dLng, out Pout, out dOut);

            if (dLng > 0.0 && nC == 0)
                nIdx--;
            return nIdx;
        }

        /// <summary>
        /// Walks by Z drop instead of length: each segment counts p.Zp - q.Zp, start minus end.
        /// dPreLeng keeps the total before the current segment, so dOut is the part of dLng still
        /// left inside the segment where the total is reached.
        /// </summary>
        public int Cal_LinZ(int nIdx, double dLng, out C3zahyo Pnt, out double dOut)
        {
            dOut = 0.0;

            if (nIdx < 0 || nIdx > Plist.Count - 1)
            {
                Pnt = new C3zahyo(0.0, 0.0, 0.0);
                return -999;
            }

            double dLeng = 0.0;
            double dPreLeng = 0.0;
            if (dLng >= 0.1)
            {
                for (int i = nIdx; i < Plist.Count - 1; i++)
                {
                    C3zahyo p,q;
                    p = (C3zahyo)(Plist[i]);
                    q = (C3zahyo)(Plist[i + 1]);
                    dLeng += (p.Zp - q.Zp);
                    // Example: Z = 10, 6, 0 and dLng 5: segment 0 adds 4 (dPreLeng 4), segment 1
                    // reaches 10, so dOut = 1 and the method returns 1.
                    if (dLeng >= dLng)
                    {
                        dOut = dLng - dPreLeng;
                        Pnt = q.TcLngZ(p, dOut);
                        return i;
                    }
                    dPreLeng = dLeng;
                }
                dOut = dLng - dPreLeng;
                C3zahyo s, r;
                s = (C3zahyo)(Plist[Plist.Count - 1]);
                r = (C3zahyo)(Plist[Plist.Count - 2]);
                Pnt = s.TcLngZ(r, -dOut);
                return Plist.Count - 1;
            }
            else if (dLng <= -0.1)
            {
                for (int i = nIdx; i > 0; i--)
                {
                    C3zahyo p, q;
                    p = (C3zahyo)(Plist[i-1]);
                    q = (C3zahyo)(Plist[i]);
                    // Backward steps subtract each segment's drop, so the running total goes
                    // negative toward the earlier vertices.
                    dLeng -= (p.Zp - q.Zp);
                    if (dLeng < dLng)
                    {
                        dOut = dLng - dPreLeng;
                        Pnt = q.TcLngZ(p, -dOut);
                        return i - 1;
                    }
                    dPreLeng = dLeng;
                }
                dOut = dLng - dPreLeng;
                C3zahyo s = (C3zahyo)(Plist[0]);
                C3zahyo r = (C3zahyo)(Plist[1]);
                Pnt = s.TcLngZ(r, dOut);
                return -1;
            }
            else
            {
                dOut = 0.0;
                Pnt = new C3zahyo((C3zahyo)(Plist[nIdx]));
                return nIdx;
            }
        }

        /// <summary>
        /// Z-drop counterpart of CalXYZlengPnt, built on Cal_LinZ with the same insert-then-shift
        /// handling of Pin.
        /// </summary>
        public int CalZlengPnt(C3zahyo Pin, double dLng, out C3zahyo Pout)
        {
            int nIdx0;
            int nC = Get_PntIdx(Pin, out nIdx0);

            if (nC < 0)
            {
                Pout = new C3zahyo(0.0, 0.0, 0.0);
                return -999;
            }
            C3Pline plin = new C3Pline(this);
            if (nC == 0)
            {
                plin.InsPnt(nIdx0, Pin);
                nIdx0++;
            }
            double dOut;
            int nIdx = plin.Cal_LinZ(nIdx0, dLng, out Pout, out dOut);

            if (dLng > 0.0 && nC == 0)
                nIdx--;
            return nIdx;
        }

        // 面とのXY交点
        public int FaceXY(C3line lin, out C3zahyo pnt, out int nIdx)
        {
            // One reusable line is moved onto each segment in turn and intersected in XY with lin.
            // The first segment that passes the nRet and nOut filters and matches a branch decides
            // the result: 0 or 1 with pnt and an adjusted nIdx. If none matches, the method
            // returns 2 and a zero point.
            C3line l1 = new C3line();
            for (nIdx = 0; nIdx < Plist.Count - 1; nIdx++)
            {
                C3zahyo p1, p2;
                p1 = (C3zahyo)(Plist[nIdx]);
                p2 = (C3zahyo)(Plist[nIdx + 1]);
                l1.ChangeStartPoint(p1);
                l1.ChangeEndPoint(p2);
                int nLinXY, nOut;
                int nRet = l1.LinXY(lin, out pnt, out nLinXY, out nOut);
                if (nRet != 0) continue;
                // Only intersections whose nOut is 2 to 4 are used; other hits are skipped and the
                // scan goes on.
                if (nOut < 2 || nOut > 4) continue;

                // p1 または p2 が交差
                if (nIdx == 0 && nLinXY == 1)    // 始点にあるのでp1を始点にする
                {
                    nIdx--;  // pntはp1の座標
                    return 0;
                }
                else if (nLinXY == 2)      // 終点はp1を始点に あるのでp2でとめる
                {
                    return 1;
                }
                else if (nLinXY == 3)          // あり得ないが
                {
                    return 0;
                }
                else if (nLinXY == 4)          // 次の旧始点でとめる p2を始点に
                {
                    nIdx++;  // pntはp2の座標
                    return 1;
                }
                else if (nIdx == (Plist.Count - 1) && nLinXY == 5)  // あり得ないが
                {
                    nIdx++;  // pntはp2の座標
                    return 0;
                }
            }

            pnt = new C3zahyo(0.0, 0.0, 0.0);
            return 2;
        }

        // ２点指定
        public int FaceXY(C3zahyo p1, C3zahyo p2, out C3zahyo pnt, out int nIdx)
        {
            // Builds the cutting line from two points and delegates to the line overload.
            C3line l1 = new C3line(p1, p2);
            return FaceXY(l1, out pnt, out nIdx);
        }
        // 面とのXY交点                          端点OK
        public int FaceXY3(C3line lin, out C3zahyo pnt, out int nIdx)
        {
            // Same scan as FaceXY, but hits are not filtered by nOut, and a code 5 on the last
            // segment ends with nIdx Count-1.
            C3line l1 = new C3line();
            for (nIdx = 0; nIdx < Plist.Count - 1; nIdx++)
            {
                C3zahyo p1, p2;
                p1 = (C3zahyo)(Plist[nIdx]);
                p2 = (C3zahyo)(Plist[nIdx + 1]);
                l1.ChangeStartPoint(p1);
                l1.ChangeEndPoint(p2);
                int nLinXY, nOut;
                int nRet = l1.LinXY(lin, out pnt, out nLinXY, out nOut);
                if (nRet != 0) continue;

                // p1 または p2 が交差
                if (nIdx == 0 && nLinXY == 1)    // 始点にあるのでp1を始点にする
                {
                    nIdx--;  // pntはp1の座標
                    return 0;
                }
                else if (nIdx == (Plist.Count - 2) && nLinXY == 5)  // あり得ないが
                {
                    nIdx++;  // pntはp2の座標
                    return 0;
                }
                else if (nLinXY < 2 || nLinXY > 4) continue;
                else if (nLinXY == 2)          // 次の旧始点でとめる p2を始点に
                {
                    return 1;
                }
                else if (nLinXY == 3)          // あり得ないが
                {
                    return 0;
                }
                else if (nLinXY == 4)      // 終点はp1を始点に あるのでp2でとめる
                {
                    nIdx++;  // pntはp2の座標
                    return 1;
                }
            }
            pnt = new C3zahyo(0.0, 0.0, 0.0);
            return 2;
        }
        // ２点指定
        public int FaceXY3(C3zahyo p1, C3zahyo p2, out C3zahyo pnt, out int nIdx)
        {
            // Builds the cutting line from two points and delegates to FaceXY3.
            C3line l1 = new C3line(p1, p2);
            return FaceXY3(l1, out pnt, out nIdx);
        }

        /// <summary>
        /// Like FaceXY with the roles swapped: lin is intersected with each segment, hits are
        /// filtered on nLinXY 2..4, and the branches are chosen by nOut.
        /// </summary>
        public int FaceXY2(C3line lin, out C3zahyo pnt, out int nIdx)
        {
            C3line l2 = new C3line();
            for (nIdx = 0; nIdx < Plist.Count - 1; nIdx++)
            {
                C3zahyo p1, p2;
                p1 = (C3zahyo)(Plist[nIdx]);
                p2 = (C3zahyo)(Plist[nIdx + 1]);
                l2.ChangeStartPoint(p1);
                l2.ChangeEndPoint(p2);

                int nLinXY, nOut;
                int nRet = lin.LinXY(l2, out pnt, out nLinXY, out nOut);
                if (nRet != 0) continue;

                if (nLinXY < 2 || nLinXY > 4) continue;
                if (nIdx == 0 && nOut == 1)    // 始点にあるのでp1を始点にする
                {
                    nIdx--;  // pntはp1の座標
                    return 0;
                }
                else if (nOut == 2)      // 終点はp1を始点に あるのでp2でとめる
                {
                    return 1;
                }
                else if (nOut == 3)          // あり得ないが
                {
                    return 0;
                }
                else if (nOut == 4)          // 次の旧始点でとめる p2を始点に
                {
                    nIdx++;  // pntはp2の座標
                    return 1;
                }
                else if (nIdx == (Plist.Count - 2) && nOut == 5)  // あり得ないが
                {
                    nIdx++;  // pntはp2の座標
                    return 0;
                }
            }
            pnt = new C3zahyo(0.0, 0.0, 0.0);
            return 2;
        }

        /// <summary>
        /// Builds the cutting line from two points and delegates to FaceXY2.
        /// </summary>
        public int FaceXY2(C3zahyo p1, C3zahyo p2, out C3zahyo pnt, out int nIdx)
        {
            C3line l1 = new C3line(p1, p2);
            return FaceXY2(l1, out pnt, out nIdx);
        }

        /// <summary>
        /// Intersects each segment with the face through TcMenx and classifies the hit with
        /// CheckOnLine. Codes 1 and 0 return that segment; 2 returns its end vertex; 10 on the
        /// first segment and 20 on the last return 0. Other codes keep scanning, and no hit returns
        /// 2 with a zero point.
        /// </summary>
        public int FaceXYZ(C3face fac, out C3zahyo pnt, out int nIdx)
        {
            for (nIdx = 0; nIdx < Plist.Count - 1; nIdx++)
            {
                int nRet = fac.TcMenx((C3zahyo)(Plist[nIdx]), (C3zahyo)(Plist[nIdx + 1]), out pnt);
                if (nRet == 0)
                {
                    int nChk = pnt.CheckOnLine((C3zahyo)(Plist[nIdx]), (C3zahyo)(Plist[nIdx + 1]));
                    if (nIdx == 0 && nChk == 10)
                    {
                        return 0;
                    }
                    if (nChk == 1) return 1;
                    if (nChk == 0) return 0;
                    if (nChk == 2)
                    {
                        nIdx++;
                        return 1;
                    }
                    if (nIdx == (Plist.Count - 2) && nChk == 20)
                    {
                        return 0;
                    }
                }
            }
            pnt = new C3zahyo(0.0, 0.0, 0.0);
            return 2;
        }
        public int FaceXYZ(C3zahyo p1, C3zahyo p2, C3zahyo p3, out C3zahyo pnt, out int nIdx)
        {
            // Builds the face from three points and delegates to the face overload.
            C3face fac = new C3face(p1, p2, p3);
            return FaceXYZ(fac, out pnt, out nIdx);
        }

// 半径range中に入っているか
        public int RangXY(C3zahyo Pin, out C3zahyo Pout,out double Rad)
        {
            // Finds the segment nearest to Pin in XY and returns its index, with Pout on the line
            // and Rad from FtanZ. dMax starts at 1e+10, so any usable projection wins the first
            // comparison.
            Pout = new C3zahyo(Pin);
            Rad = 0.0;
            double dMax = 1e+10;
            int nIdx = -1;

            C3line l2 = new C3line();
            for (int nIdx0 = 0; nIdx0 < Plist.Count - 1; nIdx0++)
            {
                C3zahyo p1, p2;
                p1 = (C3zahyo)(Plist[nIdx0]);
                p2 = (C3zahyo)(Plist[nIdx0 + 1]);
                l2.ChangeStartPoint(p1);
                l2.ChangeEndPoint(p2);

                C3zahyo p;
                int nFlg1, nFlg2;
                double dLeng = l2.LinRectXY(Pin, out p, out nFlg1, out nFlg2);
                // LinRectXY results below -0.01 are treated as no foot on this segment and
                // skipped.
                if (dLeng < -0.01) continue;    // 交差していない

                dLeng = Pin.LengXY(p);
                if (dLeng< dMax)
                {
                    dMax = dLeng;
                    Pout.Change(p);
                    // A nearer foot always updates Pout. On the first segment with both flags 1,
                    // though, nIdx is left unchanged, so it can stay -1.
                    if (nIdx0==0 && nFlg1==1 && nFlg2==1) continue;
                    // On the last segment with flags 1 and 2, the index reported is the final
                    // vertex, Count-1.
                    if (nIdx0 == Plist.Count-2 && nFlg1==1 && nFlg2==2)
                        nIdx = nIdx0 + 1;
                    else
                        nIdx = nIdx0;
                }
            }
            // Index -1 snaps Pout to the first point, and Count-1 snaps it to the last, before Rad
            // is computed from Pout toward Pin.
            if (nIdx == -1)
            {
                C3zahyo pp = (C3zahyo)(Plist[0]);
                Pout.Change(pp);
            }
            if (nIdx == Plist.Count-1)
            {
                C3zahyo pp = (C3zahyo)(Plist[Plist.Count - 1]);
                Pout.Change(pp);
            }
            Rad = Pout.FtanZ(Pin);
            return nIdx;
        }

        /// <summary>
        /// Offsets the polyline by Dst. The end points move perpendicular to their own segment with
        /// CrossXYZ. Each interior vertex becomes the XY intersection of its two neighbouring
        /// segments, each shifted by Dst. Needs at least two points when not empty.
        /// </summary>
        public C3Pline MoveXY1(double Dst)
        {
            C3Pline ret = new C3Pline();

            if (Plist.Count == 0) return ret;
            C3zahyo p1 = (C3zahyo)(Plist[0]);
            ret.AddPnt(p1.CrossXYZ((C3zahyo)(Plist[1]), Dst));

            C3line l1, l2;
            l1 = new C3line();
            l2 = new C3line();
            for (int i = 1; i < Plist.Count - 1; i++)
            {
                C3zahyo s = (C3zahyo)(Plist[i - 1]);
                C3zahyo p = (C3zahyo)(Plist[i]);
                C3zahyo e = (C3zahyo)(Plist[i + 1]);
                C3zahyo sop, eop, ein, ese;
                sop = s.CrossXYZ_Z(p, Dst);
                eop = p.CrossXYZ_Z(s, -Dst);
                ein = p.CrossXYZ_Z(e, Dst);
                ese = e.CrossXYZ_Z(p, -Dst);
                l1.ChangeStartPoint(sop);
                l1.ChangeEndPoint(eop);
                l2.ChangeStartPoint(ein);
                l2.ChangeEndPoint(ese);

                C3zahyo pnt;
                int nIn, nOut;

                int nRet = l1.LinXY(l2, out pnt, out nIn, out nOut);
                // LinXY results 1 or 2 use the shifted end of the incoming segment instead of the
                // intersection.
                if (nRet == 1 || nRet == 2) pnt = eop;
                ret.AddPnt(pnt);

            }
            p1 = (C3zahyo)(Plist[Plist.Count - 1]);
            ret.AddPnt(p1.CrossXYZ((C3zahyo)(Plist[Plist.Count - 2]), -Dst));
            return ret;
        }

        /// <summary>
        /// Offsets by Dst while keeping the vertex count. Vertices that pass IsZvec against the
        /// last kept vertex are left out of the offset and recorded in IdxDel. The kept ones go
        /// through MoveXY1, and each left-out one is then reinserted.
        /// </summary>
        public C3Pline MoveXY(double Dst)
        {

            C3Pline ret = new C3Pline();

            int nPnt = 1;   // 有効な点数
            int idxPre = 0; // 直線以外の点

            int[] IdxDel = new int[Plist.Count];    // 無効な点を記録
            for (int i = 0; i < Plist.Count; i++) 
                IdxDel[i] = 0;

            ret.AddPnt((C3zahyo)(Plist[0])); // 始点はそのまま

            // Only the iteration where i equals idxPre searches forward; when the search finds no
            // further kept vertex, idxPre stays put and the rest of the loop does nothing.
            for (int i = 0; i < Plist.Count - 1; i++)
            {
                if (i == idxPre)   // 直線以外の最後に補正
                {
                    // 次の直線以外の点を探す
                    for (int j = idxPre + 1; j < Plist.Count; j++)
                    {
                        C3zahyo p0 = (C3zahyo)(Plist[i]), p1 = (C3zahyo)(Plist[j]);
                        if (p0.IsZvec(p1)) // 直線
                        {
                            IdxDel[j] = 1;   // 後で削除
                        }
                        else  // 存在した
                        {
                            ret.AddPnt(p1);
                            nPnt++;
                            idxPre = j;
                            break;
                        }
                    }
                }
            }

            // When only the start point was kept there is nothing to offset, so a plain copy is
            // returned.
            if (nPnt == 1) return new C3Pline(this);

            C3Pline retA = ret.MoveXY1(Dst);    // 内部は直線

            int idx = 0;
            // Reinsertion runs in ascending order so each index i matches the original list.
            // Example: 4 points with point 2 skipped: retA has 3 points, p = retA[1] takes Z from
            // original point 2, and InsPnt(1, p) puts it at index 2, giving 4 points again.
            for (int i = 0; i < Plist.Count; i++)
            {
                if (IdxDel[i] == 0)
                {
                    idx++;
                }
                else
                {
                    C3zahyo p = retA[i - 1];
                    C3zahyo org = (C3zahyo)(Plist[i]);
                    p.Zp = org.Zp;
                    retA.InsPnt(i - 1, p);   // 点を補う
                }
            }
            return retA;
        }

        /// <summary>
        /// XZ counterpart of MoveXY1: end points are shifted with CrossXZ and interior vertices
        /// come from intersecting the shifted segments in XZ, with special cases for segments where
        /// IsYvec holds.
        /// </summary>
        public C3Pline MoveXZ(double Dst)
        {
            C3Pline ret = new C3Pline();

            if (Plist.Count == 0) return ret;
            C3zahyo p1 = (C3zahyo)(Plist[0]);
            ret.AddPnt(p1.CrossXZ((C3zahyo)(Plist[1]), Dst));

            C3line l1, l2;
            l1 = new C3line();
            l2 = new C3line();
            for (int i = 1; i < Plist.Count - 1; i++)
            {
                C3zahyo s = (C3zahyo)(Plist[i - 1]);
                C3zahyo p = (C3zahyo)(Plist[i]);
                C3zahyo e = (C3zahyo)(Plist[i + 1]);
                C3zahyo sop, eop, ein, ese;
                sop = s.CrossXZ(p, Dst);
                eop = p.CrossXZ(s, -Dst);
                ein = p.CrossXZ(e, Dst);
                ese = e.CrossXZ(p, -Dst);
                l1.ChangeStartPoint(sop);
                l1.ChangeEndPoint(eop);
                l2.ChangeStartPoint(ein);
                l2.ChangeEndPoint(ese);

                // When both shifted segments pass IsYvec, the original vertex is raised by Dst in
                // Z instead of being intersected.
                if (l1.IsYvec() && l2.IsYvec())
                {
                    p = (C3zahyo)(Plist[i]);
                    p.AddZ(Dst);
                    ret.AddPnt(p);
                }
                else
                {
                    C3zahyo pnt;
                    // If only one segment passes IsYvec, the shifted end of the other segment is
                    // used; otherwise LinXZ gives the point, and results 1 or 2 use eop.
                    if (l1.IsYvec()) pnt = ein;
                    else if (l2.IsYvec()) pnt = eop;
                    else
                    {
                        int nIn, nOut;

                        int nRet = l1.LinXZ(l2, out pnt, out nIn, out nOut);
                        if (nRet == 1 || nRet == 2) pnt = eop;
                    }
                    ret.AddPnt(pnt);
                }
            }
            p1 = (C3zahyo)(Plist[Plist.Count - 1]);
            ret.AddPnt(p1.CrossXZ((C3zahyo)(Plist[Plist.Count - 2]), -Dst));
            return ret;
        }
    }
}
