/*
 * Reads fixed-layout little structures from a file stream at given offsets. These are a header
 * followed by a counted list of 32-bit values, a size-prefixed record payload, a value cell with a
 * 22-byte header and a trailing name, and a bounded array of 32-bit values. Each reader checks its
 * arguments for null, reads a fixed-size block, decodes fields at fixed byte positions, and reads
 * any variable part only after the sizes it depends on are known. PriceQuote is a separate value
 * type holding four fields.
 */
using System;
using System.Text;
using Fennetor.IO;

internal sealed class BlockHeader
{
    /// <summary>
    /// The values start right after these 8 bytes, so ReadHeader reads them at offset + 8.
    /// </summary>
    private const int HeaderSize = 8;

    private readonly long offset;

    private readonly uint size;

    private readonly string signature;

    private readonly ushort count;

    private readonly uint[] values;

    public long Offset()
    {
        return this.offset;
    }

    public uint Size()
    {
        return this.size;
    }

    public string Signature()
    {
        return this.signature;
    }

    public ushort Count()
    {
        return this.count;
    }

    public uint[] Values()
    {
        return this.values;
    }

    /// <summary>
    /// Decodes only the 8-byte header; the values array gets Count slots but stays all zero until
    /// ReadHeader fills it.
    /// </summary>
    private BlockHeader(long offset, byte[] data)
    {
        this.offset = offset;
        this.size = RegistryValueParser.NormalizeOffset(BufferUtils.ReadUInt32(data, 0));
        this.signature = BufferUtils.ReadAsciiString(data, 2, 4);
        this.count = BufferUtils.ReadUInt16(data, 6);
        this.values = new uint[(int)this.Count()];
    }

    /// <summary>
    /// Returns null when the decoded signature is empty, so callers must check for null. Otherwise
    /// it reads 4 * Count bytes after the header; for Count 3 that is 12 bytes at offset + 8, with
    /// values taken at 0, 4 and 8.
    /// </summary>
    public static BlockHeader ReadHeader(ConcurrentFileStream stream, long offset)
    {
        if ((object)stream == null)
        {
            throw new ArgumentNullException();
        }

        byte[] headerData = BufferUtils.ReadBlock(stream, HeaderSize, offset);
        BlockHeader header = new BlockHeader(offset, headerData);
        if (string.IsNullOrEmpty(header.Signature()))
        {
            return null;
        }

        int length = 4 * header.Count();
        byte[] data = BufferUtils.ReadBlock(stream, length, offset + HeaderSize);
        for (int i = 0; i < header.Count(); i++)
        {
            header.Values()[i] = BufferUtils.ReadUInt32(data, i * 4);
        }
        return header;
    }
}

internal sealed class RawRecord
{
    private long position;

    private uint size;

    private byte[] payload;

    public byte[] Payload()
    {
        return this.payload;
    }

    /// <summary>
    /// Keeps the stream position from before the size field, reads a 4-byte size, and treats size
    /// minus 4 as the payload length. A size of 16 therefore gives 12 payload bytes.
    /// </summary>
    public static void ReadRecord(Fennetor.IO.BinaryReader reader, RawRecord record)
    {
        if ((object)reader == null)
        {
            throw new ArgumentNullException();
        }
        if (record == null)
        {
            throw new ArgumentNullException();
        }

        record.position = ((System.IO.BinaryReader)reader).BaseStream.Position;
        record.size = RegistryValueParser.NormalizeOffset(((System.IO.BinaryReader)reader).ReadUInt32());
        System.IO.Stream baseStream = ((System.IO.BinaryReader)reader).BaseStream;
        long available = baseStream.Length - baseStream.Position;
        long payloadLength = (long)record.size - 4L;
        // A negative length, a length past the end of the stream, or one beyond int range gives an
        // empty payload. The stream is then left just after the size field.
        if (payloadLength < 0L || payloadLength > available || payloadLength > int.MaxValue)
        {
            record.payload = new byte[0];
            return;
        }
        record.payload = new byte[(int)payloadLength];
        long index = 0;
        // Runs Payload().Length times, advancing the reader one byte each pass.
        while (index <= record.payload.Length - 1)
        {
            record.payload[index] = ((System.IO.BinaryReader)reader).ReadByte();
            index++;
        }
    }
}

public sealed class RegistryValueCell
{
    /// <summary>
    /// The name starts two bytes past this fixed header, at offset + 24.
    /// </summary>
    private const int HeaderSize = 22;

    private uint cellSize;

    private string signature;

    private ushort nameLength;

    private ushort flags;

    private RecordMode storedType;

    private byte[] rawData;

    private KeyValueDataType dataType;

    private Encoding encoding;

    private string valueName;

    private long position;

    [NonSerialized]
    internal string label;

    public RecordMode StoredType()
    {
        return this.storedType;
    }

