/*
 * Reads the cells of a database page from a stream and rebuilds each cell's record columns.
 * ReadCells checks that the page lies inside the stream, ReadCellsFrom walks the page's cell
 * pointers lazily, and TryReadCell decodes the payload length, row id, record header and column
 * bytes. ParseCell turns the header's serial types into zero-filled ColumnValue buffers. When a
 * payload is larger than maxLocal, AssignFullValue fills those buffers by following overflow pages
 * through ReadValuePayload and ReadForwardOffsets. The fields overflowPage and bytesRead carry the
 * read position from ParseCell into AssignFullValue, so an instance handles one cell at a time and
 * the stream must not move between those calls.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fennetor.Core.Logging;
using EvidenceCenter.NativeSQLiteParsing.SQLiteParsing;

internal sealed class PayloadReader
{
    private readonly int maxLocal;
    private readonly int minLocal;
    private readonly int usableSize;
    /// <summary>
    /// Chain state for the current cell: -1 means no overflow pointer has been read yet, 0 means
    /// the chain ended or could not be followed, and a positive value is the next page to follow.
    /// </summary>
    private long overflowPage;
    /// <summary>
    /// Bytes consumed in the current region, which is the local part of the cell or the current
    /// overflow page. ReadValuePayload compares it with that region's limit and resets it to 0
    /// after each page jump.
    /// </summary>
    private long bytesRead;
    private readonly int pageSize;
    private readonly ITaskLogger logger;
    private readonly IProgressSink progress;
    private readonly string fileName = string.Empty;

    public PayloadReader(int pageSize, int usableSpace, int maxPayload, int minPayload, ITaskLogger logger, IProgressSink progress,
        string fileName)
    {
        // When logger is null the constructor returns before storing anything, so every size field
        // stays zero and fileName stays empty.
        if (logger is null)
        {
            return;
        }

        this.pageSize = pageSize;
        usableSize = usableSpace;
        maxLocal = maxPayload;
        minLocal = minPayload;
        this.logger = logger;
        this.progress = progress;
        this.fileName = fileName;
    }

    public IEnumerable<CellRecord> ReadCells(Stream stream, JournalRecord journal, CellPage page, IReadOnlyList<FrameRecordBase> frames)
    {
        if (stream == null)
        {
            return Enumerable.Empty<CellRecord>();
        }

        if (page == null)
        {
            return Enumerable.Empty<CellRecord>();
        }

        // Both bounds come from the journal, so the same page number maps to different offsets
        // depending on the journal kind. A page that cannot be reached, or that ends past the
        // stream's length, yields no cells instead of a partial read.
        long pageStart = SqliteFileParser.GetPageStartOffset(page.Number, journal);
        long pageEnd = SqliteFileParser.GetNextPageOffset(page.Number, journal);

        if (stream.Seek(pageStart, SeekOrigin.Begin) != pageStart || stream.Length < pageEnd)
        {
            ((IBasicLogger) logger).Trace(ProfileHelper.TransformText("", 13), page.Number, pageStart, fileName);

            return Enumerable.Empty<CellRecord>();
        }

        return ReadCellsFrom(stream, journal, page, pageStart, frames);
    }

    /// <summary>
    /// This is an iterator, so nothing is read until the result is enumerated. It seeks the shared
    /// stream for every cell, so the caller should finish or drop one enumeration before using the
    /// stream elsewhere.
    /// </summary>
    public IEnumerable<CellRecord> ReadCellsFrom(Stream stream, JournalRecord journal, CellPage page, long offset,
        IReadOnlyList<FrameRecordBase> frames)
    {
        if (page.GetCellOffsets() == null)
        {
            ((IBasicLogger) logger).Trace(ProfileHelper.TransformText("", 14), page.Number, offset, fileName);

            yield break;
        }

        int cellsCount = page.GetCellCount();
        int i = 0;

        while (i < cellsCount)
        {
            long cellOffset = offset + page.GetCellOffsets()[i];
            // journal.Sequence is used here as the page length. Cell pointers that land at or past
            // that end are logged and skipped.
            long pageEnd = offset + journal.Sequence;

            if (cellOffset >= pageEnd)
            {
                ((IBasicLogger) logger).Trace(ProfileHelper.TransformText("", 14), page.Number, offset, fileName, cellOffset);
            }
            else if (cellOffset != stream.Seek(cellOffset, SeekOrigin.Begin))
            {
                ((IBasicLogger) logger).Trace(ProfileHelper.TransformText("", 14), page.Number, offset, fileName, cellOffset);
            }
            else if (TryReadCell(stream, journal, frames, out var cell) == SQLiteErrorCode.Success)
            {
                yield return cell;
            }
            else
            {
                ((IBasicLogger) logger).Trace(ProfileHelper.TransformText("", 14), page.Number, offset, fileName, cellOffset);
            }

            // The counter advances on every branch, so a bad cell is logged and skipped and the
            // remaining pointers are still tried.
            ++i;
        }
    }

    public SQLiteErrorCode TryReadCell(Stream stream, JournalRecord journal, IReadOnlyList<FrameRecordBase> frames, out CellRecord cell)
    {
        cell = new CellRecord {PayloadLength = (int) SqliteFileParser.ReadLengthVarint(stream)};

        // Rejects a declared payload larger than the bound computed from the journal fields before
        // any header bytes are parsed.
        if (cell.PayloadLength > journal.Sequence * journal.Timestamp - journal.Kind)
        {
            return SQLiteErrorCode.Corrupted;
        }

        cell.RowId = ReadPayloadLength(stream);
        // Offset records where the record header starts, which is right after the payload-length
        // and row-id varints.
        cell.Offset = stream.Position;

        var parseResult = ParseLocalCell(stream, cell, journal, frames, out _, out bool hasOverflow);

        if (parseResult != SQLiteErrorCode.Success)
        {
            return parseResult;
        }

        if (hasOverflow)
        {
            // The column bytes are split between this page and overflow pages, so they are filled
            // in page by page. Success is returned even when AssignFullValue stops early after
            // logging, and in that case the unread buffers stay zero.
            AssignFullValue(stream, cell, journal, frames);

            return SQLiteErrorCode.Success;
        }

        // The whole payload is local, so the column bodies follow the header in order and are read
        // straight into their buffers. Zero-length values are skipped.
        using (var values = cell.Value.Where(v => v.Data.Length != 0).GetEnumerator())
        {
            while (values.MoveNext())
            {
                var val = values.Current;
                stream.Read(val.Data, 0, val.Data.Length);
            }
        }

        // Only the fully local case sets Length to the whole payload. An overflowing cell keeps
        // the local size that ParseCell stored.
        cell.Length = cell.PayloadLength;

        return SQLiteErrorCode.Success;
    }

    /// <summary>
    /// Unlike TryReadCell, this skips the payload bound check and reads no column bodies, leaving
    /// the stream just after the record header.
    /// </summary>
    public SQLiteErrorCode ReadCell(Stream stream, JournalRecord journal, IReadOnlyList<FrameRecordBase> frames, out CellRecord cell)
    {
        cell = new CellRecord {PayloadLength = (int) SqliteFileParser.ReadLengthVarint(stream)};
        cell.RowId = ReadPayloadLength(stream);

        return ParseLocalCell(stream, cell, journal, frames, out _, out _);
    }

    private SQLiteErrorCode ParseLocalCell(Stream stream, CellRecord cell, JournalRecord journal, IReadOnlyList<FrameRecordBase> frames,
        out bool justParsed, out bool hasOverflow)
    {
        // The overflow decision uses only maxLocal. The header is then parsed the same way either
        // way.
        hasOverflow = cell.PayloadLength > maxLocal;

        if (ParseCell(stream, cell, journal, frames) == SQLiteErrorCode.Corrupted)
        {
            justParsed = false;
            return SQLiteErrorCode.Corrupted;
        }

        justParsed = true;
        return SQLiteErrorCode.Success;
    }

    private SQLiteErrorCode ParseCell(Stream stream, CellRecord cell, JournalRecord journal, IReadOnlyList<FrameRecordBase> frames)
    {
        byte b;
        long localPayload = CalculateLocalPayload(cell);
        cell.Length = localPayload;
        int i = 0;
        var list = new List<byte>();
        int maxVarintLength = journal.Sequence;
        // Resetting the chain state here starts each cell fresh. AssignFullValue later relies on
        // whatever values this parse leaves behind.
        overflowPage = -1L;
        bytesRead = 0L;

        // The first varint holds the size of the record header.
        do
        {
            if (list.Count >= maxVarintLength)
            {
                return SQLiteErrorCode.Corrupted;
            }

            b = (byte) stream.ReadByte();
            list.Add(b);
            ++bytesRead;
            ++i;
        } while (SqliteFileParser.HasContinuationBit(b));

        cell.PayloadTypeSize = (int) SqliteFileParser.DecodeVarint(list);

        if (cell.PayloadLength < cell.PayloadTypeSize)
        {
            return SQLiteErrorCode.Corrupted;
        }

        cell.Value = new List<ColumnValue>();
        list.Clear();

        // For example, a header size of 3 leaves i at 1 after a one-byte size varint, so two
        // single-byte serial types are read and two columns are created.
        while (i < cell.PayloadTypeSize)
        {
            if (list.Count >= maxVarintLength)
            {
                return SQLiteErrorCode.Corrupted;
            }

            // Called before every header byte so that a header which runs past the local payload
            // continues on the overflow page. Here the payload length and the header bytes already
            // read are passed in.
            localPayload = ReadValuePayload(stream, localPayload, cell.PayloadLength, i, journal, frames);
            b = (byte) stream.ReadByte();
            ++bytesRead;
            ++i;

            // Check for varint
            if (SqliteFileParser.HasContinuationBit(b))
            {
                // A byte with the continuation bit set is kept and more bytes are read. The type
                // is decoded only after its last byte arrives.
                list.Add(b);
                continue;
            }

            list.Add(b);
            int d = (int) SqliteFileParser.DecodeVarint(list);
            list.Clear();

            // Get the serial type
            int valueSize = CellRecord.ContentSize(d);

            if (valueSize > cell.PayloadLength)
            {
                return SQLiteErrorCode.Corrupted;
            }

            cell.Value.Add(new ColumnValue(new byte[valueSize], CellRecord.ParseSerialType(d)));
        }

        return SQLiteErrorCode.Success;
    }

    private void AssignFullValue(Stream stream, CellRecord row, JournalRecord journal, IReadOnlyList<FrameRecordBase> frames)
    {
        int offset = 0;
        // This is the length of the record body, meaning the payload minus the header. offset
        // counts body bytes copied so far.
        int currentTypeSize = row.PayloadLength - row.PayloadTypeSize;

        int currentValuePosition = 0;
        int currentValueOffset = 0;
        long pageLimit;

        // If the header was parsed without leaving the local area, the limit is the local body
        // size and counting restarts at the body. If the chain already failed (overflowPage 0),
        // the limit is the whole body plus bytes already read. Otherwise the header ended on an
        // overflow page, which holds pageSize - 4 content bytes.
        if (overflowPage == -1L)
        {
            pageLimit = CalculateLocalPayload(row) - row.PayloadTypeSize;
            bytesRead = 0L;
        }
        else if (overflowPage == 0L)
        {
            pageLimit = currentTypeSize + bytesRead;
        }
        else
        {
            pageLimit = pageSize - 4;
        }

        while (offset < currentTypeSize)
        {
            if (currentValuePosition >= row.Value.Count)
            {
                ((IBasicLogger) logger).Trace("{Position}: Invalid size, this table is probably corrupt: {Path}", stream.Position, fileName);

                return;
            }

            // Returns the same limit while the current page still has bytes. Once the page is used
            // up, it jumps to the next overflow page and returns that page's content size. The
            // body length and body offset are passed here, not the header values.
            pageLimit = ReadValuePayload(stream, pageLimit, currentTypeSize, offset, journal, frames);
            int bufferSize = (int) (pageLimit - bytesRead);
            int valueRemaining = row.Value[currentValuePosition].Data.Length - currentValueOffset;

            // Example: with a local body limit of 96 and columns of 50 and 60 bytes, the first
            // column is read whole. For the second, 46 bytes are read here, and then the jump
            // returns the last page's 14 bytes to finish it.
            if (bufferSize < valueRemaining)
            {
                if (bufferSize < 0 || bufferSize > currentTypeSize - offset ||
                    stream.Read(row.Value[currentValuePosition].Data, currentValueOffset, bufferSize) != bufferSize)
                {
                    ((IBasicLogger) logger).Trace("{Position}: Invalid size, this table is probably corrupt: {Path}", stream.Position, fileName);

                    return;
                }

                currentValueOffset += bufferSize;
                offset += bufferSize;
                bytesRead += bufferSize;
            }
            else
            {
                bufferSize = valueRemaining;

                if (bufferSize < 0 || bufferSize > currentTypeSize - offset ||
                    stream.Read(row.Value[currentValuePosition].Data, currentValueOffset, bufferSize) != bufferSize)
                {
                    ((IBasicLogger) logger).Trace("{Position}: Invalid size, this table is probably corrupt: {Path}", stream.Position, fileName);

                    return;
                }

                bytesRead += bufferSize;
                offset += bufferSize;
                ++currentValuePosition;
                currentValueOffset = 0;
            }
        }
    }

    private long ReadValuePayload(Stream stream, long pageLimit, int payloadLength, int alreadyRead, JournalRecord journal,
        IReadOnlyList<FrameRecordBase> frames)
    {
        // While bytes remain in the current region the limit is unchanged and the stream is not
        // moved.
        if (bytesRead < pageLimit)
        {
            return pageLimit;
        }

        if (overflowPage == -1L)
        {
            // The first jump reads the 4-byte pointer that sits right after the local payload,
            // where the stream is positioned at this point.
            overflowPage = SqliteFileParser.ReadUnsignedInt(stream, 4);
        }

        if (!SqliteFileParser.IsPositive(overflowPage))
        {
            overflowPage = 0L;
            return 0L;
        }

        // The last page holds only the remaining bytes. Every earlier page holds pageSize - 4
        // bytes after its 4-byte next-page pointer.
        bool isLastPage = payloadLength - alreadyRead <= pageSize - 4;
        // The returned value becomes the page to follow on the next jump, and the stream is left
        // just after the new page's pointer, where its content begins.
        overflowPage = ReadForwardOffsets(stream, journal, overflowPage, frames, isLastPage);

        if (overflowPage < 0L)
        {
            overflowPage = 0L;
            return -1L;
        }

        bytesRead = 0L;

        return isLastPage ? payloadLength - alreadyRead : pageSize - 4;
    }

    private static long ReadForwardOffsets(Stream stream, JournalRecord journal, long page, IReadOnlyList<FrameRecordBase> frames,
        bool isLastPage)
    {
        if (journal == null)
        {
            return -1L;
        }

        // For a SqliteHeader journal the page is read directly. The next-page pointer is accepted
        // only if it lies between 0 and journal.Timestamp.
        if (journal is SqliteHeader)
        {
            if (!ValidateOffsetOverflow(stream, journal, page))
            {
                return -1L;
            }

            int nextPage = SqliteFileParser.ReadUnsignedInt(stream, 4);

            if (nextPage < 0)
            {
                return -1L;
            }

            return nextPage <= journal.Timestamp ? nextPage : -1L;
        }

        // For other journals, each frame holding the page is tried in turn. On the last page a
        // zero next pointer is wanted; otherwise a nonzero one is. The first frame that fits wins.
        using (var valueOffsets = GetOverflow(stream, journal, page, frames).GetEnumerator())
        {
            while (valueOffsets.MoveNext())
            {
                if (!ValidateOffsetOverflow(stream, journal, valueOffsets.Current))
                {
                    continue;
                }

                int nextPage = SqliteFileParser.ReadUnsignedInt(stream, 4);

                if (nextPage < 0 || nextPage > journal.Timestamp)
                {
                    continue;
                }

                if (isLastPage)
                {
                    if (nextPage == 0)
                    {
                        return nextPage;
                    }
                }
                else if (nextPage != 0)
                {
                    return nextPage;
                }
            }
        }

        return -1L;
    }

    /// <summary>
    /// Frames are numbered from 1. The scan starts at the frame containing the current stream
    /// position, moves forward to the end, and then moves backward, so frames nearest at or after
    /// the current one are tried first. Every matching frame is yielded, including duplicates of
    /// the same page.
    /// </summary>
    private static IEnumerable<long> GetOverflow(Stream stream, JournalRecord journal, long page, IReadOnlyList<FrameRecordBase> frames)
    {
        long start = SqliteFileParser.GetPageCount(stream.Position, journal);

        for (int index = (int) start; index <= frames.Count; index++)
        {
            if (frames[index - 1].PageNumber == page)
            {
                yield return index;
            }
        }

        for (int index = (int) start - 1; index > 0; index--)
        {
            if (frames[index - 1].PageNumber == page)
            {
                yield return index;
            }
        }
    }

    private static bool ValidateOffsetOverflow(Stream stream, JournalRecord journal, long page)
    {
        long newPageOff = SqliteFileParser.GetPageStartOffset(page, journal);
        long newPageVal = SqliteFileParser.GetNextPageOffset(page, journal);

        // Seeks to the page and confirms that the whole page fits inside the stream. The seek also
        // leaves the stream at the page start for the pointer read that follows.
        return stream.Seek(newPageOff, SeekOrigin.Begin) == newPageOff && stream.Length >= newPageVal;
    }

    private long CalculateLocalPayload(CellRecord cell)
    {
        // C# keeps the sign of the remainder, so a small payload gives itself. For example, with
        // minLocal 100 and usableSize 1024, a 50-byte payload gives 100 + (-50) = 50. A 1500-byte
        // payload gives 100 + 1400 % 1020 = 480, and any result above maxLocal falls back to
        // minLocal.
        long localPayload = minLocal + (cell.PayloadLength - minLocal) % (usableSize - 4);

        if (localPayload > maxLocal)
        {
            localPayload = minLocal;
        }

        return localPayload;
    }

    /// <summary>
    /// Reads a varint of at most 9 bytes. TryReadCell and ReadCell store the result as the row id.
    /// </summary>
    private long ReadPayloadLength(Stream stream) => SqliteFileParser.ReadVarint(stream, 9);
}
