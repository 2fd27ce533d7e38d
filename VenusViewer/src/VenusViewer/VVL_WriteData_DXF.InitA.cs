/*
 * Supplies VVL_WriteData_DXF's private Init_a, which does nothing when run.
 */
using System;

namespace VenusViewer
{
    partial class VVL_WriteData_DXF
    {
        private void Init_a()
        {
        }
    }
}
