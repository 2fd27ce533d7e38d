/*
 * Supplies VVL_Math with an Init_a that runs no code at all.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Math
    {
        private void Init_a()
        {
        }
    }
}
