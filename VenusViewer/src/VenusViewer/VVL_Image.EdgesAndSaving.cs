/*
 * CreateEdge and DeleteEdge return 0, while ExportFrendData and both image savers return -1. None
 * of them dereferences its pointer arguments.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Image
    {
        private void Init_a()
        {
        }

        /// <summary>
        /// nRendId, nTempDataSpaceId and nEdgeColor are not read, and no ids are added to pEdgeIds.
        /// </summary>
        public static unsafe int CreateEdge(int nRendId, int nTempDataSpaceId, int nEdgeColor, IntArray* pEdgeIds)
        {
            return 0;
        }

        public static unsafe int DeleteEdge(IntArray* pEdgeIds)
        {
            return 0;
        }

        public static unsafe int ExportFrendData(AnsiString* pSavePath, AnsiString* pSaveName)
        {
            return -1;
        }

        public static unsafe int SaveAlphaImageData(int nWid, int nHgt, sbyte* pImage, sbyte* pImageAlpha, sbyte* pPath)
        {
            return -1;
        }

        public static unsafe int SaveImageData(int nWid, int nHgt, sbyte* pImage, sbyte* pPath)
        {
            return -1;
        }
    }
}
