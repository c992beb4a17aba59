/*
 * Flags for a file walk. Bits 0x2 and 0x4 are unassigned.
 */
using System;

namespace Fennetor.IO.Handles
{
    [Flags]
    public enum FileWalkFlagEnum
    {
        None = 0,
        Slack = 0x1,
        NoSparse        = 0x8,
        EnableCache     = 0x10,
    }
}
