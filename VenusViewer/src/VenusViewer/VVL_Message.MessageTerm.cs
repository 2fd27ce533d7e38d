/*
 * MessageTerm and Init_a, which the constructor and Init call, do nothing.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Message
    {
        public static unsafe void MessageTerm()
        {
        }

        private void Init_a()
        {
        }
    }
}
