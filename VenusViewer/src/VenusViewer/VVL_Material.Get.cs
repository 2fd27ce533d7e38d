/*
 * Get returns -1 for every material number and fills no name, colour or shine output. Init_a runs
 * no code.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Material
    {
        public static unsafe int Get(int nMaterial, AnsiString* pName, VB_RGBA* pAmbient, VB_RGBA* pDiffuse, VB_RGBA* pSpecular, VB_RGBA* pEmission, double* pShine)
        {
            return -1;
        }

        private void Init_a()
        {
        }
    }
}
