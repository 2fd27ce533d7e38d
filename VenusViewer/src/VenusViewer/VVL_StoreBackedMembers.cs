/*
 * Entity, layer and viewing calls answered from VenusStore. The entity calls look an id up with
 * VenusStore.Get and return -1 when it yields null. Otherwise they read or set fields such as
 * Show, Type, Name and Children, and the name calls copy text out through Module1.SetAnsiText,
 * climbing Parent links first where needed. SetLayer and SetViewEyes save raw values under string
 * keys.
 */
using System;
using VenusEngine;

namespace VenusViewer
{
    partial class VVL_Entity
    {
        // エンティティ削除（配下のエンティティも削除）
        public static int DelEntity(int nEntyId)
        {
            return VenusStore.Delete(nEntyId) ? 0 : -1;
        }

        // 表示
        public static int Show(int nEntyId)
        {
            Entity e = VenusStore.Get(nEntyId);
            if (e == null)
            {
                return -1;
            }
            e.Show = true;
            return 0;
        }

        // 非表示
        public static int NoShow(int nEntyId)
        {
            Entity e = VenusStore.Get(nEntyId);
            if (e == null)
            {
                return -1;
            }
            e.Show = false;
            return 0;
        }

        // 子エンティティIDリストを取得
        public static unsafe int GetChildren(int nEntyId, IntArray* pEntyIds)
        {
            Entity e = VenusStore.Get(nEntyId);
            if (e == null || pEntyIds == null)
            {
                return -1;
            }
            // The count is reset before appending, so the array holds only this entity's children,
            // in Children order; an entity with no children leaves it empty and still returns 0.
            pEntyIds->nCount = 0;
            foreach (int id in e.Children)
            {
                // Copied to a local because the foreach variable is read-only and its address
                // cannot be taken.
                int child = id;
                Module1.IntArrayAddRange(pEntyIds, 1u, &child);
            }
            return 0;
        }

        // エンティティタイプを取得
        public static unsafe int GetType(int nEntyId, int* pType, int* pMajor, int* pMinor)
        {
            Entity e = VenusStore.Get(nEntyId);
            if (e == null)
            {
                return -1;
            }
            // Each output pointer is optional, so a caller can ask for the type alone.
            if (pType != null) *pType = e.Type;
            if (pMajor != null) *pMajor = e.Major;
            if (pMinor != null) *pMinor = e.Minor;
            return 0;
        }

        // エンティティ名を取得
        public static unsafe int GetEntyName(int nEntyId, AnsiString* pName)
        {
            Entity e = VenusStore.Get(nEntyId);
            if (e == null)
            {
                return -1;
            }
            Module1.SetAnsiText(pName, e.Name);
            return 0;
        }

        // 所属グループ名を取得（最も近い上位のグループ）
        public static unsafe int GetGroupName(int nEntyId, AnsiString* pName)
        {
            Entity e = VenusStore.Get(nEntyId);
            // The walk starts at the entity itself, so a GROUP id gives its own name; if Get
            // returns null before a GROUP is found, the result is -1.
            while (e != null && e.Type != (int)VVL_ENTYTYPE.GROUP)
            {
                e = VenusStore.Get(e.Parent);
            }
            if (e == null)
            {
                return -1;
            }
            Module1.SetAnsiText(pName, e.Name);
            return 0;
        }

        // グループ名と一致するか判定（一致: 0）
        public static unsafe int IsGroupName(int nEntyId, AnsiString* pName)
        {
            Entity e = VenusStore.Get(nEntyId);
            if (e == null || e.Type != (int)VVL_ENTYTYPE.GROUP)
            {
                return -1;
            }
            // Ordinal, case-sensitive string comparison; a non-group entity is -1 even when the
            // names match.
            return e.Name == Module1.AnsiText(pName) ? 0 : -1;
        }

        // 空間名を取得（最上位のエンティティ名）
        public static unsafe int GetSpaceName(int nSpaceId, AnsiString* pSpaceName)
        {
            Entity e = VenusStore.Get(nSpaceId);
            // Climbs while the parent still resolves, so any id inside a space works, and an
            // entity with no resolvable parent is its own space.
            while (e != null && VenusStore.Get(e.Parent) != null)
            {
                e = VenusStore.Get(e.Parent);
            }
            if (e == null)
            {
                return -1;
            }
            Module1.SetAnsiText(pSpaceName, e.Name);
            return 0;
        }
    }

    partial class VVL_Layer
    {
        // レイヤ設定（VI_InqLayer で読み返す）
        public static unsafe int SetLayer(int nEntyId, int nSubDir, VI_LAYER tLayer)
        {
            if (VenusStore.Get(nEntyId) == null)
            {
                return -1;
            }
            // The struct's raw bytes are keyed by entity id alone; nSubDir is not part of the key,
            // so a later call for the same entity replaces the stored layer.
            VenusStore.KeepBytes("layer/" + nEntyId, &tLayer, sizeof(VI_LAYER));
            return 0;
        }
    }

    partial class VVL_Viewing
    {
        // 視点・注視点・上方向を設定（VI_Get3DVwCurEyes で読み返す）
        public static int SetViewEyes(int nRendId, int nVport, DPOINT3 tV, DPOINT3 tRef, DVECT3 tUp)
        {
            // Nine doubles in order: eye x,y,z, reference x,y,z, up u,v,n. No entity or viewport
            // check is made.
            VenusStore.Keep(Module1.EyesKey(nRendId, nVport), new[] { tV.x, tV.y, tV.z, tRef.x, tRef.y, tRef.z, tUp.u, tUp.v, tUp.n });
            return 0;
        }
    }
}
