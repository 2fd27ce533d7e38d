/*
 * Supplies VVL_Log with an Init_a that runs no code at all.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Log
    {
        private void Init_a()
        {
        }
    }
}
