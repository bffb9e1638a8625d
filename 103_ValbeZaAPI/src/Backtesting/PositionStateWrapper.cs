/*
 * Byte-sized flag set in which Running is zero and Run is the single bit.
 */
using System;
using System.Runtime.Versioning;

namespace ValbeZa.API.Backtesting
{
    [Flags]
    internal enum PositionStateWrapper : byte
    {
        Running = 0x00,
        Run = 0x01,
    }
}
