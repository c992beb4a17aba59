/*
 * Serializable device kind. Logical is 0, so it is the default value.
 */
using System;

namespace Fennetor.IO.Handles
{
    [Serializable]
    public enum DeviceKind
    {
        Logical = 0,
        Physical = 1,
        Unknown = 2
    };
}
