/*
 * Keeps each log (bookmark) as a LogRecord in VenusStore under the key "log/<entity id>", attached
 * to a GROUP entity that CreateLogGroup makes under the log space or under another existing
 * entity. Every setter, getter and deleter first looks the record up through Record and returns -1
 * when the entity has no record, so an id is only usable after CreateLogGroup. Each kind of data
 * (viewpoint, memo, display state, measurement, position marker, box clip) sits in its own fields,
 * and a null field means that kind was never stored or was deleted. Native lists cross the
 * boundary through Ints, Items and PutInts, and the public overloads with out or ref parameters
 * wrap the pointer versions through locals. Clear and DeleteLog remove the entities together with
 * their records.
 */
using System;
using System.Collections.Generic;

using VenusEngine;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// ログ（ブックマーク）1件のデータ。ログのエンティティに付けてエンジンに預ける。
    /// </summary>
    internal sealed class LogRecord
    {
        internal string Name = "";
        internal int Type;
        internal double[] ViewPoint;                // 視点・注視点・上方向（9個）
        /// <summary>
        /// Stored as given by the caller or, in the parameterless SetViewPointData, as read from
        /// Apli_MainView.GetInversionInfo.
        /// </summary>
        internal int Inversion;
        internal string Memo;
        /// <summary>
        /// Four parallel rows: element i of each row describes the same entity, in the order built
        /// by CurrentShowState or given to SetEditData.
        /// </summary>
        internal int[][] Edit;                      // 部材ID・表示・マテリアル・色
        internal int[][] LocateEdit;                // 配置モデルID・表示・マテリアル・色
        internal int[] MeasureInt;                  // 計測モード・引力1・引力2
        internal int[] MeasurePicks;
        internal DPOINT3[] MeasurePnts;
        internal DLINE3[] MeasureLines;
        internal DVECT3[] MeasureVecs;
        internal double[] MeasureDiss;
        internal double[] MeasureReal;              // 角度・半径1・半径2
        /// <summary>
        /// Written as 1 by Create_PosModel and as 0 by Del_PosModel; the position data stays stored
        /// while it is 0.
        /// </summary>
        internal int PosShow;
        internal DPOINT3[] Pos;                     // 位置・方向（DVECT3 と同じ並び）
        internal DPOINT3[] BoxClip;                 // 方向・サイズ
    }

    partial class Apli_LogData
    {
        #region ログの保管

        /// <summary>
        /// Builds the one key shared by Record, CreateLogGroup and DeleteLog; for example entity 42
        /// gives "log/42".
        /// </summary>
        internal static string RecordKey(int nEntyId)
        {
            return "log/" + nEntyId;
        }

        /// <summary> ログのデータ（無ければ null） </summary>
        internal static LogRecord Record(int nEntyId)
        {
            // The "as" cast yields null both when nothing is stored under the key and when the
            // stored value is not a LogRecord, and callers treat both as "not a log".
            return VenusStore.Recall(RecordKey(nEntyId)) as LogRecord;
        }

        private static unsafe int[] Ints(IntArray* pList)
        {
            // A null list gives an empty array, and otherwise nCount values are copied out of
            // pData into managed memory.
            int[] a = new int[pList == null ? 0 : pList->nCount];
            for (int i = 0; i < a.Length; i++) a[i] = pList->pData[i];
            return a;
        }

        private static unsafe void PutInts(IntArray* pList, int[] a)
        {
            // A null target list is skipped, so callers can ask for only some of the lists.
            if (pList == null) return;
            // The whole array is passed with its length; with an empty array the pinned pointer is
            // null and the count is 0.
            fixed (int* p = a) Module1.IntArrayAddRange(pList, (uint)a.Length, p);
        }

        /// <summary> ログのエンティティを作る（親 -1：ログ空間の直下。ログ空間は初回に作る） </summary>
        public static unsafe int CreateLogGroup(int nType, VVL_AnsiString vName, int nParentId, int* pEntyId)
        {
            // A parent of -1 means the top of the log space; VenusStore.Space takes the global id
            // by ref.
            if (nParentId == -1)
            {
                nParentId = VenusStore.Space(ref Module1.g_nLogParentSpaceId, "Log");
            }
            else if (VenusStore.Get(nParentId) == null)
            {
                // Any other parent must already exist in the store; otherwise -1 is returned and
                // *pEntyId is not written.
                return -1;
            }
            string sName = vName == null ? "" : vName.sString;
            int nEntyId = VenusStore.Create(nParentId, (int)VVL_ENTYTYPE.GROUP, (int)VVL_ENTYTYPE_MJR.GROUP, 0, sName);
            // The record gets only a name and a type here; every other field stays null until its
            // own setter runs.
            VenusStore.Keep(RecordKey(nEntyId), new LogRecord { Name = sName, Type = nType });
            if (pEntyId != null) *pEntyId = nEntyId;
            return 0;
        }

        public static unsafe int CreateLogGroup(int nType, VVL_AnsiString vName, int nParentId, out int nEntyId)
        {
            // Starts at -1 so nEntyId reads -1 whenever the pointer overload fails without writing
            // it.
            int n = -1;
            int nResult = CreateLogGroup(nType, vName, nParentId, &n);
            nEntyId = n;
            return nResult;
        }

        /// <summary> ログデータの設定 </summary>
        public static int SetLogData(int nEntyId, VVL_AnsiString vName, int nType)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            // A null name leaves the current name alone; a given name is written to both the
            // record and the store entity so the two stay the same.
            if (vName != null)
            {
                r.Name = vName.sString;
                VenusStore.Get(nEntyId).Name = r.Name;
            }
            // The type is overwritten whether or not a name was given.
            r.Type = nType;
            return 0;
        }

        internal static unsafe int GetLogData(int nEntyId, AnsiString* pString, int* pType)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            Module1.SetAnsiText(pString, r.Name);
            if (pType != null) *pType = r.Type;
            return 0;
        }

        public static unsafe int GetLogData(int nEntyId, VVL_AnsiString vName, out int nType)
        {
            int n = 0;
            // vName is handed to the pointer overload through its conversion to AnsiString*.
            int nResult = GetLogData(nEntyId, vName, &n);
            nType = n;
            return nResult;
        }

        /// <summary> 全ログの削除 </summary>
        public static int Clear()
        {
            // A log space id of -1 means no log was ever created, so there is nothing to delete.
            if (Module1.g_nLogParentSpaceId == -1) return 0;
            int nChild = VenusStore.FirstChild(Module1.g_nLogParentSpaceId);
            while (nChild != -1)
            {
                // The next sibling is read before the current one is deleted, so the walk goes on
                // from an entity that still exists.
                int nNext = VenusStore.NextBrother(nChild);
                // Only the children of the log space are removed; the log space entity itself and
                // its global id remain.
                DeleteLog(nChild);
                nChild = nNext;
            }
            return 0;
        }

        private static void DeleteLog(int nEntyId)
        {
            // Descendants are removed depth first before their parent, each with its own record
            // key cleared.
            for (int n = VenusStore.FirstChild(nEntyId); n != -1; n = VenusStore.NextBrother(n))
                DeleteLog(n);
            // Replaces the record under this entity's key with null before the entity is deleted.
            VenusStore.Keep(RecordKey(nEntyId), null);
            VenusStore.Delete(nEntyId);
        }

        /// <summary> ピックしたエンティティがブックマーク（配下）か。*pIsLog に ON/OFF、*pParentId にログID </summary>
        public static unsafe int CheckBookmarkData(int nEntyId, int* pIsLog, int* pParentId)
        {
            // Walks from the picked entity up through Parent until -1; the picked entity itself
            // counts, so picking a log directly reports that log.
            for (int n = nEntyId; n != -1; n = VenusStore.Get(n).Parent)
            {
                // An id that is not in the store ends the walk, so Parent is only read from an
                // entity that exists.
                if (VenusStore.Get(n) == null) break;
                // The nearest ancestor with a record wins: picking an entity whose parent 10 is a
                // log gives *pIsLog ON, *pParentId 10 and 0.
                if (Record(n) != null)
                {
                    if (pIsLog != null) *pIsLog = (int)VVL_FLAG.ON;
                    if (pParentId != null) *pParentId = n;
                    return 0;
                }
            }
            // When no log is found, *pParentId is left untouched and -1 is returned.
            if (pIsLog != null) *pIsLog = (int)VVL_FLAG.OFF;
            return -1;
        }

        #endregion

        #region 視点

        public static unsafe int SetViewPointData(int nEntyId, DPOINT3 tV, DPOINT3 tRef, DVECT3 tUp, int nInversion)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            // Packed as eye x,y,z at 0–2, target x,y,z at 3–5 and up u,v,n at 6–8;
            // GetViewPointData reads them back by the same indices.
            r.ViewPoint = new[] { tV.x, tV.y, tV.z, tRef.x, tRef.y, tRef.z, tUp.u, tUp.v, tUp.n };
            r.Inversion = nInversion;
            return 0;
        }

        /// <summary> メインビューの現在の視点を記録 </summary>
        public static unsafe int SetViewPointData(int nEntyId)
        {
            DPOINT3 tV, tRef;
            DVECT3 tUp;
            int nInversion = 0;
            // Reads the 7VIEW list viewpoint of the main view; if that fails, -1 is returned and
            // the record is not changed.
            if (Apli_MainView.GetViewpoint((int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, &tV, &tRef, &tUp) != 0) return -1;
            // The result is not checked, so nInversion stays 0 if nothing is written.
            Apli_MainView.GetInversionInfo(&nInversion);
            return SetViewPointData(nEntyId, tV, tRef, tUp, nInversion);
        }

        internal static unsafe int GetViewPointData(int nEntyId, DPOINT3* pV, DPOINT3* pRef, DVECT3* pUp, int* pInversion)
        {
            LogRecord r = Record(nEntyId);
            // A record without a saved viewpoint also gives -1, and no output is written.
            if (r == null || r.ViewPoint == null) return -1;
            double[] v = r.ViewPoint;
            if (pV != null) *pV = new DPOINT3 { x = v[0], y = v[1], z = v[2] };
            if (pRef != null) *pRef = new DPOINT3 { x = v[3], y = v[4], z = v[5] };
            if (pUp != null) *pUp = new DVECT3 { u = v[6], v = v[7], n = v[8] };
            if (pInversion != null) *pInversion = r.Inversion;
            return 0;
        }

        public static unsafe int GetViewPointData(int nEntyId, VVL_DPOINT3 vV, VVL_DPOINT3 vRef, VVL_DVECT3 vUp, out int nInversion)
        {
            int n = 0;
            int nResult = GetViewPointData(nEntyId, vV, vRef, vUp, &n);
            nInversion = n;
            return nResult;
        }

        #endregion

        #region メモ

        public static int ModMemoData(int nEntyId, VVL_AnsiString vMemo)
        {
            LogRecord r = Record(nEntyId);
            // A null memo is refused with -1 rather than stored, so the only way to clear the memo
            // is DelMemoData.
            if (r == null || vMemo == null) return -1;
            r.Memo = vMemo.sString;
            return 0;
        }

        internal static unsafe int GetMemoData(int nEntyId, AnsiString* pString)
        {
            LogRecord r = Record(nEntyId);
            // A null Memo means no memo, which DelMemoData produces.
            if (r == null || r.Memo == null) return -1;
            Module1.SetAnsiText(pString, r.Memo);
            return 0;
        }

        public static int DelMemoData(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            r.Memo = null;
            return 0;
        }

        #endregion

        #region 表示状態（部材・配置モデル）

        internal static unsafe int SetEditData(int nEntyId, IntArray* pMemberId, IntArray* pShow, IntArray* pMat, IntArray* pCol)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            // Each native list is copied on its own, so the length of each row comes from that
            // list's own count.
            r.Edit = new[] { Ints(pMemberId), Ints(pShow), Ints(pMat), Ints(pCol) };
            return 0;
        }

        /// <summary> 現在の表示状態（ログ以外の全エンティティの表示）を記録 </summary>
        public static int SetEditData(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            // Takes a fresh snapshot and replaces any earlier one in full.
            r.Edit = CurrentShowState(false);
            return 0;
        }

        /// <summary> 現在の配置モデル（エンティティタイプ：モデル）の表示状態を記録 </summary>
        public static int SetLocateEditData(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            r.LocateEdit = CurrentShowState(true);
            return 0;
        }

        /// <summary> 表示・マテリアル・色（部材は部材が、ほか（配置モデルなど）のマテリアルはエンジンが持つ。-1：ファイルの通り） </summary>
        private static int[][] CurrentShowState(bool bModelsOnly)
        {
            List<int> ids = new List<int>(), shows = new List<int>(), mats = new List<int>(), cols = new List<int>();
            foreach (Entity e in VenusStore.All)
            {
                // Log entities and the log space itself are skipped so that replaying a log never
                // hides or restyles the logs.
                if (Record(e.Id) != null || e.Id == Module1.g_nLogParentSpaceId) continue;
                // With true only MODEL entities are kept, and with false all others, so Edit and
                // LocateEdit never share an entity.
                if (bModelsOnly != (e.Type == (int)VVL_ENTYTYPE.MODEL)) continue;
                VnsMember m = Vns.Member(e.Id);
                ids.Add(e.Id);
                shows.Add(e.Show ? 1 : 0);
                // Material comes from the member when one exists, otherwise from "material/<id>"
                // in the store with -1 as the default; colour is -1 for non-members. Example:
                // member 7 shown with material 3 and colour 5 gives the row 7,1,3,5, and hidden
                // model 12 with no stored material gives 12,0,-1,-1.
                mats.Add(m != null ? m.Material : VenusStore.Recall<int>("material/" + e.Id, -1));
                cols.Add(m != null ? m.Color : -1);
            }
            return new[] { ids.ToArray(), shows.ToArray(), mats.ToArray(), cols.ToArray() };
        }

        private static unsafe int GetEdit(int[][] a, int* pTotalCnt, IntArray* pId, IntArray* pShow, IntArray* pMat, IntArray* pCol)
        {
            // A null snapshot means nothing was recorded.
            if (a == null) return -1;
            // The total is the number of entity rows, taken from the id row.
            if (pTotalCnt != null) *pTotalCnt = a[0].Length;
            PutInts(pId, a[0]);
            PutInts(pShow, a[1]);
            PutInts(pMat, a[2]);
            PutInts(pCol, a[3]);
            return 0;
        }

        internal static unsafe int GetEditData(int nEntyId, int* pTotalCnt, IntArray* pMemberId, IntArray* pShow, IntArray* pMat, IntArray* pCol)
        {
            LogRecord r = Record(nEntyId);
            return r == null ? -1 : GetEdit(r.Edit, pTotalCnt, pMemberId, pShow, pMat, pCol);
        }

        internal static unsafe int GetLocateEditData(int nEntyId, int* pTotalCnt, IntArray* pLocateId, IntArray* pShow, IntArray* pMat, IntArray* pCol)
        {
            LogRecord r = Record(nEntyId);
            return r == null ? -1 : GetEdit(r.LocateEdit, pTotalCnt, pLocateId, pShow, pMat, pCol);
        }

        /// <summary> 表示状態の記録があるか（0：あり） </summary>
        public static unsafe int GetEditData(int nEntyId)
        {
            // With every output null this only tests whether a display snapshot exists: 0 if yes,
            // -1 if not.
            return GetEditData(nEntyId, null, (IntArray*)null, null, null, null);
        }

        public static unsafe int GetLocateEditData(int nEntyId)
        {
            return GetLocateEditData(nEntyId, null, (IntArray*)null, null, null, null);
        }

        public static unsafe int GetEditData(int nEntyId, out int nTotalCnt, VVL_LONGs vMemberId, VVL_LONGs vShow, VVL_LONGs vMat, VVL_LONGs vCol)
        {
            int n = 0;
            int nResult = GetEditData(nEntyId, &n, vMemberId, vShow, vMat, vCol);
            nTotalCnt = n;
            return nResult;
        }

        public static unsafe int GetLocateEditData(int nEntyId, out int nTotalCnt, VVL_LONGs vLocateId, VVL_LONGs vShow, VVL_LONGs vMat, VVL_LONGs vCol)
        {
            int n = 0;
            int nResult = GetLocateEditData(nEntyId, &n, vLocateId, vShow, vMat, vCol);
            nTotalCnt = n;
            return nResult;
        }

        public static int DelEditData(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            r.Edit = null;
            return 0;
        }

        public static int DelLocateEditData(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            r.LocateEdit = null;
            return 0;
        }

        /// <summary> 表示状態の再現（前処理）：記録した表示・マテリアル・色をエンジンに戻す </summary>
        public static int UpdateEditData_Pre(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null || r.Edit == null) return -1;
            ApplyShowState(r.Edit);
            return 0;
        }

        /// <summary>
        /// Does nothing and always returns 0.
        /// </summary>
        public static int UpdateEditData_Post()
        {
            return 0;
        }

        public static int UpdateLocateEditData(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null || r.LocateEdit == null) return -1;
            ApplyShowState(r.LocateEdit);
            return 0;
        }

        private static unsafe void ApplyShowState(int[][] a)
        {
            // Row 0 holds the ids, row 1 the show flags, row 2 the materials and row 3 the
            // colours.
            for (int i = 0; i < a[0].Length; i++)
            {
                // Only a flag of exactly 1 shows the entity; any other value hides it.
                if (a[1][i] == 1) VVL_Entity.Show(a[0][i]);
                else VVL_Entity.NoShow(a[0][i]);
                // Show or hide is still sent for an id that is no longer in the store, but
                // material and colour are skipped for it.
                if (VenusStore.Get(a[0][i]) == null) continue;
                // マテリアルはマテリアルの変更・リセットと同じく（部材は部材に、ほかはエンジンに）
                Apli_Data.ParamControl(a[0][i], a[2][i] == -1 ? (int)BL_PARAMCONTROL.RESET_MAT : (int)BL_PARAMCONTROL.MOD_MAT, a[2][i], null, (IntArray*)null, null, null, null);
                VnsMember m = Vns.Member(a[0][i]);
                // Colour is only written back to members, matching CurrentShowState, which records
                // -1 for everything else.
                if (m != null) m.Color = a[3][i];
            }
        }

        /// <summary> 一時表示状態の記録（テンポラリのログ） </summary>
        public static unsafe int CreateTempEditInfo()
        {
            int nId;
            // The TempEdit group is made the first time and again after Clear or DeleteLog has
            // removed its record; the id is cached in the global.
            if (Record(Module1.g_nLogTempEditGroupId) == null)
            {
                VVL_AnsiString vName = new VVL_AnsiString();
                vName.sString = "TempEdit";
                if (CreateLogGroup((int)BL_LOG.EDIT, vName, -1, &nId) != 0) return -1;
                Module1.g_nLogTempEditGroupId = nId;
            }
            // Each call replaces the display snapshot of the one TempEdit group.
            return SetEditData(Module1.g_nLogTempEditGroupId);
        }

        #endregion

        #region 計測

        private static unsafe T[] Items<T>(void* pList, int nSize) where T : unmanaged
        {
            // Every list type is read through the IntArray header, so its nCount and pData decide
            // the count and where the T values start; null gives an empty array.
            IntArray* p = (IntArray*)pList;
            T[] a = new T[p == null ? 0 : p->nCount];
            for (int i = 0; i < a.Length; i++) a[i] = ((T*)p->pData)[i];
            return a;
        }

        internal static unsafe int SetMeasureData(int nEntyId, int nType, int nSnap1, int nSnap2, IntArray* pPicks, Point3Array* pPnts, Line3Array* pLines, Vect3Array* pVecs, DoubleArray* pDiss, double dAngle, double dRadius1, double dRadius2)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            // Integers are packed as mode, snap 1, snap 2, and the reals below as angle, radius 1,
            // radius 2; GetMeasureData reads them back by those indices.
            r.MeasureInt = new[] { nType, nSnap1, nSnap2 };
            r.MeasurePicks = Ints(pPicks);
            r.MeasurePnts = Items<DPOINT3>(pPnts, 24);
            r.MeasureLines = Items<DLINE3>(pLines, 48);
            r.MeasureVecs = Items<DVECT3>(pVecs, 24);
            r.MeasureDiss = Items<double>(pDiss, 8);
            r.MeasureReal = new[] { dAngle, dRadius1, dRadius2 };
            return 0;
        }

        internal static unsafe int GetMeasureData(int nEntyId, int* pType, int* pSnap1, int* pSnap2, IntArray* pPicks, Point3Array* pPnts, Line3Array* pLines, Vect3Array* pVecs, DoubleArray* pDiss, double* pAngle, double* pRadius1, double* pRadius2)
        {
            LogRecord r = Record(nEntyId);
            // Presence is decided by MeasureInt alone, which is the only field DelMeasureData
            // clears.
            if (r == null || r.MeasureInt == null) return -1;
            if (pType != null) *pType = r.MeasureInt[0];
            if (pSnap1 != null) *pSnap1 = r.MeasureInt[1];
            if (pSnap2 != null) *pSnap2 = r.MeasureInt[2];
            PutInts(pPicks, r.MeasurePicks);
            // Each item is copied into a local so its address can be passed; items are appended
            // one by one to whichever lists were supplied.
            if (pPnts != null) foreach (DPOINT3 t in r.MeasurePnts) { DPOINT3 c = t; Module1.Point3ArrayAdd(pPnts, &c); }
            if (pLines != null) foreach (DLINE3 t in r.MeasureLines) { DLINE3 c = t; Module1.Line3ArrayAdd(pLines, &c); }
            if (pVecs != null) foreach (DVECT3 t in r.MeasureVecs) { DVECT3 c = t; Module1.Vect3ArrayAdd(pVecs, &c); }
            if (pDiss != null) foreach (double t in r.MeasureDiss) { double c = t; Module1.DoublesAdd(pDiss, &c); }
            if (pAngle != null) *pAngle = r.MeasureReal[0];
            if (pRadius1 != null) *pRadius1 = r.MeasureReal[1];
            if (pRadius2 != null) *pRadius2 = r.MeasureReal[2];
            return 0;
        }

        /// <summary> 計測モードだけ取得（計測の記録が無ければ -1） </summary>
        public static unsafe int GetMeasureData(int nEntyId, int* pType)
        {
            // Every other output is null, so only *pType is written: the mode when a measurement
            // exists, otherwise -1.
            return GetMeasureData(nEntyId, pType, null, null, (IntArray*)null, null, null, null, null, null, null, null);
        }

        public static unsafe int GetMeasureData(int nEntyId, out int nType, out int nSnap1, out int nSnap2, VVL_LONGs vPicks, VVL_DPOINT3s vPnts, VVL_DLINE3s vLines,
                                                VVL_DVECT3s vVecs, VVL_DOUBLEs vDiss, out double dAngle, out double dRadius1, out double dRadius2)
        {
            // The locals start at 0, so every out value is 0 when the pointer overload returns -1.
            int t = 0, s1 = 0, s2 = 0;
            double a = 0, r1 = 0, r2 = 0;
            int nResult = GetMeasureData(nEntyId, &t, &s1, &s2, vPicks, vPnts, vLines, vVecs, vDiss, &a, &r1, &r2);
            nType = t; nSnap1 = s1; nSnap2 = s2; dAngle = a; dRadius1 = r1; dRadius2 = r2;
            return nResult;
        }

        public static int DelMeasureData(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            r.MeasureInt = null;
            return 0;
        }

        #endregion

        #region 位置マーカー

        internal static unsafe int Create_PosModel(int nEntyId, DPOINT3 tPos, DVECT3 tVec, IntArray* pEntyIds)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            r.PosShow = 1;
            // The direction is stored in a DPOINT3 slot as u→x, v→y, n→z; GetPosData and
            // ModPosData convert it back the same way.
            r.Pos = new[] { tPos, new DPOINT3 { x = tVec.u, y = tVec.v, z = tVec.n } };
            return 0;
        }

        internal static unsafe int Get_PosParentId(int nEntyId, IntArray* pPosIds)
        {
            LogRecord r = Record(nEntyId);
            if (r == null || r.Pos == null) return -1;
            int n = nEntyId;
            // Appends the log's own id, since the marker data lives on that log.
            Module1.IntArrayAddRange(pPosIds, 1u, &n);
            return 0;
        }

        internal static unsafe int GetPosData(int nEntyId, int* pShow, DPOINT3* pPos, DVECT3* pVec)
        {
            LogRecord r = Record(nEntyId);
            if (r == null || r.Pos == null) return -1;
            if (pShow != null) *pShow = r.PosShow;
            if (pPos != null) *pPos = r.Pos[0];
            if (pVec != null) *pVec = new DVECT3 { u = r.Pos[1].x, v = r.Pos[1].y, n = r.Pos[1].z };
            return 0;
        }

        public static unsafe int GetPosData(int nEntyId, out int nShow, VVL_DPOINT3 vPos, VVL_DVECT3 vVec)
        {
            int n = 0;
            int nResult = GetPosData(nEntyId, &n, vPos, vVec);
            nShow = n;
            return nResult;
        }

        internal static unsafe int ModPosData(int nEntyId, int* pShow, DPOINT3* pPos, DVECT3* pVec)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            // A log with no marker gets a zeroed pair, so setting only the show flag leaves
            // position and direction at zero.
            if (r.Pos == null) r.Pos = new DPOINT3[2];
            // Each pointer is optional, and a null one leaves that part unchanged.
            if (pShow != null) r.PosShow = *pShow;
            if (pPos != null) r.Pos[0] = *pPos;
            if (pVec != null) r.Pos[1] = new DPOINT3 { x = pVec->u, y = pVec->v, z = pVec->n };
            return 0;
        }

        public static unsafe int ModPosData(int nEntyId, ref int nShow, VVL_DPOINT3 vPos, VVL_DVECT3 vVec)
        {
            // nShow is both read and written back, so the caller's value is passed in as the new
            // flag.
            int n = nShow;
            int nResult = ModPosData(nEntyId, &n, vPos, vVec);
            nShow = n;
            return nResult;
        }

        public static int DelPosData(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            // Removes the marker data; Del_PosModel only hides it.
            r.Pos = null;
            return 0;
        }

        /// <summary> 位置マーカーの表示を消す（全ログ） </summary>
        public static int Del_PosModel()
        {
            // Hides the marker on every log that has one; the position data is kept.
            foreach (Entity e in VenusStore.All)
            {
                LogRecord r = Record(e.Id);
                if (r != null && r.Pos != null) r.PosShow = 0;
            }
            return 0;
        }

        public static int Del_PosModel(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            if (r.Pos != null) r.PosShow = 0;
            return 0;
        }

        #endregion

        #region ボックスクリップ

        public static unsafe int SetBoxClipInfo(int nEntyId, DVECT3 tVec, DPOINT3 tBoxSize)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            // Stored as direction (u,v,n in x,y,z) then size; GetBoxClipInfo converts the
            // direction back.
            r.BoxClip = new[] { new DPOINT3 { x = tVec.u, y = tVec.v, z = tVec.n }, tBoxSize };
            return 0;
        }

        internal static unsafe int ModBoxClipInfo(int nEntyId, DVECT3* pVec, DPOINT3* pSize)
        {
            LogRecord r = Record(nEntyId);
            // Unlike ModPosData, this only edits an existing box clip and returns -1 when none was
            // set.
            if (r == null || r.BoxClip == null) return -1;
            if (pVec != null) r.BoxClip[0] = new DPOINT3 { x = pVec->u, y = pVec->v, z = pVec->n };
            if (pSize != null) r.BoxClip[1] = *pSize;
            return 0;
        }

        public static unsafe int GetBoxClipInfo(int nEntyId, VVL_DVECT3 vVec, VVL_DPOINT3 vBoxSize)
        {
            LogRecord r = Record(nEntyId);
            if (r == null || r.BoxClip == null) return -1;
            // Values are written through the wrappers' pDir and pPnt pointers, and a null wrapper
            // is skipped.
            if (vVec != null) *vVec.pDir = new DVECT3 { u = r.BoxClip[0].x, v = r.BoxClip[0].y, n = r.BoxClip[0].z };
            if (vBoxSize != null) *vBoxSize.pPnt = r.BoxClip[1];
            return 0;
        }

        public static int DelBoxClipInfo(int nEntyId)
        {
            LogRecord r = Record(nEntyId);
            if (r == null) return -1;
            r.BoxClip = null;
            return 0;
        }

        #endregion

        private void InitDefault()
        {
        }
    }
}
