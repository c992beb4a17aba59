/*
 * Bit flags; IOS is 2 implicitly, All equals 63 and excludes Multiple (64).
 */
using System;

namespace Fennetor.Core
{
    [Flags]
    public enum OperatingSystems
    {
        Android = 1,
        IOS,
        Blackberry = 4,
        Linux = 8,
        MacOS = 16,
        Windows = 32,
        All = Android | IOS | Blackberry | Linux | MacOS | Windows,
        Multiple = 64
    }

}
