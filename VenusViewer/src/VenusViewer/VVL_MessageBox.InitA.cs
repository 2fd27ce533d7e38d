/*
 * Init_a, called by the constructor and Init, does nothing here.
 */
using System;

namespace VenusViewer
{
    partial class VVL_MessageBox
    {
        private void Init_a()
        {
        }
    }
}
