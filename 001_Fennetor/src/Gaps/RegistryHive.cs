using System;
using System.Collections.Generic;
using Fennetor.Core.Logging;
using Fennetor.IO;

/// <summary>
/// A Windows registry hive file: a 4096-byte base block ("regf", the root key's cell offset at
/// 0x24) and then the hive bins, whose cells are addressed by offsets from the end of the base
/// block.
/// </summary>
public sealed class RegistryHive : IDisposable
{
    private const int BaseBlockSize = 4096;

    private const int RootCellOffsetPosition = 0x24;

    private static readonly byte[] Signature = { (byte)'r', (byte)'e', (byte)'g', (byte)'f' };

    private readonly IBasicLogger logger;

    private ConcurrentFileStream stream;

    private long rootCellOffset;

    public RegistryHive(IBasicLogger logger)
    {
        this.logger = logger;
    }

    public static bool IsHiveFileInfo(FileInfo file)
    {
        if (file == null || !file.Exists || file.Length < BaseBlockSize)
        {
            return false;
        }
        using (FileStream fileStream = file.OpenRead())
        {
            if (fileStream == null)
            {
                return false;
            }
            byte[] head = new byte[Signature.Length];
            return fileStream.Read(head, 0, head.Length) == head.Length && EndianConverter.ArraysEqual(head, Signature);
        }
    }

    /// <summary>Opens the file as this hive; false (and logged) when it is no hive.</summary>
    public bool ValidateFile(FileInfo file)
    {
        if (!IsHiveFileInfo(file))
        {
            logger?.Trace("{0} is not a registry hive", file?.FullName);
            return false;
        }
        stream = new ConcurrentFileStream(file.OpenRead());
        byte[] baseBlock = BufferUtils.ReadBlock(stream, BaseBlockSize, 0L);
        rootCellOffset = BufferUtils.ReadUInt32(baseBlock, RootCellOffsetPosition);
        return true;
    }

    public ConcurrentFileStream Stream()
    {
        return stream;
    }

    public RegistryKeyCell GetRoot()
    {
        return RegistryKeyCell.Read(stream, BaseBlockSize + rootCellOffset, null);
    }

    /// <summary>
    /// The key's subkeys from its subkey list: a fast or hash leaf ("lf"/"lh", offset and hash per
    /// subkey), an index leaf ("li", offsets only) or an index root ("ri", a list of leaves).
    /// </summary>
    public IEnumerable<RegistryKeyCell> GetSubfolders(RegistryKeyCell key)
    {
        List<RegistryKeyCell> subkeys = new List<RegistryKeyCell>();
        if (key.SubkeyCount() > 0 && key.SubkeyListOffset() != uint.MaxValue)
        {
            CollectSubkeys(BaseBlockSize + (long)key.SubkeyListOffset(), key, subkeys);
        }
        return subkeys;
    }

    private void CollectSubkeys(long listOffset, RegistryKeyCell parent, List<RegistryKeyCell> subkeys)
    {
        byte[] header = BufferUtils.ReadBlock(stream, 8, listOffset);
        if (header == null)
        {
            return;
        }
        string signature = BufferUtils.ReadAsciiString(header, 2, 4);
        int count = BufferUtils.ReadUInt16(header, 6);
        int entrySize = signature == RegistryValueParser.IndexLeafSignature || signature == "ri" ? 4 : 8;
        byte[] entries = BufferUtils.ReadBlock(stream, count * entrySize, listOffset + 8);
        if (entries == null)
        {
            return;
        }
        for (int i = 0; i < count; i++)
        {
            long offset = BaseBlockSize + (long)BufferUtils.ReadUInt32(entries, i * entrySize);
            if (signature == "ri")
            {
                CollectSubkeys(offset, parent, subkeys);
            }
            else
            {
                RegistryKeyCell subkey = RegistryKeyCell.Read(stream, offset, parent);
                if (subkey != null)
                {
                    subkeys.Add(subkey);
                }
            }
        }
    }

