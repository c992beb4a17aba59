/*
 * Parses SQLite-style database headers, WAL headers and rollback-journal headers, then uses the
 * fields they leave on a JournalRecord to turn page numbers into byte offsets and back.
 * ParseDatabase works on a byte array and returns null at the first check that fails, while the
 * journal readers pull fixed fields from a Stream in order. The offset helpers all take the page
 * size from the record's Sequence and the header size from its Kind, so one of the parsers must
 * fill both before any of them is called. Varint and big-endian helpers decode the integer
 * encodings the readers share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fennetor.Core.Logging;
using HeaderType = EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.Header.HeaderType;
using JournalType = EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.JournalType;
using SQLiteErrorCode = EvidenceCenter.NativeSQLiteParsing.SQLiteParsing.SQLiteErrorCode;

public static class SqliteFileParser
{
    /// <summary>
    /// Indexes data directly from offset, so the caller must supply at least HeaderBytes.Length +
    /// 84 bytes there; that is 100 when the signature is 16 bytes, the size ReadHeaderBytes
    /// returns.
    /// </summary>
    public static SqliteHeader ParseDatabase(byte[] data, long offset)
    {
        if (data == null)
        {
            return null;
        }
        SqliteHeader header = new SqliteHeader();
        ((JournalRecord)header).Kind = 100;
        long position = offset;
        if (!EndianConverter.RangesEqual(data, position, SqlSyntaxConstants.HeaderBytes, 0L, (long)SqlSyntaxConstants.HeaderBytes.Length))
        {
            return null;
        }
        position += SqlSyntaxConstants.HeaderBytes.Length;
        ((JournalRecord)header).Sequence = ReadNumber(data, ref position, 2L);
        if (((JournalRecord)header).Sequence == 0)
        {
            return null;
        }
        if (((JournalRecord)header).Sequence % 2 != 0)
        {
            return null;
        }
        // The next two single bytes are only checked to be 1 or 2 and are not stored.
        int writeVersion = ReadNumber(data, ref position, 1L);
        if (writeVersion != 1 && writeVersion != 2)
        {
            return null;
        }
        int readVersion = ReadNumber(data, ref position, 1L);
        if (readVersion != 1 && readVersion != 2)
        {
            return null;
        }
        // This byte is stored without any check.
        header.SetPageSize(ReadNumber(data, ref position, 1L));
        header.SetWriteVersion(ReadNumber(data, ref position, 1L));
        // The three bytes that follow must be exactly 64, 32 and 32, in that order.
        if (header.GetWriteVersion() != 64)
        {
            return null;
        }
        header.SetReadVersion(ReadNumber(data, ref position, 1L));
        if (header.GetReadVersion() != 32)
        {
            return null;
        }
        if (ReadNumber(data, ref position, 1L) != 32)
        {
            return null;
        }
        position += 8L;
        // The first 4-byte field after the 8 skipped bytes is the value ReadDatabaseSize returns.
        header.SetReservedBytes(ReadNumber(data, ref position, 4L));
        header.Sequence = ReadNumber(data, ref position, 4L);
        // A zero in the reserved-bytes field is rejected only while the schema cookie is positive.
        if (header.GetReservedBytes() == 0 && header.GetSchemaCookie() > 0)
        {
            return null;
        }
        position += 4L;
        int schemaFormat = ReadNumber(data, ref position, 4L);
        // A schema format outside 1 to 4 is traced but does not stop the parse.
        if (schemaFormat < 1 || schemaFormat > 4)
        {
            ITaskLogger formatLogger = AppServices.PrimaryStore;
            if (formatLogger != null)
            {
                ((IBasicLogger)formatLogger).Trace(ProfileHelper.TransformText("", 1), new object[] { schemaFormat });
            }
        }
        position += 4L;
        header.Kind = ReadNumber(data, ref position, 4L);
        int textEncoding = ReadNumber(data, ref position, 4L);
        // Values 1, 2 and 3 pick the encoding; any other value falls back to Utf8 and is traced
        // instead of rejected.
        switch (textEncoding)
        {
            case 1:
                header.SetOwner(HeaderOwner.Utf8);
                break;
            case 2:
                header.SetOwner(HeaderOwner.Utf16LittleEndian);
                break;
            case 3:
                header.SetOwner(HeaderOwner.Utf16BigEndian);
                break;
            default:
                header.SetOwner(HeaderOwner.Utf8);
                ITaskLogger encodingLogger = AppServices.PrimaryStore;
                if (encodingLogger != null)
                {
                    ((IBasicLogger)encodingLogger).Trace(ProfileHelper.TransformText("", 1), Array.Empty<object>());
                }
                break;
        }
        position += 8L;
        // After 8 more skipped bytes, the next 24 bytes must all be zero; the first nonzero one
        // returns null.
        for (int index = 0; index < 24; index++)
        {
            if (data[position++] != 0)
            {
                return null;
            }
        }
        position += 8L;
        return header;
    }

    /// <summary>
    /// Returns null for a null stream or for any journal type other than Wal and RollbackJournal.
    /// </summary>
    internal static JournalRecord OpenJournalHeader(Stream stream, JournalType journalType)
    {
        if (stream == null)
        {
            return null;
        }
        if (journalType == JournalType.Wal)
        {
            return ReadWalHeader(stream);
        }
        if (journalType != JournalType.RollbackJournal)
        {
            return null;
        }
        return ReadRollbackJournalHeader(stream);
    }

    /// <summary>
    /// Checks a 4-byte signature against two accepted patterns, then reads seven 4-byte fields in
    /// order; the signature is not kept, so Magic holds the four bytes after it, and Read results
    /// are not checked, so a short stream leaves zeros in the fresh buffers.
    /// </summary>
    private static WalFileHeader ReadWalHeader(Stream stream)
    {
        byte[] walMagic = new byte[4] { 55, 127, 6, 130 };
        byte[] walMagicAlternate = new byte[4] { 55, 127, 6, 131 };
        byte[] signature = new byte[4];
        stream.Read(signature, 0, 4);
        if (!EndianConverter.ArraysEqual(walMagic, signature) && !EndianConverter.ArraysEqual(walMagicAlternate, signature))
        {
            return null;
        }
        WalFileHeader header = new WalFileHeader();
        header.SetMagic(new byte[4]);
        stream.Read(header.GetMagic(), 0, 4);
        ((JournalRecord)header).Sequence = ReadUnsignedInt(stream, 4);
        header.SetFormatVersion(new byte[4]);
        stream.Read(header.GetFormatVersion(), 0, 4);
        header.SetCheckpointSequence(new byte[4]);
        stream.Read(header.GetCheckpointSequence(), 0, 4);
        header.SetFirstSalt(new byte[4]);
        stream.Read(header.GetFirstSalt(), 0, 4);
        header.SetSecondSalt(new byte[4]);
        stream.Read(header.GetSecondSalt(), 0, 4);
        header.SetChecksum(new byte[4]);
        stream.Read(header.Kind, 0, 4);
        ((JournalRecord)header).Kind = 32;
        return header;
    }

    /// <summary>
    /// After an 8-byte signature, reads five 4-byte fields; the base Sequence seen by the offset
    /// helpers as page size is the fifth field, written last, and the base Kind used as header size
    /// is the fourth, copied from Kind.
    /// </summary>
    private static JournalHeader ReadRollbackJournalHeader(Stream stream)
    {
        byte[] journalMagic = new byte[8] { 217, 213, 5, 249, 32, 161, 99, 215 };
        byte[] signature = new byte[8];
        stream.Read(signature, 0, 8);
        if (!EndianConverter.ArraysEqual(journalMagic, signature))
        {
            return null;
        }
        JournalHeader header = new JournalHeader();
        header.JournalVersion = ReadUnsignedInt(stream, 4);
        header.Payload = new byte[4];
        stream.Read(header.Payload, 0, 4);
        header.Sequence = ReadUnsignedInt(stream, 4);
        header.Kind = ReadUnsignedInt(stream, 4);
        ((JournalRecord)header).Sequence = ReadUnsignedInt(stream, 4);
        ((JournalRecord)header).Kind = header.Kind;
        return header;
    }

    /// <summary>
    /// Decodes length bytes big-endian at position, casts the result to int and advances position
    /// by length so successive calls walk the header.
    /// </summary>
    private static int ReadNumber(byte[] data, ref long position, long length)
    {
        int result = (int)EndianConverter.ReadBigEndianBytes(data, position, (byte)length);
        position = position + length;
        return result;
    }

    /// <summary>
    /// Combines 7 low bits per byte, most significant first; {0x81, 0x00} gives 1 &lt;&lt; 7 = 128.
    /// With nine or more bytes, the first eight are shifted one bit further and later bytes add all
    /// 8 bits, so a 9-byte value carries 8 × 7 + 8 = 64 bits.
    /// </summary>
    internal static long DecodeVarint(IList<byte> bytes)
    {
        long value = 0L;
        // A 9-byte value puts index 0 at shift 7 × 8 + 1 = 57 and the full ninth byte at shift 0.
        int extraShift = bytes.Count >= 9 ? 1 : 0;
        for (int index = 0; index < bytes.Count; index++)
        {
            if (index >= 8)
            {
                value += (long)bytes[index] << 7 * (bytes.Count - index - 1);
            }
            else
            {
                value += (long)(bytes[index] & 127) << (7 * (bytes.Count - index - 1) + extraShift);
            }
        }
        return value;
    }

    /// <summary>
    /// Collects bytes until one lacks the high bit or maxLength bytes are gathered, then decodes
    /// them all.
    /// </summary>
    internal static long ReadVarint(Stream stream, int maxLength)
    {
        List<byte> bytes = new List<byte>();
        while (true)
        {
            // At end of stream ReadByte returns -1, which this cast turns into 255; that has the
            // high bit, so reading goes on until maxLength.
            byte value = (byte)stream.ReadByte();
            if (!HasContinuationBit(value))
            {
                bytes.Add(value);
                return DecodeVarint(bytes);
            }
            bytes.Add(value);
            if (bytes.Count >= maxLength)
            {
                return DecodeVarint(bytes);
            }
        }
    }

    internal static long ReadLengthVarint(Stream stream)
    {
        // Allows up to 32 bytes before decoding stops the loop.
        return ReadVarint(stream, 32);
    }

    internal static bool HasContinuationBit(int value)
    {
        return (value & 128) == 128;
    }

    /// <summary>
    /// Reads length bytes and decodes them big-endian; unread bytes stay zero.
    /// </summary>
    internal static int ReadUnsignedInt(Stream stream, int length)
    {
        byte[] buffer = new byte[length];
        stream.Read(buffer, 0, length);
        return (int)EndianConverter.ReadBigEndianBytes(buffer, 0L, (byte)length);
    }

    /// <summary>
    /// Prepends firstByte to length further bytes; firstByte 0x01 followed by 0x02 0x03 decodes as
    /// 0x010203, or 66051.
    /// </summary>
    internal static int ReadPrefixedInt(Stream stream, int firstByte, int length)
    {
        byte[] buffer = new byte[length + 1];
        buffer[0] = (byte)firstByte;
        stream.Read(buffer, 1, length);
        return (int)EndianConverter.ReadBigEndianBytes(buffer, 0L, (byte)buffer.Length);
    }

    internal static long GetPageOffset(long page, JournalRecord record)
    {
        return ComputePageOffset(page, record.GetHeaderType(), (long)record.Sequence, (long)record.Kind);
    }

    /// <summary>
    /// Gives where a page's slot begins, pages being 1-based. For a WAL with header 32 and page
    /// size 4096, page 3 is at 32 + 2 × 4120 = 8272; rollback slots add 8 bytes per page and a
    /// plain database has no header term. Unknown types give -1.
    /// </summary>
    internal static long ComputePageOffset(long page, HeaderType headerType, long pageSize, long headerSize)
    {
        switch (headerType)
        {
            case HeaderType.RollbackJournalHeader:
                return headerSize + (page - 1L) * (8L + pageSize);
            case HeaderType.SQLiteHeader:
                return (page - 1L) * pageSize;
            case HeaderType.WalHeader:
                return headerSize + (page - 1L) * (24L + pageSize);
            default:
                return -1L;
        }
    }

    /// <summary>
    /// The offset of the following page, which is also where this page's slot ends.
    /// </summary>
    internal static long GetNextPageOffset(long page, JournalRecord record)
    {
        return GetPageOffset(page + 1L, record);
    }

    internal static long GetPageStartOffset(long page, JournalRecord record)
    {
        return ComputePageStart(page, record.GetHeaderType(), (long)record.Sequence, (long)record.Kind);
    }

    /// <summary>
    /// Skips the per-page prefix inside a slot: 4 bytes for rollback journals and 24 for WAL
    /// frames. Rollback page 2 with header 512 and page size 1024 starts at 512 + 1032 + 4 = 1548;
    /// the WAL page 3 above starts at 8296.
    /// </summary>
    internal static long ComputePageStart(long page, HeaderType headerType, long pageSize, long headerSize)
    {
        switch (headerType)
        {
            case HeaderType.RollbackJournalHeader:
                return ComputePageOffset(page, headerType, pageSize, headerSize) + 4L;
            case HeaderType.SQLiteHeader:
                return ComputePageOffset(page, headerType, pageSize, headerSize);
            case HeaderType.WalHeader:
                return ComputePageOffset(page, headerType, pageSize, headerSize) + 24L;
            default:
                return -1L;
        }
    }

    internal static long GetHeaderPageOffset(long offset, JournalRecord record)
    {
        return ComputePageCount(offset, record.GetHeaderType(), record.Sequence, record.Kind);
    }

    /// <summary>
    /// Maps a slot offset back to a zero-based index with the same strides, so the WAL offset 8272
    /// gives (8272 - 32) / 4120 = 2 for page 3. The division is on integers, so a page size of zero
    /// throws DivideByZeroException.
    /// </summary>
    internal static long ComputePageCount(long offset, HeaderType headerType, int pageSize, int headerSize)
    {
        double quotient;
        switch (headerType)
        {
            case HeaderType.WalHeader:
                quotient = (offset - headerSize) / (pageSize + 24);
                break;
            case HeaderType.SQLiteHeader:
                quotient = offset / pageSize;
                break;
            case HeaderType.RollbackJournalHeader:
                quotient = (offset - headerSize) / (pageSize + 8);
                break;
            default:
                return -1L;
        }
        long pageIndex = (long)Math.Truncate(quotient);
        if (quotient - pageIndex != 0d)
        {
            throw new ArithmeticException(string.Format(ProfileHelper.TransformText("", 18), new object[] { offset, headerType, pageSize, headerSize }));
        }
        return pageIndex;
    }

    internal static bool IsPositive(long value)
    {
        return value > 0L;
    }

    internal static long GetPageCount(long length, JournalRecord record)
    {
        return ComputePageCountInt(length, record.GetHeaderType(), record.Sequence, record.Kind);
    }

    /// <summary>
    /// Counts slots up to length, plus one; a WAL length of 8272 with header 32 and page size 4096
    /// gives 8240 / 4120 + 1 = 3.
    /// </summary>
    internal static long ComputePageCountInt(long length, HeaderType headerType, int pageSize, int headerSize)
    {
        switch (headerType)
        {
            case HeaderType.RollbackJournalHeader:
                return (length - headerSize) / (8 + pageSize) + 1L;
            case HeaderType.SQLiteHeader:
                return length / pageSize + 1L;
            case HeaderType.WalHeader:
                return (length - headerSize) / (24 + pageSize) + 1L;
            default:
                return -1L;
        }
    }

    /// <summary>
    /// For plain databases the page must lie between 1 and the record's Timestamp inclusive; for
    /// journals only a positive number is required.
    /// </summary>
    internal static SQLiteErrorCode ValidatePageNumber(JournalRecord record, long pageNumber)
    {
        if (record.GetHeaderType() == HeaderType.SQLiteHeader)
        {
            if (pageNumber > record.Timestamp || pageNumber <= 0L)
            {
                return SQLiteErrorCode.Corrupted;
            }
            return SQLiteErrorCode.Success;
        }
        if (pageNumber > 0L)
        {
            return SQLiteErrorCode.Success;
        }
        return SQLiteErrorCode.Corrupted;
    }

    /// <summary>
    /// Lists the CLR types allowed for a value kind, widening with the mode. Pointer yields short
    /// and int when Idle, adds ulong and long when Reading, and in any other mode also adds float
    /// and double.
    /// </summary>
    internal static IReadOnlyList<Type> GetColumnTypes(ExtendedValueKind kind, ReadMode mode)
    {
        List<Type> types = new List<Type>();
        switch (kind)
        {
            case ExtendedValueKind.Text:
            case ExtendedValueKind.Boolean:
            case ExtendedValueKind.Date:
                types.AddRange(new Type[] { typeof(bool), typeof(short) });
                break;
            case ExtendedValueKind.Pointer:
                types.AddRange(new Type[] { typeof(short), typeof(int) });
                break;
            case ExtendedValueKind.Array:
            case ExtendedValueKind.Blob:
            case ExtendedValueKind.Integer:
                types.Add(typeof(int));
                break;
            case ExtendedValueKind.Int64:
                types.AddRange(new Type[] { typeof(ulong), typeof(long) });
                break;
            case ExtendedValueKind.Float:
                types.AddRange(new Type[] { typeof(float), typeof(double) });
                break;
            case ExtendedValueKind.Guid:
                types.Add(typeof(byte[]));
                break;
            case ExtendedValueKind.Nested:
                types.Add(typeof(string));
                break;
        }
        // Idle stops after the base types, so kinds missing from the first switch give an empty
        // list.
        if (mode == ReadMode.Idle)
        {
            return types;
        }
        // Int64, Float, Guid, Nested and unlisted kinds keep only their base types in every mode.
        switch (kind)
        {
            case ExtendedValueKind.Pointer:
            case ExtendedValueKind.Array:
            case ExtendedValueKind.Blob:
            case ExtendedValueKind.Integer:
                types.AddRange(new Type[] { typeof(ulong), typeof(long) });
                break;
            case ExtendedValueKind.Text:
            case ExtendedValueKind.Boolean:
            case ExtendedValueKind.Date:
                types.AddRange(new Type[] { typeof(int), typeof(ulong), typeof(long) });
                break;
            default:
                return types;
        }
        // Reading adds no floating types; every other non-Idle mode reaches float and double
        // below.
        if (mode == ReadMode.Reading)
        {
            return types;
        }
        types.AddRange(new Type[] { typeof(float), typeof(double) });
        return types;
    }

    /// <summary>
    /// A single Read call must return all 100 bytes, so a stream that delivers fewer in one call
    /// gives null even if more would follow.
    /// </summary>
    internal static byte[] ReadHeaderBytes(Stream stream)
    {
        byte[] buffer = new byte[100];
        if (stream.Read(buffer, 0, 100) != 100)
        {
            return null;
        }
        return buffer;
    }

    /// <summary>
    /// Returns the value ParseDatabase stores with SetReservedBytes, or -1 when the first 100 bytes
    /// are short or fail any header check.
    /// </summary>
    internal static long ReadDatabaseSize(Stream stream)
    {
        byte[] buffer = ReadHeaderBytes(stream);
        if (buffer == null)
        {
            return -1L;
        }
        SqliteHeader header = ParseDatabase(buffer, 0L);
        if (header == null)
        {
            return -1L;
        }
        return header.GetReservedBytes();
    }
}
