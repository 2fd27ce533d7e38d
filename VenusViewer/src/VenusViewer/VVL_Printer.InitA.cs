/*
 * Init_a for VVL_Printer has an empty body and does nothing.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Printer
    {
        private void Init_a()
        {
        }
    }
}