    /// <summary>
    /// A value's data: kept in the value cell itself when the size's top bit is set (4 bytes at
    /// most), else in the data cell its offset names.
    /// </summary>
    public byte[] ReadContent(RegistryValueCell cell)
    {
        uint size = cell.Flags() | ((uint)cell.StoredType() << 16);
        if ((size & 0x80000000u) != 0)
        {
            return BufferUtils.Slice(cell.RawData(), (int)Math.Min(size & 0x7FFFFFFFu, 4u), 0);
        }
        uint dataOffset = BufferUtils.ReadUInt32(cell.RawData(), 0);
        return BufferUtils.ReadBlock(stream, (int)size, BaseBlockSize + (long)dataOffset + 4L) ?? new byte[0];
    }

    public void Dispose()
    {
        stream?.Dispose();
        stream = null;
    }
}

/// <summary>
/// A key cell ("nk") of a hive: its name, class name, last write time, subkey list and value
/// list; the full path is the parent's path and the name.
/// </summary>
public sealed class RegistryKeyCell
{
    private const int HeaderSize = 80;

    private const ushort AsciiNameFlag = 0x20;

    private long offset;

    private uint cellSize;

    private byte[] lastWrite;

    private uint subkeyCount;

    private uint subkeyListOffset;

    private uint valueCount;

    private uint valueListOffset;

    private string name;

    private string className;

    private string fullPath;

    internal static RegistryKeyCell Read(ConcurrentFileStream stream, long offset, RegistryKeyCell parent)
    {
        byte[] header = BufferUtils.ReadBlock(stream, HeaderSize, offset);
        if (header == null || BufferUtils.ReadAsciiString(header, 2, 4) != "nk")
        {
            return null;
        }
        RegistryKeyCell key = new RegistryKeyCell();
        key.offset = offset;
        key.cellSize = RegistryValueParser.NormalizeOffset(BufferUtils.ReadUInt32(header, 0));
        ushort flags = BufferUtils.ReadUInt16(header, 6);
        key.lastWrite = BufferUtils.Slice(header, 8, 8);
        key.subkeyCount = BufferUtils.ReadUInt32(header, 24);
        key.subkeyListOffset = BufferUtils.ReadUInt32(header, 32);
        key.valueCount = BufferUtils.ReadUInt32(header, 40);
        key.valueListOffset = BufferUtils.ReadUInt32(header, 44);
        uint classOffset = BufferUtils.ReadUInt32(header, 52);
        ushort nameLength = BufferUtils.ReadUInt16(header, 76);
        ushort classLength = BufferUtils.ReadUInt16(header, 78);
        byte[] nameData = BufferUtils.ReadBlock(stream, nameLength, offset + HeaderSize) ?? new byte[0];
        key.name = (flags & AsciiNameFlag) != 0 ? System.Text.Encoding.ASCII.GetString(nameData) : System.Text.Encoding.Unicode.GetString(nameData);
        if (classLength > 0 && classOffset != uint.MaxValue)
        {
            key.className = BufferUtils.ReadTrimmedUnicode(BufferUtils.ReadBlock(stream, classLength, 4096L + classOffset + 4L), classLength, 0);
        }
        key.fullPath = parent == null ? key.name : parent.FullPath() + "\\" + key.name;
        return key;
    }

    /// <summary>The last write time as stored (a FILETIME, 8 bytes).</summary>
    public byte[] Hash()
    {
        return lastWrite;
    }

    public string FullPath()
    {
        return fullPath;
    }

    public string FileName()
    {
        return name;
    }

    /// <summary>The key's class name; null when it has none.</summary>
    public string Label()
    {
        return className;
    }

    public long DataSize()
    {
        return cellSize;
    }

    /// <summary>Where the key's cell lies in the hive file.</summary>
    public long Signature()
    {
        return offset;
    }

    internal uint SubkeyCount()
    {
        return subkeyCount;
    }

    internal uint SubkeyListOffset()
    {
        return subkeyListOffset;
    }

    /// <summary>The key's value cells, read through its value list.</summary>
    public IEnumerable<RegistryValueCell> ReadRecords(ConcurrentFileStream stream)
    {
        List<RegistryValueCell> cells = new List<RegistryValueCell>();
        if (valueCount == 0 || valueListOffset == uint.MaxValue)
        {
            return cells;
        }
        ValueArray values = new ValueArray();
        ValueArray.ReadValues(stream, values, valueCount, 4096L + valueListOffset);
        foreach (uint valueOffset in values.Values())
        {
            RegistryValueCell cell = new RegistryValueCell();
            RegistryValueCell.ReadValue(stream, cell, 4096L + valueOffset);
            cells.Add(cell);
        }
        return cells;
    }
}
