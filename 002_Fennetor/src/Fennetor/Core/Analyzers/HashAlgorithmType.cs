/*
 * Bit flags for hash algorithms. 0x4 is unused, All is 0x1|0x2|0x8 = 11, and the upper-case names
 * are aliases.
 */
using System;

namespace Fennetor.Core.Analyzers
{
    [Serializable]
    [Flags]
    public enum HashAlgorithmType
    {
        None = 0x0,
        Sha1 = 0x1,
        Md5 = 0x2,
        Sha256 = 0x8,
        SHA1 = Sha1,
        MD5 = Md5,
        SHA256 = Sha256,
        All = Sha1 | Md5 | Sha256
    }
}
