/*
 * GetAnnotationNote, GetNote and GetPropertyNote return -1 and write none of their outputs.
 * ModNote returns 0 and reads none of the values passed through its pointers. Init_a does nothing.
 */
using System;

namespace VenusViewer
{
    partial class VVL_ReadData
    {
        public static unsafe int GetAnnotationNote(int nEntyId, AnsiString* annotation)
        {
            return -1;
        }

        public static unsafe int GetNote(int nGrpId, int* pType, AnsiString* name, DPOINT3* posR, DVECT3* scale, double* pQuat, DBOX3* box)
        {
            return -1;
        }

        public static unsafe int GetPropertyNote(int nEntyId, AnsiString* property)
        {
            return -1;
        }

        private void Init_a()
        {
        }

        public static unsafe int ModNote(int nGrpId, int* pType, AnsiString* name, DPOINT3* posR, DVECT3* scale, double* pQuat, DBOX3* box)
        {
            return 0;
        }
    }
}
