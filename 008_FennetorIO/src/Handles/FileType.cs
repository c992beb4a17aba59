/*
 * Serializable file types with Undefined = 0 as the default. Value 7 is skipped.
 */
using System;

namespace Fennetor.IO.Handles
{
    [Serializable]
    public enum FileType
    {
        Undefined = 0,
        File = 1,
        Directory = 2,
        Pipe = 3,
        CharacterDevice = 4,
        BlockDevice = 5,
        SymbolicLink = 6,
        /// <summary>
        /// Socket is 8 because 7 is unassigned.
        /// </summary>
        Socket = 8,
        Whiteout = 9,
        System = 10,
        RamProcess = 11

    }
}
