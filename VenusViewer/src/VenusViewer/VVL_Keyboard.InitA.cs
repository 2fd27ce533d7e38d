/*
 * Supplies VVL_Keyboard with an Init_a that runs no code at all.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Keyboard
    {
        private void Init_a()
        {
        }
    }
}
