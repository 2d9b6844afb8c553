/*
 * Successful is zero and the default; Failures sets the low bit.
 */
using System;

namespace BRILELIN.Framework
{
    [Flags]
    internal enum eNofifyType
    {
        Successful = 0x00,
        Failures = 0x01
    }
}
