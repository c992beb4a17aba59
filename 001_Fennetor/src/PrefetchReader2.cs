/*
 * Reads a binary file from a stream into lists of typed entries. TryParse runs fixed steps in
 * order: it reads an 84-byte header, asks the subclass to accept the version, then reads
 * fixed-size blocks, fixed-size records, a UTF-16 name table and volume entries. Each of those
 * reads uses an offset and a count held in the header count properties. The steps share the stream
 * position and the fileSize field. A failed bounds check or short read makes TryParse return
 * false, and lists filled by earlier steps keep their entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fennetor.A;

public abstract class PrefetchReader2 : IRecordSource
{
    /// <summary>
    /// Upper bound in bytes on a volume path. The stored length is in UTF-16 characters and is
    /// doubled first, so at most 50 characters pass.
    /// </summary>
    private const int MaxVolumePathLength = 100;

    public Fennetor.IO.Stream OpenStream { get; set; }
    public FileHeader GetStreamInfo { get; set; }
    public int RecordCount { get; set; }
    public int FieldCount { get; set; }
    public int PageCount { get; set; }
    public int RowCount { get; set; }
    public int IndexCount { get; set; }
    public int TableCount { get; set; }
    public int ColumnCount { get; set; }
    public int BlockCount { get; set; }
    public int SegmentCount { get; set; }
    public int EntryCount { get; set; }
    public List<DateTimeOffset> GetTimestamps { get; set; }
    public List<PrefetchEntry> GetItems { get; set; }
    public int Revision { get; set; }
    public List<string> GetNames { get; set; }
    public List<PrefetchBlock> BrowserProfileCatalog { get; set; }
    public List<PrefetchHeader> GetRecords { get; set; }

    [NonSerialized] internal string Label;

    private readonly Prefetch.Version version;

    /// <summary>
    /// TryParse passes these three values as the per-entry byte sizes for ParseBlocks, ParseRecords
    /// and ParseVolumes, in that order.
    /// </summary>
    private readonly int offsetFileName;
    private readonly int offsetHash;
    private readonly int offsetVolumesCount;

    /// <summary>
    /// Set from the stream length at the start of TryParse and used as the upper bound in every
    /// offset check.
    /// </summary>
    private long fileSize;

    /// <summary>
    /// The lists are created empty here, so they are non-null before TryParse runs.
    /// </summary>
    protected PrefetchReader2(Prefetch.Version version, int offsetFileName, int offsetHash, int offsetVolumesCount)
    {
        this.version = version;

        this.offsetFileName = offsetFileName;
        this.offsetHash = offsetHash;
        this.offsetVolumesCount = offsetVolumesCount;

        this.GetTimestamps = new List<DateTimeOffset>();
        this.GetItems = new List<PrefetchEntry>();
        this.GetNames = new List<string>();
        this.BrowserProfileCatalog = new List<PrefetchBlock>();
        this.GetRecords = new List<PrefetchHeader>();
    }

    /// <summary>
    /// Called after the header is read and before any table is read; returning false stops
    /// TryParse.
    /// </summary>
    protected abstract bool CanParseVersion();

    public bool TryParse(Fennetor.IO.Stream stream)
    {
        this.OpenStream = stream;
        this.fileSize = stream.Length;

        // Each later step reads counts and offsets that must already be set, so the order of these
        // calls matters.
        if (!this.ParseHeader())
            return false;
        if (!this.CanParseVersion())
            return false;
        if (!this.ParseBlocks(this.offsetFileName))
            return false;
        if (!this.ParseRecords(this.offsetHash))
            return false;
        if (!this.ParseNames())
            return false;

        return this.ParseVolumes(this.offsetVolumesCount);
    }

    private bool ParseHeader()
    {
        // The header is a fixed 84 bytes read from position 0; a shorter stream fails.
        var rawHeader = new byte[84];

        this.OpenStream.Position = 0;
        if (this.OpenStream.Read(rawHeader, 0, rawHeader.Length) != rawHeader.Length)
            return false;
        this.GetStreamInfo = new FileHeader(rawHeader);

        return true;
    }

    /// <summary>
    /// Reads nine 32-bit values from consecutive 4-byte slots, so data needs at least 36 bytes. Any
    /// negative value fails. The values at byte 0, 8, 16, 24 and 32 must also be below the file
    /// size, because the first four are later used as stream offsets and the last as a read length.
    /// </summary>
    protected bool ParseHeaderFields(byte[] data)
    {
        this.RecordCount = BitConverter.ToInt32(data, 0);
        if (this.RecordCount < 0) return false;
        if (this.RecordCount >= this.fileSize) return false;

        this.FieldCount = BitConverter.ToInt32(data, 4);
        if (this.FieldCount < 0) return false;

        this.PageCount = BitConverter.ToInt32(data, 8);
        if (this.PageCount < 0) return false;
        if (this.PageCount >= this.fileSize) return false;

        this.RowCount = BitConverter.ToInt32(data, 12);
        if (this.RowCount < 0) return false;

        this.IndexCount = BitConverter.ToInt32(data, 16);
        if (this.IndexCount < 0) return false;
        if (this.IndexCount >= this.fileSize) return false;

        this.TableCount = BitConverter.ToInt32(data, 20);
        if (this.TableCount < 0) return false;

        this.ColumnCount = BitConverter.ToInt32(data, 24);
        if (this.ColumnCount < 0) return false;
        if (this.ColumnCount >= this.fileSize) return false;

        this.BlockCount = BitConverter.ToInt32(data, 28);
        if (this.BlockCount < 0) return false;

        this.SegmentCount = BitConverter.ToInt32(data, 32);
        if (this.SegmentCount < 0) return false;
        if (this.SegmentCount >= this.fileSize) return false;

        return true;
    }

    private bool ParseBlocks(int entrySize)
    {
        // Computed in long so a large count times entry size does not overflow; for example,
        // FieldCount 3 with entrySize 32 gives 96 bytes read from offset RecordCount.
        var dataLength = (long)this.FieldCount * entrySize;
        if (dataLength < 0L) return false;
        if (this.RecordCount + dataLength > this.fileSize) return false;

        var data = new byte[dataLength];
        this.OpenStream.Position = this.RecordCount;

        if (this.OpenStream.Read(data, 0, data.Length) != data.Length) return false;

        var offset = 0;
        var entry = new byte[entrySize];
        // Cuts the buffer into consecutive entries; the flag tells each PrefetchBlock whether the
        // version is WinXpOrWin2K3.
        while (offset < data.Length)
        {
            if (offset + entrySize > data.Length) break;
            if (entrySize > entry.Length) break;

            Buffer.BlockCopy(data, offset, entry, 0, entrySize);
            this.BrowserProfileCatalog.Add(new PrefetchBlock(entry, this.version == Prefetch.Version.WinXpOrWin2K3));
            offset += entrySize;
        }

        return true;
    }

    private bool ParseRecords(int entrySize)
    {
        // RowCount entries of entrySize bytes starting at offset PageCount; each PrefetchHeader is
        // told whether the version is Win10.
        var dataLength = (long)entrySize * this.RowCount;
        if (dataLength < 0L) return false;
        if (this.PageCount + dataLength > this.fileSize) return false;

        var data = new byte[dataLength];
        this.OpenStream.Position = this.PageCount;

        if (this.OpenStream.Read(data, 0, data.Length) != data.Length) return false;

        var offset = 0;
        var entry = new byte[entrySize];
        while (offset < data.Length)
        {
            if (offset + entrySize > data.Length) break;
            if (entrySize > entry.Length) break;

            Buffer.BlockCopy(data, offset, entry, 0, entrySize);
            this.GetRecords.Add(new PrefetchHeader(entry, this.version == Prefetch.Version.Win10));
            offset += entrySize;
        }

        return true;
    }

    private bool ParseNames()
    {
        // Reads TableCount bytes at offset IndexCount and decodes them as UTF-16.
        if ((long)this.IndexCount + this.TableCount > this.fileSize) return false;

        var data = new byte[this.TableCount];
        this.OpenStream.Position = this.IndexCount;

        if (this.OpenStream.Read(data, 0, data.Length) != data.Length) return false;

        var text = Encoding.Unicode.GetString(data);
        // new char[1] holds a single '\0', so this splits the NUL-terminated list into names and
        // drops the empty pieces left by repeated terminators.
        this.GetNames = text.Split(new char[1], StringSplitOptions.RemoveEmptyEntries).ToList();

        return true;
    }

    /// <summary>
    /// Reads SegmentCount bytes at ColumnCount, then BlockCount entries of entrySize bytes from
    /// that buffer. Fields by byte offset: 0 path offset, 4 path length in chars, 8 FILETIME, 16
    /// serial, 20 references offset, 24 references size, 28 directories offset, 32 directories
    /// count. entrySize therefore needs at least 36 bytes, and every offset is relative to
    /// ColumnCount.
    /// </summary>
    private bool ParseVolumes(int entrySize)
    {
        if ((long)this.ColumnCount + this.SegmentCount > this.fileSize) return false;

        var data = new byte[this.SegmentCount];
        this.OpenStream.Position = this.ColumnCount;

        if (this.OpenStream.Read(data, 0, data.Length) != data.Length) return false;

        var entry = new byte[entrySize];
        for (var index = 0; index < this.BlockCount; index++)
        {
            // For example, index 2 with entrySize 40 starts at byte 80 of the buffer.
            var entryOffset = index * entrySize;
            if (entryOffset + entrySize > data.Length) return false;
            if (entrySize > entry.Length) return false;

            Buffer.BlockCopy(data, entryOffset, entry, 0, entrySize);

            var pathOffset = BitConverter.ToInt32(entry, 0);
            // The length is stored in characters, so 23 characters become 46 bytes.
            var pathLength = BitConverter.ToInt32(entry, 4) * 2;
            if (pathOffset < 0) return false;
            if (pathLength < 0) return false;
            if (pathLength > MaxVolumePathLength) return false;

            var creationTime = BitConverter.ToInt64(entry, 8);
            var pathBytes = new byte[pathLength];

            if ((long)this.ColumnCount + pathOffset > this.fileSize) return false;
            this.OpenStream.Position = (long)this.ColumnCount + pathOffset;
            if (this.OpenStream.Position + pathBytes.Length > this.fileSize) return false;
            if (this.OpenStream.Read(pathBytes, 0, pathBytes.Length) != pathBytes.Length) return false;

            var path = Encoding.Unicode.GetString(pathBytes);
            var serialNumber = BitConverter.ToInt32(entry, 16);
            var serial = serialNumber.ToString(ProfileHelper.TransformText("", 4));

            // Negative ticks, or ticks above DateTimeOffset.MaxValue.Ticks, are rejected before
            // the FILETIME conversion.
            if (creationTime < 0L) return false;
            if (creationTime > DateTimeOffset.MaxValue.Ticks) return false;

            // The entry is added before its references and directories are read, and both are then
            // appended through GetItems.Last().
            this.GetItems.Add(new PrefetchEntry(pathOffset, DateTimeOffset.FromFileTime(creationTime).ToUniversalTime(), serial, path));

            var referencesOffset = BitConverter.ToInt32(entry, 20);
            var referencesSize = BitConverter.ToInt32(entry, 24);
            var directoriesOffset = BitConverter.ToInt32(entry, 28);
            var directoriesCount = BitConverter.ToInt32(entry, 32);

            if (referencesOffset < 0) return false;
            // The references block starts with an 8-byte header of version and count, so any size
            // under 8 fails.
            if (referencesSize < 8) return false;
            if (directoriesOffset < 0) return false;
            if (directoriesCount < 0) return false;

            var referencesPosition = (long)this.ColumnCount + referencesOffset;
            if (referencesPosition + referencesSize > this.fileSize) return false;

            var references = new byte[referencesSize];
            this.OpenStream.Position = referencesPosition;
            if (this.OpenStream.Read(references, 0, references.Length) != references.Length) return false;

            var referencesVersion = BitConverter.ToInt32(references, 0);
            var referencesCount = BitConverter.ToInt32(references, 4);
            if (referencesVersion < 0) return false;
            if (referencesCount < 0) return false;

            var referenceOffset = 8;
            var reference = new byte[8];
            // Reads 8-byte FileReference records after the header until the entry's Volumes() list
            // reaches referencesCount or the block ends. For example, size 32 with count 5 yields
            // three references, because only 24 bytes follow the header.
            while (referenceOffset < references.Length && this.GetItems.Last().Volumes().Count < referencesCount)
            {
                if (referenceOffset + 8 > references.Length) break;

                Buffer.BlockCopy(references, referenceOffset, reference, 0, 8);
                this.GetItems.Last().Volumes().Add(new FileReference(reference));
                referenceOffset += 8;
            }

            var directoriesPosition = (long)this.ColumnCount + directoriesOffset;
            // The directories buffer runs from directoriesPosition to the end of the stream, so
            // each name is bounded only by the stream end.
            var directoriesLength = this.OpenStream.Length - directoriesPosition;
            if (directoriesPosition < 0) return false;
            if (directoriesLength < 0L) return false;
            if (directoriesLength >= int.MaxValue) return false;

            var directories = new byte[directoriesLength];
            this.OpenStream.Position = directoriesPosition;
            if (this.OpenStream.Read(directories, 0, directories.Length) != directories.Length) return false;

            var directoryOffset = 0;
            for (var directoryIndex = 0; directoryIndex < directoriesCount; directoryIndex++)
            {
                if (directoryOffset + 2 > directories.Length) return false;

                // Each directory is a 16-bit character count followed by that many UTF-16
                // characters and a 2-byte terminator. For example, a count of 10 consumes 2 plus
                // 22 bytes, and trailing NULs are trimmed from the decoded text.
                var charCount = BitConverter.ToInt16(directories, directoryOffset);
                if (charCount < 0) return false;

                var directoryLength = charCount * 2 + 2;
                directoryOffset += 2;
                if (directoryOffset + directoryLength > directories.Length) return false;

                var directory = Encoding.Unicode.GetString(directories, directoryOffset, directoryLength).Trim('\0');
                this.GetItems.Last().References().Add(directory);
                directoryOffset += directoryLength;
            }
        }

        return true;
    }
}
