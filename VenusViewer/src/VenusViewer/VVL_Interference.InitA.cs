/*
 * Supplies VVL_Interference with an Init_a that runs no code at all.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Interference
    {
        private void Init_a()
        {
        }
    }
}
