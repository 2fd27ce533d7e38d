/*
 * C2Polygon pairs each vertex in the inherited PgnList with a flag of 1 or 2 held in FlgList.
 * Constructors and SetData overloads load points through the base class and then rebuild the
 * flags. Each insert, add, change, remove or trim first edits the points through the base call and
 * then makes the matching change to FlgList. GetData hands both back as arrays.
 */
using System;
using System.Collections;

namespace GALDALIA.Lanrorex.fig23
{
    /// <summary>
    /// Polygon whose vertices each carry a flag of 1 or 2. FlgList must stay the same length and
    /// order as PgnList, so every edit below changes both.
    /// </summary>
    public class C2Polygon : C2Exform
    {
        /// <summary>
        /// The parameterless constructor leaves this list empty.
        /// </summary>
        protected ArrayList FlgList = new ArrayList();
        public C2Polygon()
        {
        }
        public C2Polygon(C2zahyo[] p) : base(p)
        {
            // With fewer than two points no flags are added, so FlgList stays empty.
            if (p.Length < 2) return;
            FlgList = new ArrayList();
            for (int i = 0; i < p.Length; i++)
            {
                FlgList.Add(1);
            }
        }
        public C2Polygon(C2zahyo[] p, int[] flg) : base(p)
        {
            if (p.Length < 2) return;
            FlgList = new ArrayList();
            for (int i = 0; i < p.Length; i++)
            {
                // Any flag other than 2 is stored as 1. flg must be at least as long as p.
                if (flg[i] == 2) FlgList.Add(2);
                else FlgList.Add(1);
            }
        }
        /// <summary>
        /// Flags are copied one by one from the source's list, so later edits to either polygon do
        /// not change the other's flag list.
        /// </summary>
        public C2Polygon(C2Polygon pgn) : base(pgn.PgnList)
        {
            FlgList = new ArrayList();
            for (int i = 0; i < pgn.Count; i++)
            {
                FlgList.Add(pgn.FlgList[i]);
            }
        }
        /// <summary>
        /// The fld argument is ignored. Reading an out-of-range index gives -1, and setting a value
        /// outside 1..2 or an out-of-range index does nothing.
        /// </summary>
        public int this[string fld, int idx]
        {
            get
            {
                // With three flags, idx 3 or -1 returns -1.
                if (idx < 0 || idx >= FlgList.Count) return -1;
                return (int)FlgList[idx];
            }
            set
            {
                if (value < 1 || value > 2) return;
                if (idx >= 0 && idx < FlgList.Count)
                {
                    FlgList[idx] = value;
                }
            }
        }
        public void SetData(C2zahyo[] p)
        {
            // Fewer than two points changes neither the points nor the flags. Otherwise every
            // vertex gets flag 1.
            if (p.Length < 2) return;
            base.SetData(p);
            FlgList.Clear();
            for (int i = 0; i < p.Length; i++)
            {
                FlgList.Add(1);
            }
        }
        public void SetData(C2zahyo[] p, int[] flg)
        {
            if (p.Length < 2) return;
            base.SetData(p);
            FlgList.Clear();
            for (int i = 0; i < p.Length; i++)
            {
                if (flg[i] == 2) FlgList.Add(2);
                else FlgList.Add(1);
            }
        }
        /// <summary>
        /// Unlike the array overloads, this one has no minimum point count.
        /// </summary>
        public void SetData(C2Polygon pgn)
        {
            base.SetData(pgn.PgnList);
            FlgList.Clear();
            for (int i = 0; i < pgn.Count; i++)
            {
                FlgList.Add(pgn.FlgList[i]);
            }
        }
        /// <summary>
        /// Returns the vertex count, or 0 with both arrays set to null when there are no vertices.
        /// </summary>
        public int GetData(out C2zahyo[] p, out int[] flg)
        {
            if (PgnList.Count < 1)
            {
                p = null;
                flg = null;
                return 0;
            }
            GetData(out p);
            // flg is sized from FlgList but filled up to PgnList.Count, so the two lists must have
            // the same length here.
            flg = new int[FlgList.Count];
            for (int i = 0; i < PgnList.Count; i++)
            {
                flg[i] = (int)FlgList[i];
            }
            return PgnList.Count;
        }
        public void InsertPoint(int idx, C2zahyo p)
        {
            // Accepted idx values run from -1 to the current vertex count.
            if (idx < -1 || idx > PgnList.Count) return;
            base.InsertPoint(idx, p);
            // idx is the vertex to insert after, with -1 meaning at the front, so the flag goes to
            // idx+1.
            FlgList.Insert(idx + 1, 1);
        }
        public void InsertPoint(int idx, C2zahyo p, int flg)
        {
            if (idx < -1 || idx > PgnList.Count) return;
            base.InsertPoint(idx, p);
            if (flg == 2) FlgList.Insert(idx + 1, 2);
            else FlgList.Insert(idx + 1, 1);
        }
        /// <summary>
        /// Appended vertices get flag 1 unless the two-argument overload passes 2.
        /// </summary>
        public void AddPoint(C2zahyo p)
        {
            base.AddPoint(p);
            FlgList.Add(1);
        }
        public void AddPoint(C2zahyo p, int flg)
        {
            base.AddPoint(p);
            if (flg == 2) FlgList.Add(2);
            else FlgList.Add(1);
        }
        public void ChangePoint(int idx, C2zahyo p, int flg)
        {
            if (idx >= 0 && idx < PgnList.Count)
            {
                // This class has no two-argument ChangePoint, so this calls the inherited one. The
                // flag is then replaced by removing and reinserting at the same index.
                ChangePoint(idx, p);
                FlgList.RemoveAt(idx);
                if (flg == 2) FlgList.Insert(idx, 2);
                else FlgList.Insert(idx, 1);
            }
        }
        public void RemovePoint(int idx)
        {
            // At least three vertices are needed, so two remain after the removal.
            if (PgnList.Count < 3) return;
            if (idx < 0 || idx > PgnList.Count - 1) return;
            base.RemovePoint(idx);
            FlgList.RemoveAt(idx);
        }
        /// <summary>
        /// Keeps at least two vertices. Removes vertices 0..idx.
        /// </summary>
        public void TrimFirst(int idx)
        {
            if (PgnList.Count < 3) return;
            // idx may be at most Count-3. With five vertices and idx 2, RemoveRange(0, 3) leaves
            // two flags.
            if (idx < 0 || idx > PgnList.Count - 3) return;
            base.TrimFirst(idx);
            FlgList.RemoveRange(0, idx + 1);
        }
        public void TrimLast(int idx)
        {
            // Removes flags idx to the end, and idx of at least 2 keeps the first two. With six
            // vertices and idx 3, RemoveRange(3, 3) leaves three flags.
            if (idx < 2 || idx > PgnList.Count - 3) return;
            base.TrimLast(idx);
            FlgList.RemoveRange(idx, FlgList.Count - idx);
        }
    }
}
