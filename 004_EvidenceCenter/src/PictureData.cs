using System.Collections;
using System.Collections.Generic;

/// <summary>
/// What was read from a picture: the symbols (faces and marks) found in it. Its static helpers read
/// the 32-bit parts of EXIF rationals; byteOrder true is the little-endian ("II", Intel) order of
/// the TIFF header, false the big-endian ("MM", Motorola) order.
/// </summary>
public sealed class PictureData : IEnumerable<SymbolEntry>
{
    private readonly List<SymbolEntry> symbols;

    public PictureData(IEnumerable<SymbolEntry> symbols)
    {
        this.symbols = new List<SymbolEntry>(symbols);
    }

    public IEnumerator<SymbolEntry> GetEnumerator() => symbols.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    /// <summary>Signed 32-bit value at offset.</summary>
    public static int ReadInt32(byte[] data, int offset, bool byteOrder) => (int)ReadUInt32(data, offset, byteOrder);

    /// <summary>Unsigned 32-bit value at offset.</summary>
    public static uint ReadUInt32(byte[] data, int offset, bool byteOrder)
    {
        if (byteOrder)
        {
            return (uint)(data[offset] | data[offset + 1] << 8 | data[offset + 2] << 16 | data[offset + 3] << 24);
        }
        return (uint)(data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3]);
    }
}
