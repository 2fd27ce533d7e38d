using System;

namespace VenusViewer
{
    partial class VVL_ReadData_XML_Bridge
    {
        public static unsafe int GetBoltLens(int nAxn, TStringList* pBoltList)
        {
            return -1;
        }

        /// <summary> 工事名・会社名・工事符号（ModData で書かれたもの。無ければ -1） </summary>
        internal static unsafe int GetData(int nAxn, AnsiString* pJobName, AnsiString* pFabName, AnsiString* pJobMark, DBOX3* pBox)
        {
            string[] sNames = VenusEngine.VenusStore.Recall("plan-data-names") as string[];
            if (sNames == null) return -1;
            if (pJobName != null) Module1.SetAnsiText(pJobName, sNames[0]);
            if (pFabName != null) Module1.SetAnsiText(pFabName, sNames[1]);
            if (pJobMark != null) Module1.SetAnsiText(pJobMark, sNames[2]);
            return 0;
        }

        public static unsafe int GetInspectImagePropertyData(AnsiString* pText)
        {
            return -1;
        }

        public static unsafe int GetInspectListPropertyAlignmentData(AnsiString* pText)
        {
            return -1;
        }

        public static unsafe int GetInspectListPropertyData(AnsiString* pText)
        {
            return -1;
        }

        /// <summary> 工事名・会社名・工事符号の変更（null は変えない） </summary>
        public static unsafe int ModData(int nAxn, AnsiString* a1, AnsiString* a2, AnsiString* a3, DBOX3* pBox)
        {
            string[] sNames = VenusEngine.VenusStore.Recall("plan-data-names") as string[] ?? new[] { "", "", "" };
            if (a1 != null) sNames[0] = Module1.AnsiText(a1);
            if (a2 != null) sNames[1] = Module1.AnsiText(a2);
            if (a3 != null) sNames[2] = Module1.AnsiText(a3);
            VenusEngine.VenusStore.Keep("plan-data-names", sNames);
            return 0;
        }

        public static unsafe int FileRead(int nSpaceId, int nRouteLineSpaceId, int nInspectSpaceId, sbyte* path)
        {
            return -1;
        }

        public static unsafe int GetBoltData(int nEntyId, int* pBoltCnt, bc* boltLen, bc* boltPnt1, bc* boltPnt2)
        {
            return -1;
        }

        internal static unsafe int GetMemberData(int nEntyId, int* pType, int* pMemberId, AnsiString* key, AnsiString* name, AnsiString* properties, uint* pR, uint* pG, uint* pB)
        {
            return -1;
        }

        public static unsafe int GetMemberHitCheckData(int nEntyId, int nIndex, int* pCheck, int* pHitType, hg* checks, hg* hitTypes)
        {
            return -1;
        }

        internal static unsafe int GetMemberHitData(int nEntyId, int nSerchMode, int* pHit, int* pNear, hg* selfIds, hg* targetIds, hg* hitTypes, hg* lengths, bc* hitPnts, TStringList* targetKeys)
        {
            return -1;
        }

        public static unsafe int GetRouteLineData(int nEntyId, AnsiString* pName)
        {
            return -1;
        }

        private void Init_a()
        {
        }

        public static unsafe int ModMemberHitData(int nEntyId, int nIndex, DPOINT3 tSetPnt)
        {
            return 0;
        }
    }
}
