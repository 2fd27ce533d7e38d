/*
 * Supplies VVL_Initialize with an Init_a that runs no code at all.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Initialize
    {
        private void Init_a()
        {
        }
    }
}
