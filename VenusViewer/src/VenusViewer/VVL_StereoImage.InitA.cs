/*
 * Supplies VVL_StereoImage's private Init_a, which does nothing when run.
 */
using System;

namespace VenusViewer
{
    partial class VVL_StereoImage
    {
        private void Init_a()
        {
        }
    }
}
