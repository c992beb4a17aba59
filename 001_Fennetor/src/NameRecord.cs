/*
 * Decodes a name record from a byte buffer, choosing a path by the kind value at offset 6. Linked
 * kinds take a name known for an embedded GUID, or else a name from a trailing file record. The
 * four other listed kinds skip the inline name, parse property blocks into the properties map, and
 * may pick up a file record inside or after those blocks. Any FileRecord found this way is added
 * to Children, and its name wins over the stored name property. ReadProperties and
 * ReadFileRecordName are called only from the constructor.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;

internal sealed class NameRecord : RecordEntry
{
    private const int NameDataOffset = 12;
    private const int KindOffset = 6;
    private const int BlockHeaderSize = 8;
    private const int PropertiesLengthOffset = 10;
    private const int NamePropertyId = 10;
    private const int FilePropertyId = 32;
    private static readonly Guid FormatId;
    /// <summary>
    /// Property text keyed by property id, filled by ReadProperties; only ids 10 and 32 are ever
    /// stored, and they are read at the end of the constructor.
    /// </summary>
    private readonly Dictionary<uint, string> properties = new Dictionary<uint, string>();

    /// <summary>
    /// Builds the format GUID once; ReadProperties skips any property block tagged with it.
    /// </summary>
    static NameRecord()
    {
        FormatId = new Guid(ProfileHelper.TransformText("", 19));
    }

    /// <summary>
    /// Header fields relative to offset: a uint32 kind at 6, a uint16 property-area length at 10,
    /// and a uint16 inline name length at 12, with the name bytes starting at 14. Every early
    /// return leaves Name untouched.
    /// </summary>
    public NameRecord(byte[] data, int offset)
        : base(data, offset)
    {
        if (ByteArrayHelper.IsOutOfRange(data, offset + 12, 2))
        {
            return;
        }
        // end bounds the scans for a trailing file record and uses the record size from the base
        // class.
        int end = offset + base.Size;
        uint kindValue = EndianConverter.ReadUInt32LittleEndian(data, offset + 6);
        ushort propertiesLength = EndianConverter.ReadUInt16LittleEndian(data, offset + 10);
        int position = offset + 12;
        ushort nameLength = EndianConverter.ReadUInt16LittleEndian(data, position);
        position += 2;
        // nameLength is unsigned, so this only rejects zero.
        if (nameLength <= 0)
        {
            return;
        }
        NameKind kind = (NameKind)kindValue;
        switch (kind)
        {
            case NameKind.Plain:
            case NameKind.Tagged:
            case NameKind.Packed:
            case NameKind.Extended:
                break;
            // Linked layout after the length field: a 16-byte GUID, 2 more bytes, then optional
            // data scanned for a file record; the inline name length is not used here.
            case NameKind.Linked:
            {
                Guid guid;
                TryReadGuid(data, position, out guid);
                position += 16;
                string linkedName = null;
                position += 2;
                if (position < end)
                {
                    ReadFileRecordName(data, position, end, out linkedName);
                }
                // A name known for the GUID takes priority; otherwise the file record's name is
                // used, falling back to whatever TryGetGuidName left in text.
                if (TryGetGuidName(guid, out var text))
                {
                    base.Name = text;
                }
                else
                {
                    base.Name = (string.IsNullOrEmpty(linkedName) ? text : linkedName);
                }
                return;
            }
            // Kinds not listed return with no name assigned.
            default:
                return;
        }
        position += nameLength;
        string name = null;
        if (propertiesLength > 0)
        {
            ReadProperties(data, position, propertiesLength);
            // When property 32 exists, the file record's magic bytes are searched backwards from 4
            // bytes before the end of the property area, over propertiesLength bytes. For example,
            // with position 100 and length 80 the search starts at 176. Only a positive index is
            // taken, and the record starts 4 bytes before the magic.
            if (properties.ContainsKey(32u))
            {
                int recordPosition = position + propertiesLength - 4;
                recordPosition = ByteArrayHelper.LastIndexOf(data, FileRecord.MagicBytes, recordPosition, propertiesLength);
                if (recordPosition > 0)
                {
                    FileRecord record = new FileRecord(data, recordPosition - 4);
                    Children.Add(record);
                    name = record.Name;
                }
            }
            // Skips the property area plus a 2-byte field after it before looking for trailing
            // data.
            position += propertiesLength;
            position += 2;
        }
        // A non-empty name from a trailing file record overrides the one from property 32.
        if (position < end)
        {
            ReadFileRecordName(data, position, end, out var trailingName);
            if (!string.IsNullOrEmpty(trailingName))
            {
                name = trailingName;
            }
        }
        // Precedence: file-record name, then stored property 10, then empty.
        base.Name = (string.IsNullOrEmpty(name) ? (properties.TryGetValue(10u, out name) ? name : string.Empty) : name);
    }

    /// <summary>
    /// Walks property blocks from offset up to 4 bytes short of offset + length. Each block has a
    /// uint32 size, its format GUID at +8, and entries running until 4 bytes before its end; the
    /// next block begins at blockStart + blockSize. Example: a block at 100 of size 60 has its GUID
    /// at 108, entries from 124 up to 156, and the next block at 160.
    /// </summary>
    private void ReadProperties(byte[] data, int offset, int length)
    {
        int position = offset;
        int end = offset + length - 4;
        while (position < end)
        {
            uint blockStart = (uint)position;
            if (ByteArrayHelper.IsOutOfRange(data, position, 4))
            {
                return;
            }
            uint blockSize = EndianConverter.ReadUInt32LittleEndian(data, position);
            // A zero size is logged with its position before stopping; a size under 4 or past the
            // buffer stops silently.
            if (blockSize == 0)
            {
                AppendMessage(ProfileHelper.TransformText("", 1) + NameMatcher.ToInvariantString(position));
                return;
            }
            if (blockSize < 4 || blockSize > (uint)(data.Length - position))
            {
                return;
            }
            position += 8;
            TryReadGuid(data, position, out Guid blockFormat);
            position += 16;
            if (FormatId.Equals(blockFormat))
            {
                position = (int)(blockStart + blockSize);
                continue;
            }
            uint blockEnd = blockStart + blockSize - 4;
            while (position < blockEnd)
            {
                int entryStart = position;
                if (ByteArrayHelper.IsOutOfRange(data, position, 4))
                {
                    return;
                }
                // Each entry holds a uint32 size, a uint32 property id, one skipped byte, a uint16
                // flags value, then data. A bad entry size ends only this block, and parsing
                // resumes at the next one.
                uint entrySize = EndianConverter.ReadUInt32LittleEndian(data, position);
                if (entrySize == 0)
                {
                    AppendMessage(ProfileHelper.TransformText("", 1) + NameMatcher.ToInvariantString(position));
                    break;
                }
                if (entrySize < 8 || entrySize > (uint)(data.Length - entryStart))
                {
                    break;
                }
                position += 4;
                if (ByteArrayHelper.IsOutOfRange(data, position, 4))
                {
                    return;
                }
                uint propertyId = EndianConverter.ReadUInt32LittleEndian(data, position);
                position += 4;
                // Only ids 10 and 32 are decoded; other entries are skipped by their size.
                if (propertyId != 10u && propertyId != 32u)
                {
                    position = entryStart + (int)entrySize;
                    continue;
                }
                position++;
                if (ByteArrayHelper.IsOutOfRange(data, position, 2))
                {
                    return;
                }
                NameFlags flags = (NameFlags)EndianConverter.ReadUInt16LittleEndian(data, position);
                // Skips the flags and the two bytes after them.
                position += 4;
                string value = string.Empty;
                // Flags are compared as whole values, so combined bits must match exactly; for
                // example, Wide | Terminal is 31 | 4096 = 4127. Plain Compact skips a 4-byte field
                // and then reads ASCII.
                if (flags == NameFlags.Compact)
                {
                    position += 4;
                    ReadAsciiString(data, position, out value);
                    position = entryStart + (int)entrySize;
                }
                else if (flags == NameFlags.Wide)
                {
                    position += 4;
                    ReadString(data, position, out value);
                    position = entryStart + (int)entrySize;
                }
                else if (flags == (NameFlags.Indirect | NameFlags.Terminal))
                {
                    // This combination stores a fixed text from ProfileHelper without reading any
                    // entry data.
                    properties.Add(propertyId, ProfileHelper.TransformText("", 1));
                    position = entryStart + (int)entrySize;
                }
                else if (flags == (NameFlags.Compact | NameFlags.Terminal))
                {
                    // Terminal variants read the string only if the 4-byte field after it still
                    // lies inside the entry; otherwise the value stays empty and nothing is
                    // stored.
                    position += 4;
                    if (position < entryStart + entrySize)
                    {
                        position += 4;
                        ReadAsciiString(data, position, out value);
                    }
                    position = entryStart + (int)entrySize;
                }
                else if (flags == (NameFlags.Wide | NameFlags.Terminal))
                {
                    position += 4;
                    if (position < entryStart + entrySize)
                    {
                        position += 4;
                        ReadString(data, position, out value);
                    }
                    position = entryStart + (int)entrySize;
                }
                // Empty values are not stored, and each id can be stored once, since
                // Dictionary.Add throws on a repeated key.
                if (!string.IsNullOrEmpty(value))
                {
                    properties.Add(propertyId, value);
                }
            }
            position = (int)(blockStart + blockSize);
        }
    }

    /// <summary>
    /// Scans from offset to end in steps given by the uint16 at each position, or 4 when that is
    /// zero, and remembers the last position whose uint32 at +4 equals the fixed signature.
    /// Example: sizes 0 then 30 starting at 200 visit 200, 204 and 234. Running past the buffer
    /// returns an empty name even if a match was seen; otherwise the last match becomes a child
    /// FileRecord that supplies the name.
    /// </summary>
    private void ReadFileRecordName(byte[] data, int offset, int end, out string name)
    {
        name = string.Empty;
        int position = offset;
        int recordStart = -1;
        while (position < end)
        {
            int signaturePosition = position + 4;
            if (ByteArrayHelper.IsOutOfRange(data, signaturePosition, 4))
            {
                return;
            }
            if (EndianConverter.ReadUInt32LittleEndian(data, signaturePosition) == 3203334148u)
            {
                recordStart = position;
            }
            if (ByteArrayHelper.IsOutOfRange(data, position, 2))
            {
                return;
            }
            int size = EndianConverter.ReadUInt16LittleEndian(data, position);
            position += (size > 0) ? size : 4;
        }
        if (recordStart < 0)
        {
            return;
        }
        FileRecord record = new FileRecord(data, recordStart);
        Children.Add(record);
        name = record.Name;
    }

    /// <summary>
    /// Flag values read from property entries; their bits overlap, so ReadProperties tests exact
    /// combinations rather than single bits.
    /// </summary>
    [Flags]
    private enum NameFlags : uint
    {
        Compact = 30u,
        Wide = 31u,
        Indirect = 17u,
        Terminal = 4096u,
    }

    /// <summary>
    /// Raw kind values read from offset 6; only Linked takes its own path.
    /// </summary>
    private enum NameKind : uint
    {
        Plain = 269752705u,
        Linked = 603896814u,
        Packed = 999534523u,
        Extended = 3203132928u,
        Tagged = 587303731u,
    }
}
