/*
 * Supplies VVL_Shape's private Init_a, which does nothing when run.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Shape
    {
        private void Init_a()
        {
        }
    }
}
