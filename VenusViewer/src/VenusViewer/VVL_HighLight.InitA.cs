/*
 * Supplies VVL_Highlight with an Init_a that runs no code and changes nothing.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Highlight
    {
        private void Init_a()
        {
        }
    }
}
