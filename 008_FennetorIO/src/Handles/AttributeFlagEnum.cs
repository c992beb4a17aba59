/*
 * Attribute state flags that can be combined. Bit value 8 is unused between Resident and
 * Encrypted.
 */
using System;

namespace Fennetor.IO.Handles
{
    [Flags]
    public enum AttributeFlagEnum
    {
        None = 0,
        InUse = 1,
        NonResident = 2,
        Resident = 4,
        Encrypted = 16,
        Compressed = 32,
        Sparse = 64,
        Recovery = 128
    }
}
