/*
 * Init_a for VVL_Process has an empty body and does nothing.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Process
    {
        private void Init_a()
        {
        }
    }
}
