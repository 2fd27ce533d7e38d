/*
 * Supplies VVL_Text's private Init_a, which does nothing when run.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Text
    {
        private void Init_a()
        {
        }
    }
}
