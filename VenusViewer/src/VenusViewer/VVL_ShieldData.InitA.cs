/*
 * Supplies VVL_ShieldData's private Init_a, which does nothing when run.
 */
using System;

namespace VenusViewer
{
    partial class VVL_ShieldData
    {
        private void Init_a()
        {
        }
    }
}