    public byte[] RawData()
    {
        return this.rawData;
    }

    public string ValueName()
    {
        return this.valueName;
    }

    public KeyValueDataType DataType()
    {
        return this.dataType;
    }

    public ushort Flags()
    {
        return this.flags;
    }

    public long Position()
    {
        return this.position;
    }

    public long CellSize()
    {
        return this.cellSize;
    }

    /// <summary>
    /// Fills an existing cell from the 22-byte header at offset. Size is at 0, the signature is at
    /// 2, name length at 6, flags at 8, stored type at 10, data type at 16 and the encoding flag at
    /// 20.
    /// </summary>
    public static void ReadValue(ConcurrentFileStream stream, RegistryValueCell cell, long offset)
    {
        if ((object)stream == null)
        {
            throw new ArgumentNullException();
        }
        if (cell == null)
        {
            throw new ArgumentNullException();
        }

        byte[] header = BufferUtils.ReadBlock(stream, HeaderSize, offset);
        cell.position = offset;
        cell.cellSize = RegistryValueParser.NormalizeOffset(BufferUtils.ReadUInt32(header, 0));
        cell.signature = BufferUtils.ReadAsciiString(header, 2, 4);
        cell.nameLength = BufferUtils.ReadUInt16(header, 6);
        cell.flags = BufferUtils.ReadUInt16(header, 8);
        cell.storedType = (RecordMode)BufferUtils.ReadUInt16(header, 10);
        cell.rawData = BufferUtils.Slice(header, 4, 12);
        cell.dataType = (KeyValueDataType)(int)BufferUtils.ReadUInt32(header, 16);
        // A flag of 1 means single-byte ASCII. Any other value means UTF-16 little-endian, which
        // changes how many characters a given name length yields.
        Encoding encoding = BufferUtils.ReadUInt16(header, 20) == 1 ? Encoding.ASCII : Encoding.Unicode;
        cell.encoding = encoding;

        // With no name bytes, nothing more is read from the stream.
        if (cell.nameLength == 0)
        {
            cell.valueName = ProfileHelper.TransformText("", 6);
            return;
        }

        // Name length counts bytes, not characters. Ten bytes decode to ten ASCII characters or
        // five UTF-16 characters.
        byte[] nameData = BufferUtils.ReadBlock(stream, (int)cell.nameLength, offset + HeaderSize + 2L);
        cell.valueName = cell.encoding.GetString(nameData);
    }
}

internal sealed class ValueArray
{
    private uint[] values;

    /// <summary>
    /// Caps the accepted count at 10485760 entries, whatever the stream length.
    /// </summary>
    private const uint MaxCount = 10485760;

    public uint[] Values()
    {
        return this.values;
    }

    private void SetValues(uint[] values)
    {
        this.values = values;
    }

    /// <summary>
    /// Skips the first 4 bytes at offset. It then counts the whole 4-byte words left in the stream
    /// and rejects any count above that or above MaxCount with an empty array. For a 1000-byte
    /// stream and offset 96, reading starts at 100 with 225 words available, so a count of 226
    /// yields an empty array.
    /// </summary>
    public static void ReadValues(ConcurrentFileStream stream, ValueArray array, uint count, long offset)
    {
        if ((object)stream == null)
        {
            throw new ArgumentNullException();
        }
        if (array == null)
        {
            throw new ArgumentNullException();
        }

        offset += 4L;
        long available = (stream.Length - offset) / 4L;
        if (available <= 0L)
        {
            array.SetValues(new uint[0]);
            return;
        }

        long limit = Math.Min((long)MaxCount, available);
        if ((long)count > limit)
        {
            array.SetValues(new uint[0]);
            return;
        }

        // Because count is at most MaxCount here, 4 * count is at most 41943040 and fits an int.
        int length = checked(4 * (int)count);
        byte[] data = BufferUtils.ReadBlock(stream, length, offset);
        array.SetValues(new uint[(int)count]);
        for (int index = 0; index < count; index++)
        {
            array.Values()[index] = BufferUtils.ReadUInt32(data, 4 * index);
        }
    }
}

/// <summary>
/// As a struct it is copied on assignment. Setters called on a copy leave the original unchanged.
/// </summary>
internal struct PriceQuote
{
    private decimal low;

    private decimal high;

    private int scale;

    private decimal step;

    internal decimal Low()
    {
        return this.low;
    }

    internal void SetLow(decimal value)
    {
        this.low = value;
    }

    internal decimal High()
    {
        return this.high;
    }

    internal void SetHigh(decimal value)
    {
        this.high = value;
    }

    internal int Scale()
    {
        return this.scale;
    }

    internal void SetScale(int value)
    {
        this.scale = value;
    }

    internal decimal Step()
    {
        return this.step;
    }

    internal void SetStep(decimal value)
    {
        this.step = value;
    }
}
