/*
 * Init_a for VVL_ReadData_DXF has an empty body and does nothing.
 */
using System;

namespace VenusViewer
{
    partial class VVL_ReadData_DXF
    {
        private void Init_a()
        {
        }
    }
}
