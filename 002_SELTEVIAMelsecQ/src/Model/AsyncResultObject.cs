/*
 * Carries a byte buffer together with the connection info it belongs to.
 */
using System;

namespace SELTEVIA.MelsecQ.Model
{
    internal class AsyncResultObject
    {
        public byte[] Buffer { get; set; }
        public ConnectionInfo ConnInfo { get; set; }
    }
}
