/*
 * LayerInit returns 0 and Init_a runs no code, so neither changes any state.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Layer
    {
        private void Init_a()
        {
        }

        public static unsafe int LayerInit()
        {
            return 0;
        }
    }
}
