/*
 * The display, adapter and DirectX queries each return -1 without reading or writing any of their
 * pointer arguments. GraphicEnv_Init and GraphicEnv_Term both return 0, and the instance Init_a
 * and Term_a hooks run no code.
 */
using System;

namespace VenusViewer
{
    partial class VVL_GraphicEnv
    {
        public static unsafe int GetDisplayInfo(int* pColorBits, TStringList* pDisplay)
        {
            return -1;
        }

        public static unsafe int GetInfo_Disp(AnsiString* pDescription, AnsiString* pChipType, AnsiString* pVRAM, AnsiString* pDisplayMode, uint* pDDIVersion, int* pDDAcceleration, int* pD3DAcceleration, int* pAGPAcceleration)
        {
            return -1;
        }

        public static unsafe int GetInfo_System(AnsiString* pDirectXVersion, uint* pDirectXVersionMajor, uint* pDirectXVersionMinor, AnsiString* pDirectXVersionLetter)
        {
            return -1;
        }

        /// <summary>
        /// Init and Term report 0 in any call order, so a caller that checks for zero sees success
        /// either way.
        /// </summary>
        public static unsafe int GraphicEnv_Init()
        {
            return 0;
        }

        public static unsafe int GraphicEnv_Term()
        {
            return 0;
        }

        private void Init_a()
        {
        }

        private void Term_a()
        {
        }
    }
}
