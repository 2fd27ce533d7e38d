/*
 * Gives Apli_Inspect an InitDefault that does nothing.
 */
using System;

namespace Bridge_Library
{
    partial class Apli_Inspect
    {
        private void InitDefault()
        {
        }
    }
}
