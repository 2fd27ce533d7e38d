/*
 * Gives Apli_Init an InitDefault that does nothing.
 */
using System;

namespace Bridge_Library
{
    partial class Apli_Init
    {
        private void InitDefault()
        {
        }
    }
}
