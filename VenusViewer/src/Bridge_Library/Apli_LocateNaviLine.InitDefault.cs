/*
 * Gives Apli_LocateNaviLine a private InitDefault method whose body is empty.
 */
using System;

namespace Bridge_Library
{
    partial class Apli_LocateNaviLine
    {
        private void InitDefault()
        {
        }
    }
}
