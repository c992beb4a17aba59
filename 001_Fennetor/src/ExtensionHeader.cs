/*
 * Base for parsers of a little-endian extension block whose fixed 8-byte header holds a 2-byte
 * size, a 2-byte version and a 4-byte signature; subclasses read their own fields after it.
 */
using Fennetor.IO;
using System.Security.Cryptography;

internal abstract class ExtensionHeader
{
    protected enum KnownVersion : uint
    {
        Version3 = 3u,
        Version7 = 7u,
        Version8 = 8u,
        Version9 = 9u
    }

    protected const int HeaderLength = 8;

    protected ushort ExtensionSize
    {
        get;
        private set;
    }

    protected ushort ExtensionVersion
    {
        get;
        private set;
    }

    protected uint ExtensionSignature
    {
        get;
        private set;
    }
    /// <summary>
    /// On a null source or fewer than 8 bytes from index, all three properties stay 0, so every
    /// version check in a subclass fails.
    /// </summary>
    protected ExtensionHeader(byte[] source, int index)
    {
        if (source == null)
        {
            return;
        }
        if (ByteArrayHelper.IsOutOfRange(source, index, 8))
        {
            return;
        }
        this.ExtensionSize = EndianConverter.ReadUInt16LittleEndian(source, index);
        index += 2;
        this.ExtensionVersion = EndianConverter.ReadUInt16LittleEndian(source, index);
        index += 2;
        this.ExtensionSignature = EndianConverter.ReadUInt32LittleEndian(source, index);
    }
}
