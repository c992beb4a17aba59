/*
 * Reads little-endian fields from fixed byte ranges of a shared file stream and turns registry
 * value data into typed objects or text. BufferUtils does bounds-checked block reads and has field
 * readers that give zero or empty results instead of failing on a null buffer.
 * RegistryKeyNode.Load reads an 8-byte header at an offset and decodes a normalized parent offset,
 * a two-character signature and an entry count. If the signature matches, it then reads the entry
 * table that follows the header into HexBlock items. RegistryValueParser maps KeyValueDataType to
 * RegistryValueKind, decodes the bytes for that kind and formats the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fennetor.IO;
using Microsoft.Win32;

internal static class BufferUtils
{
    /// <summary>
    /// This is 1,048,576 bytes (1 MiB), the same cap that ReadBlock writes as a literal for each
    /// buffer.
    /// </summary>
    public const int MaxChunkSize = 1048576;

    /// <summary>
    /// Returns null when the range offset..offset+count runs past the stream's end or the read
    /// comes back short, so callers get either a full buffer or null. The loop body returns on its
    /// first pass, so it acts as a single bounds check. Example: count 8 at offset 100 on a
    /// 104-byte stream gives null.
    /// </summary>
    public static byte[] ReadBlock(ConcurrentFileStream stream,
        int       count,
        long      offset)
    {
        while (offset + count <= stream.Length)
        {
            // Counts above 1 MiB are cut down, so the buffer can hold fewer bytes than were asked
            // for.
            var buffer = new byte[Math.Min(count, 1048576)];

            if (stream.Read(offset, buffer, 0, buffer.Length) != buffer.Length)
            {
                return null;
            }

            return buffer;
        }

        return null;
    }

    /// <summary>
    /// LINQ Skip and Take clamp to the array, so an offset or count out of range gives a shorter or
    /// empty array instead of throwing, and a null array gives an empty one.
    /// </summary>
    public static byte[] Slice(byte[] data,
        int count,
        int offset) =>
        data?.Skip(offset).Take(count).ToArray() ?? new byte[0];

    /// <summary>
    /// These readers are null-tolerant: a null buffer, such as a failed ReadBlock, yields 0 or an
    /// empty string. For ReadAsciiString and the trimmed readers, count is a byte count.
    /// </summary>
    public static uint ReadUInt32(byte[] data, int offset) => data != null ? EndianConverter.ReadUInt32LittleEndian(data, offset) : 0u;

    public static string ReadAsciiString(byte[] data,
        int count,
        int offset) => data != null
        ? Encoding.ASCII.GetString(data, offset, count)
        : string.Empty;

    /// <summary>
    /// Encoding.Unicode is UTF-16 little-endian, so count should be even. TrimEnd strips only
    /// trailing NUL characters.
    /// </summary>
    public static string ReadTrimmedUnicode(byte[] data,
        int       count,
        int       offset) => data != null
        ? Encoding.Unicode.GetString(data, offset, count).TrimEnd('\0')
        : string.Empty;

    public static string ReadTrimmedAscii(byte[] data,
        int       count,
        int       offset) => data != null
        ? Encoding.ASCII.GetString(data, offset, count).TrimEnd('\0')
        : string.Empty;

    public static ushort ReadUInt16(byte[] data,
        int       offset) => data != null ? EndianConverter.ReadUInt16LittleEndian(data, offset) : (ushort)0;
}

public static class RegistryValueParser
{
    public const string DefaultValueName = "(default)";

    public const string FastLeafSignature = "lf";

    public const string IndexLeafSignature = "li";

    public const string HashLeafSignature = "lh";

    private static readonly string[] Separators;

    /// <summary>
    /// DWORD values need at least 4 bytes and QWORD values at least 8, or BitConverter throws.
    /// </summary>
    public static string FormatValueAsString(KeyValueDataType dataType,
        byte[]                              data)
    {
        if (data == null)
        {
            throw new ArgumentNullException();
        }

        switch (dataType)
        {
            case KeyValueDataType.REG_SZ:
            case KeyValueDataType.REG_EXPAND_SZ:
            case KeyValueDataType.REG_DWORD:
            case KeyValueDataType.REG_DWORD_LITTLE_ENDIAN:
            case KeyValueDataType.REG_QWORD:
                // Each kind in this group decodes to a string or a number, so ToString gives
                // readable text.
                return DecodeValue(ToRegistryValueKind(dataType),
                    data)
                   .ToString();

            case KeyValueDataType.REG_NONE:
                return BitConverter.ToString(data);

            case KeyValueDataType.REG_BINARY:
                return BitConverter.ToString(data);

            case KeyValueDataType.REG_MULTI_SZ:
                // SplitMultiString always returns a string array, which may be empty, so the
                // fallback array is used only if DecodeValue returns some other type.
                return string.Join(ProfileHelper.TransformText("",
                        4),
                    DecodeValue(ToRegistryValueKind(dataType),
                        data) as string[] ?? new[] { string.Empty });

            case KeyValueDataType.REG_LINK:
            case KeyValueDataType.REG_RESOURCE_LIST:
            case KeyValueDataType.REG_FULL_RESOURCE_DESCRIPTOR:
            case KeyValueDataType.REG_RESOURCE_REQUIREMENTS_LIST:
                return ProfileHelper.TransformText("",
                    4);

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Values within 0xFFFFFF of uint.MaxValue map to their distance from it, and all others come
    /// back as value minus one. Example: 0xFFFFFFF0 gives 15, while 0x20 gives 0xFFFFFFDF first,
    /// which is too large, so the result is 0x1F.
    /// </summary>
    public static uint NormalizeOffset(uint value)
    {
        var result = uint.MaxValue - value;

        if (result <= 16777215u)
        {
            return result;
        }

        return uint.MaxValue - result - 1u;
    }

    internal static RegistryValueKind GetRegistryValueKind(RegistryValueCell cell)
    {
        if (cell == null)
        {
            throw new ArgumentNullException();
        }

        return ToRegistryValueKind(cell.DataType());
    }

    /// <summary>
    /// String and ExpandString decode the bytes as UTF-16 and keep only the text before the first
    /// separator. If there is no separator, the whole decoded string is kept.
    /// </summary>
    internal static object DecodeValue(RegistryValueKind kind,
        byte[]                                 data)
    {
        switch (kind)
        {
            case RegistryValueKind.DWord:
                return BitConverter.ToUInt32(data,
                    0);

            case RegistryValueKind.String:
                return new UnicodeEncoding()
                   .GetString(data)
                   .Split(Separators,
                        2,
                        StringSplitOptions.None)[0];

            case RegistryValueKind.ExpandString:
                return new UnicodeEncoding()
                   .GetString(data)
                   .Split(Separators,
                        2,
                        StringSplitOptions.None)[0];

            case RegistryValueKind.Binary:
                return data;

            case RegistryValueKind.MultiString:
                return SplitMultiString(data);

            case RegistryValueKind.QWord:
                return BitConverter.ToUInt64(data,
                    0);

            default:
                return data;
        }
    }

    private static RegistryValueKind ToRegistryValueKind(KeyValueDataType dataType)
    {
        switch (dataType)
        {
            default:
                return RegistryValueKind.Unknown;
            case KeyValueDataType.REG_NONE:
                return RegistryValueKind.None;

            case KeyValueDataType.REG_SZ:
                return RegistryValueKind.String;

            case KeyValueDataType.REG_EXPAND_SZ:
                return RegistryValueKind.ExpandString;

            case KeyValueDataType.REG_BINARY:
                return RegistryValueKind.Binary;

            case KeyValueDataType.REG_DWORD:
                return RegistryValueKind.DWord;

            case KeyValueDataType.REG_DWORD_LITTLE_ENDIAN:
                return RegistryValueKind.DWord;

            case KeyValueDataType.REG_LINK:
            case KeyValueDataType.REG_RESOURCE_LIST:
            case KeyValueDataType.REG_FULL_RESOURCE_DESCRIPTOR:
            case KeyValueDataType.REG_RESOURCE_REQUIREMENTS_LIST:
                return RegistryValueKind.Unknown;

            case KeyValueDataType.REG_MULTI_SZ:
                return RegistryValueKind.MultiString;

            case KeyValueDataType.REG_QWORD:
                return RegistryValueKind.QWord;
        }
    }

    /// <summary>
    /// Each pass peels off the text before the first separator. Whatever follows the last separator
    /// is dropped, and data with no separator gives an empty array.
    /// </summary>
    private static string[] SplitMultiString(byte[] data)
    {
        var values = new List<string>();
        var parts  = new UnicodeEncoding().GetString(data)
           .Split(Separators,
                2,
                StringSplitOptions.None);

        while (parts.Length > 1)
        {
            values.Add(parts[0]);
            parts = parts[1]
               .Split(Separators,
                    2,
                    StringSplitOptions.None);
        }

        return values.ToArray();
    }

    /// <summary>
    /// The separator array is built once and shared by every split in DecodeValue and
    /// SplitMultiString.
    /// </summary>
    static RegistryValueParser()
    {
        Separators = new[]
        {
            ProfileHelper.TransformText("",
                4)
        };
    }
}

/// <summary>
/// Holds a parsed header plus one HexBlock per entry. The Values array is sized from the header
/// count and filled in place by ReadEntries.
/// </summary>
internal sealed class RegistryKeyNode
{
    private const int HeaderSize = 8;

    private readonly long fileOffset;

    private readonly uint parentOffset;

    private readonly string keyName;

    private readonly ushort valueCount;

    private readonly HexBlock[] values;

    public long FileOffset() => fileOffset;

    public uint ParentOffset() => parentOffset;

    public string KeyName() => keyName;

    public ushort ValueCount() => valueCount;

    public HexBlock[] Values() => values;

    /// <summary>
    /// The header layout is a uint at byte 0, two ASCII characters at bytes 4 and 5, and a ushort
    /// count at byte 6. A null header leaves an empty name and a count of 0.
    /// </summary>
    private RegistryKeyNode(long   offset,
        byte[]         header)
    {
        fileOffset   = offset;
        parentOffset = RegistryValueParser.NormalizeOffset(BufferUtils.ReadUInt32(header, 0));
        keyName      = BufferUtils.ReadAsciiString(header,
            2,
            4);
        valueCount = BufferUtils.ReadUInt16(header, 6);
        values     = new HexBlock[(int)ValueCount()];
    }

    /// <summary>
    /// Returns null when the header cannot be read, which gives an empty name, or when the
    /// signature matches none of the compared values.
    /// </summary>
    public static RegistryKeyNode Load(ConcurrentFileStream stream, long offset)
    {
        RegistryKeyNode result;

        if (stream == null)
        {
            throw new ArgumentNullException();
        }

        var header = BufferUtils.ReadBlock(stream,
            8,
            offset);
        result = new RegistryKeyNode(offset,
            header);

        if (string.IsNullOrEmpty(result.KeyName()))
        {
            return null;
        }

        var signature = result.KeyName();

        // The first pair of signatures reads 8-byte entries that carry extra bytes, and the later
        // one reads 4-byte entries.
        if (signature == ProfileHelper.TransformText("",
                19)
            || signature == ProfileHelper.TransformText("",
                19))
        {
            ReadEntries(stream,
                offset,
                result,
                true);

            return result;
        }

        if (signature == ProfileHelper.TransformText("",
            19))
        {
            ReadEntries(stream,
                offset,
                result,
                false);

            return result;
        }

        return null;
    }

    /// <summary>
    /// The entries start right after the 8-byte header. Each begins with a uint cell offset, and
    /// hashed entries add 4 more bytes. Example: 3 hashed entries read 24 bytes at offset+8, and
    /// entry 2 takes its offset from bytes 16–19 and its extra bytes from 20–23.
    /// </summary>
    private static void ReadEntries(
        ConcurrentFileStream stream,
        long                      offset,
        RegistryKeyNode               node,
        bool                      withHash)
    {
        var entrySize = withHash ? 8 : 4;
        var index     = 0;
        // If the table runs past the stream's end, block is null. Every entry then gets cell
        // offset 0 and empty extra bytes rather than an exception.
        var block     = BufferUtils.ReadBlock(stream,
            entrySize * node.ValueCount(),
            offset + 8L);

        while (index < node.ValueCount())
        {
            var entryOffset = index * entrySize;
            var cellOffset  = BufferUtils.ReadUInt32(block,
                entryOffset);
            var extra = new byte[0];

            if (withHash)
            {
                extra = BufferUtils.Slice(block,
                    4,
                    entryOffset + 4);
            }

            node.Values()[index] = new HexBlock(cellOffset,
                extra);
            index++;
        }
    }
}
