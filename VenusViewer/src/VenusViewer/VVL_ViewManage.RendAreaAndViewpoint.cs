/*
 * View-management calls that accept their arguments and return fixed codes. Viewpoint, fitting and
 * render-info changes report 0, while the area-name and IntArray render-info queries report -1
 * without filling their lists. The void members do nothing.
 */
using System;

namespace VenusViewer
{
    partial class VVL_ViewManage
    {
        private void Init_a()
        {
        }

        public static unsafe int UpdateRendAreaId()
        {
            return 0;
        }

        public static unsafe int ViewDelete()
        {
            return 0;
        }

        public static unsafe void ViewInit()
        {
        }

        public static unsafe void CorrectView_Fullscreen()
        {
        }

        public static unsafe int GetAllRendAreaNames(TStringList* pNames)
        {
            return -1;
        }

        /// <summary>
        /// This IntArray overload returns -1; the four-pointer GetRendInfoEx overload is the one
        /// that fills ids.
        /// </summary>
        public static unsafe int GetRendInfoEx(IntArray* pMdlEntys)
        {
            return -1;
        }

        /// <summary>
        /// Reports 0 for any key and modifier combination without moving the viewpoint, whatever
        /// nUnitSet, dUnit or dUnitAngle hold.
        /// </summary>
        public static unsafe int ModViewpoint_Key(int nVport, int nKey, int nShift, int nCtrl, int nAlt, int nUnitSet, double dUnit, double dUnitAngle)
        {
            return 0;
        }

        public static unsafe int ModViewpoint_Mouse(int nVport, int nMouse, int nButton, int nVptFix, int nUnitSet, double dUnit, double dUnitAngle, int nCorrectViewDepth)
        {
            return 0;
        }

        public static unsafe int SetFittingView_Ex(int nVport, int nMode, double dMargin, DBOX3 tMinMax)
        {
            return 0;
        }

        public static unsafe int SetFittingView(int nVport, int nMode)
        {
            return 0;
        }

        public static unsafe int SetRendInfo(HWND__* hHandle, int* pWid, int* pHgt, int nVport, int* pBackColor, AnsiString* pViewName)
        {
            return 0;
        }
    }
}
