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

        public static unsafe int SetLayer(int nEntyId, int nSubDir, VI_LAYER a2)
        {
            return 0;
        }
    }
}
