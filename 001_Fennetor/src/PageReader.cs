/*
 * Parses individual SQLite pages out of a database, WAL or rollback journal stream and builds
 * larger structures from them. A single page is read through ReadOverflowChain or ReadFramePage,
 * which seek to the page and bounds-check it. They then call ReadPageFromOffset, which classifies
 * the page and either returns a pointer-map placeholder or hands off to a type-specific reader
 * that consumes the header from the current stream position. ReadAllPages, ReadPageNumbers,
 * ReadJournalFrames and CollectTreePages build on this to scan all pages, follow the freelist
 * trunk chain, read journal frames and walk a b-tree depth-first. The PriorityLevel passed to the
 * constructor decides whether unallocated space and freeblocks are captured.
 */
using EvidenceCenter.NativeSQLiteParsing.SQLiteParsing;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.Header;
using Fennetor.Core.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Fennetor.A;

internal sealed class PageReader {
    /// <summary>
    /// Passed as an extra argument to LogError when a child page in CollectTreePages reads as
    /// Corrupted.
    /// </summary>
    private readonly string log;
    /// <summary>
    /// When this is PriorityLevel.High, ReadUnallocatedExtent and ReadFreeBlocks return null at
    /// once, so no unallocated space or freeblock previews are recorded.
    /// </summary>
    private readonly PriorityLevel type;
    /// <summary>
    /// Cast to IBasicLogger wherever it is used, for Trace and LogError calls.
    /// </summary>
    private readonly ITaskLogger options;
    /// <summary>
    /// Receives percentage updates from ReadJournalFrames.
    /// </summary>
    private readonly IProgressSink progress;

    public PageReader(PriorityLevel type, ITaskLogger options, IProgressSink progress, string log) {
        this.type = type;
        this.options = options;
        this.progress = progress;
        this.log = log;
    }

    /// <summary>
    /// Full reads the whole page body. Partial stops after the header checks, or before them for
    /// interior pages, and is used for previews such as journal frames and tree children.
    /// </summary>
    public enum PageReadMode { Full = 0, Partial = 1 }

    /// <summary>
    /// Reads a page by its number from stream.
    /// </summary>
    /// <param name="stream"> Stream to read from. </param>
    /// <param name="header"> SQLite base header containing basic SQLite database properties like page size. </param>
    /// <param name="pageNumber"> Number of the page, page numbers start from 1. </param>
    /// <param name="mode"> Read mode, whether we need whole page or just the preview of the page. </param>
    /// <param name="page"> Read page. </param>
    /// <returns> EndOfStream if the page exceeds stream length, otherwise the result of reading the page. </returns>
    public SQLiteErrorCode ReadOverflowChain(Stream stream, JournalRecord header, long pageNumber, PageReadMode mode, out PageBase page) {
        // The page number locates the page here, unlike ReadFramePage, which locates by frame
        // number. The same value is then passed as both page and frame number.
        long offset = SqliteFileParser.GetPageStartOffset(pageNumber, header);
        long end = SqliteFileParser.GetNextPageOffset(pageNumber, header);
        // The seek must land exactly on the page start and the whole page must fit in the stream.
        // Otherwise nothing is read.
        if (stream.Seek(offset, SeekOrigin.Begin) != offset || stream.Length < end) {
            page = null;
            return SQLiteErrorCode.EndOfStream;
        }
        return ReadPageFromOffset(stream, header, pageNumber, pageNumber, mode, out page);
    }

    /// <summary>
    /// Reads the page of a journal frame from stream.
    /// </summary>
    /// <param name="stream"> Stream to read from. </param>
    /// <param name="header"> SQLite base header containing basic SQLite database properties like page size. </param>
    /// <param name="frame"> Frame header, determines page number. </param>
    /// <param name="mode"> Read mode, whether we need whole page or just the preview of the page. </param>
    /// <param name="page"> Read page. </param>
    /// <returns> EndOfStream if the page exceeds stream length, Corrupted if the frame is invalid, otherwise the result of reading the page. </returns>
    public SQLiteErrorCode ReadFramePage(Stream stream, JournalRecord header, FrameRecordBase frame, PageReadMode mode, out PageBase page) {
        // A frame whose PageNumber is zero or negative cannot be classified, so it is rejected
        // before any seek.
        if (frame == null || frame.PageNumber <= 0) {
            page = null;
            return SQLiteErrorCode.Corrupted;
        }
        long frameNumber = frame.FrameNumber;
        // The page body is found by frame number, because in a journal the frame's position, not
        // the page number, decides where the bytes are.
        long start = SqliteFileParser.GetPageStartOffset(frameNumber, header);
        long end = SqliteFileParser.GetNextPageOffset(frameNumber, header);
        if (stream.Seek(start, SeekOrigin.Begin) != start || stream.Length < end) {
            page = null;
            return SQLiteErrorCode.EndOfStream;
        }
        // The real page number drives the page-1 header skip, the pointer-map check and the
        // freelist check. The frame number is kept for absolute seeks inside the page.
        return ReadPageFromOffset(stream, header, frame.PageNumber, frameNumber, mode, out page);
    }

    /// <summary>
    /// Expects the stream to be positioned at the first byte of the page. On return the position is
    /// wherever the chosen reader stopped.
    /// </summary>
    public SQLiteErrorCode ReadPageFromOffset(Stream stream, JournalRecord header, long pageNumber, long frameNumber, PageReadMode mode, out PageBase page) {
        // Page 1 begins with the 100-byte SQLite database header, so the b-tree header starts 100
        // bytes later. At least 101 bytes must remain, or the read fails with EndOfStream.
        if (pageNumber == 1L) {
            if (stream.Position + 100L >= stream.Length) {
                page = null;
                return SQLiteErrorCode.EndOfStream;
            }
            stream.Seek(100L, SeekOrigin.Current);
        }
        // Reads the page-type byte before classification. Readers that do not treat it as a type
        // byte receive it as the first byte of a 4-byte pointer.
        int type = stream.ReadByte();
        // Pointer-map pages are detected by page number alone and returned as a bare PageRef with
        // no body parsed.
        if (IsPointerMapPage(pageNumber, header)) {
            page = new PageRef(pageNumber);
            return SQLiteErrorCode.Success;
        }
        SQLiteErrorCode success;
        // The freelist trunk check comes before the type check, because a trunk page has no type
        // byte and its first byte could match any value below.
        if (IsFreelistTrunkPage(pageNumber, header)) {
            success = ReadTrunkPage(stream, header, type, pageNumber, mode, out page);
        } else if (type == 2 || type == 10) {
            success = ReadReferencePage(stream, header, mode, pageNumber, out page);
        } else if (type == 5) {
            success = ReadInteriorPage(stream, header, mode, pageNumber, frameNumber, out page);
        } else if (type == 13) {
            success = ReadCellPage(stream, header, mode, pageNumber, frameNumber, out page);
        } else {
            success = ReadOverflowPage(stream, header, type, pageNumber, out page);
        }
        if (success != SQLiteErrorCode.Success) {
            return success;
        }
        // IsFullRead is set only on success, so callers like CollectTreePages can tell whether a
        // page still needs a Full re-read.
        page.IsFullRead = mode == PageReadMode.Full;
        return success;
    }

    public SQLiteErrorCode ReadAllPages(Stream stream, SqliteHeader header, out IEnumerable<PageBase> pages) {
        SQLiteErrorCode success = SQLiteErrorCode.Success;
        List<PageBase> readPages = new List<PageBase>();
        // Page 1 is skipped and header.Timestamp is the last page number tried. Pages that fail
        // are left out of the list.
        for (long pageNumber = 2L; pageNumber <= header.Timestamp; pageNumber++) {
            success = ReadOverflowChain(stream, header, pageNumber, PageReadMode.Full, out PageBase page);
            if (success == SQLiteErrorCode.Success && page != null) {
                readPages.Add(page);
            }
        }
        pages = readPages;
        // Only the status of the last page attempted is returned. An earlier failure is
        // overwritten by later successes.
        return success;
    }

    public List<long> ReadPageNumbers(Stream stream, SqliteHeader header) {
        // The page number from header.GetReservedBytes() is treated as the first freelist trunk
        // page, the same test IsFreelistTrunkPage applies.
        long pageNumber = header.GetReservedBytes();
        Int64ArrayValue trunk = ReadFreelistTrunkPage(stream, header, pageNumber);
        if (trunk == null) {
            return new List<long>();
        }
        List<long> pageNumbers = new List<long>(trunk.GetLeaves());
        // Seeded with the first trunk so that a chain pointing back to it ends the walk instead of
        // looping.
        HashSet<long> visited = new HashSet<long>
        {
            pageNumber
        };
        // The walk follows next-trunk pointers until one is 0. It also stops at a non-positive or
        // repeated page number, or at a trunk that cannot be read, and keeps the leaves gathered
        // so far.
        for (pageNumber = trunk.GetNextTrunk(); pageNumber != 0L; pageNumber = trunk.GetNextTrunk()) {
            if (!SqliteFileParser.IsPositive(pageNumber) || !visited.Add(pageNumber)) {
                break;
            }
            trunk = ReadFreelistTrunkPage(stream, header, pageNumber);
            if (trunk == null) {
                break;
            }
            pageNumbers.AddRange(trunk.GetLeaves());
        }
        return pageNumbers;
    }

    public IReadOnlyList<FrameRecordBase> ReadJournalFrames(Stream stream, JournalType journalType, JournalRecord header) {
        ProgressHelper.Report(progress, ProfileHelper.TransformText("", 0), 0);
        List<FrameRecordBase> frames = new List<FrameRecordBase>();
        // header.Timestamp serves as the frame count here.
        long frameCount = header.Timestamp;
        for (long frameNumber = 1L; frameNumber <= frameCount; frameNumber++) {
            // Progress is the share of frames processed. For example, frame 3 of 4 gives floor(100
            // × 0.75) = 75.
            double fraction = (double)frameNumber / (double)frameCount;
            ProgressHelper.Report(progress, ProfileHelper.TransformText("", 0), (int)Math.Floor(100.0 * fraction));
            long offset = SqliteFileParser.GetPageOffset(frameNumber, header);
            // A frame whose offset cannot be reached is skipped silently. A frame that fails to
            // parse is traced with its offset and also skipped.
            if (stream.Seek(offset, SeekOrigin.Begin) != offset) {
                continue;
            }
            if (ReadFrame(stream, header, frameNumber, journalType, out FrameRecordBase frame) == SQLiteErrorCode.Success) {
                frames.Add(frame);
            } else {
                ((IBasicLogger)options).Trace(ProfileHelper.TransformText("", 0), offset);
            }
        }
        return frames;
    }

    private Int64ArrayValue ReadFreelistTrunkPage(Stream stream, JournalRecord header, long pageNumber) {
        var offset = SqliteFileParser.GetPageStartOffset(pageNumber, header);
        var end = SqliteFileParser.GetNextPageOffset(pageNumber, header);
        // Same bounds rule as ReadOverflowChain: the seek must land exactly and the whole page
        // must fit.
        var position = stream.Seek(offset, SeekOrigin.Begin);
        if (offset != position || stream.Length < end) {
            ((IBasicLogger)options).Trace("Page {PageAddress} exceeds stream length {StreamLength}", pageNumber, offset, stream.Length);
            return null;
        }
        // The consumed first byte is handed to ReadTrunkPage because it is part of the next-trunk
        // pointer.
        int firstByte = stream.ReadByte();
        // Only Corrupted maps to null. Any other status yields the page cast to Int64ArrayValue,
        // which is null if no page was produced.
        return ReadTrunkPage(stream, header, firstByte, pageNumber, PageReadMode.Full, out PageBase page) != SQLiteErrorCode.Corrupted ? page as Int64ArrayValue : null;
    }

    /// <summary>
    /// Walks the b-tree under root depth-first with an explicit stack. Every child page read is
    /// added to pages, and leaf pages are also appended to root's leaf list. The result is always
    /// Success, and unreadable pages are skipped.
    /// </summary>
    public SQLiteErrorCode CollectTreePages(Stream stream, JournalRecord header, PageTreeNode root, out List<PageBase> pages) {
        pages = new List<PageBase>();
        // Ensures the leaf list exists before leaves are appended to it below.
        if (root.GetLeafPages() == null) {
            root.SetLeafPages(new List<PageBase>());
        }
        Stack<PageTreeNode> stack = new Stack<PageTreeNode>();
        stack.Push(root);
        HashSet<long> visited = new HashSet<long>();
        while (stack.Count != 0) {
            PageTreeNode node = stack.Pop();
            // Visited is marked when a node is popped. Children already visited are not read
            // again, which stops cycles between interior pages.
            visited.Add(node.Number);
            PageBase current;
            // A node already read in Full mode is used as is. Otherwise it is re-read in Full,
            // because tree children are read Partial and lack cell and child pointers.
            if (node.IsFullRead) {
                current = node;
            } else if (ReadOverflowChain(stream, header, node.Number, PageReadMode.Full, out current) != SQLiteErrorCode.Success) {
                continue;
            }
            // The current page must be a PageTreeNode, since its child and right-most pointers are
            // what get enumerated.
            foreach (long pageNumber in CollectPageNumbers((PageTreeNode)current)) {
                if (visited.Contains(pageNumber)) {
                    continue;
                }
                // Children are read Partial for speed. Only those that are descended into get the
                // Full re-read when popped.
                if (ReadOverflowChain(stream, header, pageNumber, PageReadMode.Partial, out PageBase child) == SQLiteErrorCode.Corrupted) {
                    ((IBasicLogger)options).LogError(ProfileHelper.TransformText("", 13), pageNumber, log);
                    continue;
                }
                if (child == null) {
                    continue;
                }
                pages.Add(child);
                // A ValueKind.Text child is pushed for later expansion, and a ValueKind.Unknown
                // child is recorded as a leaf CellPage. Other kinds are only added to pages.
                if (child.PageType == ValueKind.Text) {
                    stack.Push((PageTreeNode)child);
                } else if (child.PageType == ValueKind.Unknown) {
                    root.GetLeafPages().Add((CellPage)child);
                }
            }
        }
        return SQLiteErrorCode.Success;
    }

    private static bool IsPointerMapPage(long pageNumber, JournalRecord header) {
        SqliteHeader sqliteHeader = header as SqliteHeader;
        // Pointer-map pages exist only when the header is a SqliteHeader with a nonzero Kind. Page
        // 1 never qualifies.
        if (sqliteHeader == null || sqliteHeader.Kind == 0 || pageNumber < 2L) {
            return false;
        }
        if (pageNumber == 2L) {
            return true;
        }
        // Each pointer-map entry is 5 bytes. After the first map at page 2, a new map page follows
        // every entriesPerPage data pages. Example with a 1024-byte page: entriesPerPage is 204,
        // so pages 3–204 are data. Page 207 qualifies because (207 − 2) % 205 == 0.
        int entriesPerPage = ((JournalRecord)sqliteHeader).Sequence / 5;
        if (pageNumber <= entriesPerPage) {
            return false;
        }
        return (pageNumber - 2L) % (entriesPerPage + 1) == 0L;
    }

    private static bool IsFreelistTrunkPage(long pageNumber, JournalRecord header) {
        SqliteHeader sqliteHeader = header as SqliteHeader;
        if (sqliteHeader == null) {
            return false;
        }
        // Only the single page number given by GetReservedBytes counts as a trunk here. Later
        // trunks in the chain are reached through ReadPageNumbers instead.
        return sqliteHeader.GetReservedBytes() == pageNumber;
    }

    /// <summary>
    /// Returns child page numbers in cell order, followed by the right-most pointer. Null cursors,
    /// left where a child pointer failed validation or could not be reached, are skipped. A
    /// right-most pointer of −1 marks one that was rejected.
    /// </summary>
    public IReadOnlyCollection<long> CollectPageNumbers(PageTreeNode page) {
        List<long> pageNumbers = new List<long>();
        if (page.GetChildren() == null) {
            return pageNumbers;
        }
        RecordCursor[] children = page.GetChildren();
        for (int i = 0; i < children.Length; i++) {
            RecordCursor cursor = children[i];
            if (cursor != null) {
                pageNumbers.Add((long)cursor.PageIndex);
            }
        }
        if (page.GetRightMostPointer() != -1L) {
            pageNumbers.Add(page.GetRightMostPointer());
        }
        return pageNumbers;
    }

    /// <summary>
    /// Reads table content pages from stream and updates address of free block in the page.
    /// </summary>
    /// <param name="stream"> Stream to read from. </param>
    /// <param name="header"> SQLite base header containing basic SQLite database properties like page size. </param>
    /// <param name="mode"> Read mode, whether we need whole page or just the preview of the page from WAL. </param>
    /// <param name="pageNumber"> Number of the page. </param>
    /// <param name="frameNumber"> Number of the frame the page is located at. </param>
    /// <param name="page"> Read page. </param>
    /// <returns> Corrupted if the page header is invalid, Success otherwise. </returns>
    private SQLiteErrorCode ReadCellPage(Stream stream, JournalRecord header, PageReadMode mode, long pageNumber, long frameNumber, out PageBase page) {
        page = null;
        // The stream is just past the type byte, so the next fields are the first freeblock
        // offset, cell count and content-area start, each 2 bytes. An offset or start beyond the
        // page size, which is header.Sequence in bytes, means corruption.
        int freeBlockOffset = SqliteFileParser.ReadUnsignedInt(stream, 2);
        if (freeBlockOffset >= header.Sequence) {
            return SQLiteErrorCode.Corrupted;
        }
        int cellCount = SqliteFileParser.ReadUnsignedInt(stream, 2);
        if (ExceedsCellLimit(cellCount, header)) {
            return SQLiteErrorCode.Corrupted;
        }
        CellPage page2 = new CellPage(pageNumber, cellCount);
        int contentStart = SqliteFileParser.ReadUnsignedInt(stream, 2);
        if (contentStart > header.Sequence) {
            return SQLiteErrorCode.Corrupted;
        }
        // Partial mode returns after the header fields are validated, without cell pointers,
        // unallocated space or freeblocks.
        if (mode == PageReadMode.Partial) {
            page = page2;
            return SQLiteErrorCode.Success;
        }
        // Consumes the remaining 1-byte header field so the stream lands on the cell pointer
        // array.
        SqliteFileParser.ReadUnsignedInt(stream, 1);
        page2.SetCellOffsets(ReadCellPointers(stream, cellCount));
        // The leaf header is 8 bytes, or 108 on page 1 because of the database header, followed by
        // 2 bytes per cell pointer. Example: page 3 with 10 cells and content start 900 gives a
        // gap starting at 28 and 872 bytes long.
        int unallocatedSpaceStart = (pageNumber == 1L ? 108 : 8) + cellCount * 2;
        int unallocatedSpaceSize = contentStart - unallocatedSpaceStart;
        if (unallocatedSpaceSize > 0) {
            // The stream is already at the end of the cell pointers, so the gap is read from the
            // current position. ReadFreeBlocks then seeks absolutely.
            ReadUnallocatedSpace(stream, unallocatedSpaceSize, page2, header);
        }
        List<JournalSegment> freeBlock = ReadFreeBlocks(stream, freeBlockOffset, frameNumber, header);
        if (freeBlock != null && freeBlock.Count != 0) {
            page2.FreeBlock = freeBlock;
        }
        page = page2;
        return SQLiteErrorCode.Success;
    }

    private SQLiteErrorCode ReadInteriorPage(Stream stream, JournalRecord header, PageReadMode mode, long pageNumber, long frameNumber, out PageBase page) {
        PageTreeNode page2 = new PageTreeNode(pageNumber);
        // Unlike leaf pages, Partial mode returns before any header byte is read or validated.
        if (mode == PageReadMode.Partial) {
            page = page2;
            return SQLiteErrorCode.Success;
        }
        // Tracks the bytes left in the page after the type byte: page size − 1, or − 101 on page
        // 1. It is reduced by each field read so the final unallocated read stops at the page end.
        int remaining = page2.Number == 1L ? header.Sequence - 100 - 1 : header.Sequence - 1;
        int freeBlockOffset = SqliteFileParser.ReadUnsignedInt(stream, 2);
        remaining -= 2;
        if (freeBlockOffset >= header.Sequence) {
            page = null;
            return SQLiteErrorCode.Corrupted;
        }
        page = page2;
        int cellCount = SqliteFileParser.ReadUnsignedInt(stream, 2);
        if (ExceedsCellLimit(cellCount, header)) {
            return SQLiteErrorCode.Corrupted;
        }
        remaining -= 2;
        // Skips the 2-byte content start and the 1-byte field after it. The interior header
        // therefore totals 12 bytes, counting the type byte.
        stream.Seek(3L, SeekOrigin.Current);
        remaining -= 3;
        page2.SetRightMostPointer((long)SqliteFileParser.ReadUnsignedInt(stream, 4));
        remaining -= 4;
        // An invalid right-most pointer is replaced by −1. The rest of the page, cell pointers
        // included, is then kept as unallocated space, and no children are parsed.
        if (SqliteFileParser.ValidatePageNumber(header, page2.GetRightMostPointer()) != SQLiteErrorCode.Success) {
            page2.SetRightMostPointer(-1L);
            ReadUnallocatedSpace(stream, remaining, page2, header);
            return SQLiteErrorCode.Success;
        }
        page2.SetCellOffsets(ReadCellPointers(stream, cellCount));
        // Example: page size 4096, not page 1, 3 cells. Remaining is 4095 − 11 − 6 = 4078 bytes
        // read as unallocated.
        remaining -= cellCount * 2;
        ReadUnallocatedSpace(stream, remaining, page2, header);
        // Must run after the unallocated read, because it seeks to each cell absolutely and leaves
        // the stream positioned inside the page.
        ReadChildPointers(stream, header, frameNumber, page2);
        return SQLiteErrorCode.Success;
    }

    private SQLiteErrorCode ReadReferencePage(Stream stream, JournalRecord header, PageReadMode mode, long pageNumber, out PageBase page) {
        page = null;
        // Validates only the 2-byte freeblock offset. No other index-page header field is parsed.
        if (SqliteFileParser.ReadUnsignedInt(stream, 2) >= header.Sequence) {
            return SQLiteErrorCode.Corrupted;
        }
        ReferenceValue page2 = new ReferenceValue(pageNumber);
        if (mode == PageReadMode.Partial) {
            page = page2;
            return SQLiteErrorCode.Success;
        }
        // After the type byte and the 2-byte offset, page size − 3 bytes remain, so the whole rest
        // of the page becomes one unallocated extent.
        int beginningOfUnallocatedSpace = header.Sequence - 3;
        ReadUnallocatedSpace(stream, beginningOfUnallocatedSpace, page2, header);
        page = page2;
        return SQLiteErrorCode.Success;
    }

    private static SQLiteErrorCode ReadTrunkPage(Stream stream, JournalRecord header, int firstByte, long pageNumber, PageReadMode mode, out PageBase page) {
        page = null;
        // The byte already consumed by the caller is passed in together with a count of 3, because
        // that byte starts the 4-byte next-trunk pointer. 0 means the last trunk and is not
        // validated.
        long nextTrunk = SqliteFileParser.ReadPrefixedInt(stream, firstByte, 3);
        if (nextTrunk != 0L) {
            SQLiteErrorCode validation = SqliteFileParser.ValidatePageNumber(header, nextTrunk);
            if (validation != SQLiteErrorCode.Success) {
                return validation;
            }
        }
        Int64ArrayValue trunk = new Int64ArrayValue(pageNumber);
        trunk.SetNextTrunk(nextTrunk);
        int leafCount = SqliteFileParser.ReadUnsignedInt(stream, 4);
        // Caps the leaf count by page size. Example: a 4096-byte page allows at most 4096 / 4 − 4
        // = 1020 leaves.
        int maxLeafCount = header.Sequence / 4 - 4;
        if (leafCount > maxLeafCount) {
            return SQLiteErrorCode.Corrupted;
        }
        if (mode == PageReadMode.Partial) {
            page = trunk;
            return SQLiteErrorCode.Success;
        }
        trunk.SetLeaves(new long[leafCount]);
        int index = trunk.GetLeaves().Length;
        // Leaves are stored from the end of the array backward. An invalid leaf still consumes its
        // 4 bytes and a slot, which keeps its default 0.
        while (index > 0) {
            long leaf = SqliteFileParser.ReadUnsignedInt(stream, 4);
            if (SqliteFileParser.ValidatePageNumber(header, leaf) == SQLiteErrorCode.Success) {
                trunk.GetLeaves()[--index] = leaf;
            } else {
                index--;
            }
        }
        page = trunk;
        return SQLiteErrorCode.Success;
    }

    private SQLiteErrorCode ReadOverflowPage(Stream stream, JournalRecord header, int firstByte, long pageNumber, out PageBase page) {
        // As with trunks, the type byte is really the first byte of the 4-byte next-page pointer.
        // The remaining page size − 4 bytes are read as data.
        long nextPage = SqliteFileParser.ReadPrefixedInt(stream, firstByte, 3);
        Int64Value value = new Int64Value(pageNumber);
        value.SetNextPage(nextPage);
        int dataSize = header.Sequence - 4;
        ReadUnallocatedSpace(stream, dataSize, value, header);
        page = value;
        return SQLiteErrorCode.Success;
    }

    private SQLiteErrorCode ReadFrame(Stream stream, JournalRecord header, long frameNumber, JournalType journalType, out FrameRecordBase frame) {
        // Any journal type other than WAL or rollback journal yields Corrupted with no bytes read.
        switch (journalType) {
            case JournalType.Wal:
                return ReadWalFrame(stream, header, frameNumber, out frame);
            case JournalType.RollbackJournal:
                return ReadJournalRecord(stream, header, frameNumber, out frame);
            default:
                frame = null;
                return SQLiteErrorCode.Corrupted;
        }
    }

    private SQLiteErrorCode ReadWalFrame(Stream stream, JournalRecord header, long frameNumber, out FrameRecordBase frame) {
        // Expects the stream at the start of a frame header: the page number and a sequence value,
        // 4 bytes each, then four more 4-byte fields copied raw. That is 24 bytes before the page
        // content.
        int pageNumber = SqliteFileParser.ReadUnsignedInt(stream, 4);
        RecordHeader record = new RecordHeader();
        record.FrameNumber = frameNumber;
        record.PageNumber = (long)pageNumber;
        record.SequenceNumber = (long)SqliteFileParser.ReadUnsignedInt(stream, 4);
        record.FirstBlock = new byte[4];
        stream.Read(record.FirstBlock, 0, 4);
        record.SecondBlock = new byte[4];
        stream.Read(record.SecondBlock, 0, 4);
        record.ThirdBlock = new byte[4];
        stream.Read(record.ThirdBlock, 0, 4);
        record.LastBlock = new byte[4];
        stream.Read(record.LastBlock, 0, 4);
        // Records where the page content starts, right after the frame header, before the page
        // read moves the stream.
        record.PageAddress = stream.Position;
        // The embedded page is read Partial, so frames carry only a preview of the page header.
        SQLiteErrorCode result = ReadPageFromOffset(stream, header, (long)pageNumber, frameNumber, PageReadMode.Partial, out PageBase page);
        if (result != SQLiteErrorCode.Success) {
            frame = null;
            return result;
        }
        record.Page = page;
        frame = record;
        return result;
    }

    private SQLiteErrorCode ReadJournalRecord(Stream stream, JournalRecord header, long frameNumber, out FrameRecordBase frame) {
        // Each record begins with a 4-byte page number, followed directly by the page content.
        int pageNumber = SqliteFileParser.ReadUnsignedInt(stream, 4);
        PageHeader record = new PageHeader { PageNumber = (long)pageNumber, FrameNumber = frameNumber };
        record.PageAddress = stream.Position;
        record.Payload = new byte[4];
        SQLiteErrorCode result = ReadPageFromOffset(stream, header, (long)pageNumber, frameNumber, PageReadMode.Partial, out PageBase page);
        if (result != SQLiteErrorCode.Success) {
            frame = null;
            return result;
        }
        frame = record;
        record.Page = page;
        // Filled from wherever the Partial page read left the stream, and only when that read
        // succeeded.
        stream.Read(record.Payload, 0, 4);
        return result;
    }

    /// <summary>
    /// Reads the cell pointer array from stream.
    /// </summary>
    /// <param name="stream"> Stream to read from. </param>
    /// <param name="count"> Amount of the pointers. </param>
    /// <returns> Sorted array of offsets of the cells within the page. </returns>
    private static int[] ReadCellPointers(Stream stream, int count) {
        // Pointers are filled from the end of the array, then sorted, so the result is ascending
        // cell offsets regardless of file order. A count of 0 gives an empty array.
        int[] offsets = new int[count];
        while (count > 0) {
            offsets[--count] = SqliteFileParser.ReadUnsignedInt(stream, 2);
        }
        Array.Sort(offsets);
        return offsets;
    }

    private static void ReadChildPointers(Stream stream, JournalRecord header, long frameNumber, PageTreeNode page) {
        RecordCursor[] children = new RecordCursor[page.GetCellOffsets().Length];
        // Cell offsets are relative to the page start found by frame number, so pages inside
        // journals resolve to their frame position.
        long pageStart = SqliteFileParser.GetPageStartOffset(frameNumber, header);
        for (int i = 0; i < page.GetCellOffsets().Length; i++) {
            long address = page.GetCellOffsets()[i] + pageStart;
            if (stream.Seek(address, SeekOrigin.Begin) != address) {
                continue;
            }
            RecordCursor cursor = new RecordCursor();
            // An interior table cell starts with a 4-byte child page number followed by a varint.
            // Cells whose child page fails validation leave a null slot.
            cursor.PageIndex = SqliteFileParser.ReadUnsignedInt(stream, 4);
            cursor.ByteOffset = SqliteFileParser.ReadLengthVarint(stream);
            if (SqliteFileParser.ValidatePageNumber(header, (long)cursor.PageIndex) != SQLiteErrorCode.Success) {
                continue;
            }
            children[i] = cursor;
        }
        page.SetChildren(children);
    }

    private void ReadUnallocatedSpace(Stream stream, int length, PageBase page, JournalRecord header) {
        Extent extent = ReadUnallocatedExtent(stream, length, header);
        if (extent != null) {
            page.UnallocatedSpace = extent;
        }
    }

    /// <summary>
    /// Reads all unallocated space from the current position of the stream.
    /// </summary>
    /// <param name="stream"> Stream to read from. </param>
    /// <param name="length"> Size of the unallocated space. </param>
    /// <param name="header"> SQLite base header containing basic SQLite database properties like page size. </param>
    /// <returns> Unallocated space without leading zero bytes, or null if there is none. </returns>
    private Extent ReadUnallocatedExtent(Stream stream, int length, JournalRecord header) {
        // With PriorityLevel.High, unallocated space is never captured. The stream is then not
        // advanced either, which is harmless because later steps seek absolutely.
        if (type == PriorityLevel.High) {
            return null;
        }
        // A length larger than the page size is rejected before any allocation.
        if (length > header.Sequence) {
            return null;
        }
        long address = stream.Position;
        byte[] data = new byte[length];
        if (stream.Read(data, 0, length) != length) {
            return null;
        }
        int start = 0;
        // Leading zero bytes are trimmed, so the extent starts at the first nonzero byte.
        while (start < data.Length && data[start] == 0) {
            start++;
        }
        // Null when the data is all zero or only its last byte is nonzero. Example: for 6 bytes 00
        // 00 00 00 00 7F, start is 5 and 5 ≥ 5, so null. For 00 00 AB CD, the extent begins 2
        // bytes in with length 2.
        if (start >= data.Length - 1) {
            return null;
        }
        string preview = ToHexPreview(data, start);
        // Marks extents that come from a WAL or rollback journal header rather than from the main
        // database.
        bool isJournal = header.GetHeaderType() == HeaderType.RollbackJournalHeader || header.GetHeaderType() == HeaderType.WalHeader;
        return new Extent(address + start, length - start, null, preview, isJournal);
    }

    private static string ToHexPreview(byte[] data, int start = 0) {
        // Takes at most 10 bytes from start. Example: 25 bytes from start 3 gives 10 bytes, and 8
        // bytes from start 3 gives 5 bytes.
        byte[] preview = data.Length - start <= 10 ? new byte[data.Length - start] : new byte[10];
        Array.Copy(data, start, preview, 0, preview.Length);
        return ToHexString(preview);
    }

    /// <summary>
    /// Creates a hex string representation of a byte array.
    /// </summary>
    /// <param name="bytes"> Input data. </param>
    /// <returns> Hex string of the data. </returns>
    private static string ToHexString(byte[] bytes) {
        StringBuilder stringBuilder = new StringBuilder(bytes.Length * 2);
        foreach (byte b in bytes) {
            stringBuilder.AppendFormat(ProfileHelper.TransformText("", 1), b);
        }
        // The returned string always ends with one trailing space after the formatted bytes.
        stringBuilder.Append(" ");
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Reads free list of the page.
    /// </summary>
    /// <param name="stream"> Stream to read from. </param>
    /// <param name="freeBlockOffset"> Offset of the first free block within the page. </param>
    /// <param name="frameNumber"> Number of the frame the page is located at. </param>
    /// <param name="header"> SQLite base header containing basic SQLite database properties like page size. </param>
    /// <returns> List of free blocks from the page. </returns>
    private List<JournalSegment> ReadFreeBlocks(Stream stream, int freeBlockOffset, long frameNumber, JournalRecord header) {
        if (type == PriorityLevel.High) {
            return null;
        }
        bool isJournal = header.GetHeaderType() == HeaderType.RollbackJournalHeader || header.GetHeaderType() == HeaderType.WalHeader;
        List<JournalSegment> cellList = new List<JournalSegment>();
        HashSet<long> visited = new HashSet<long>();
        long limit = header.Timestamp;
        // Follows the in-page freeblock chain until a next offset of 0. The number of blocks is
        // capped by header.Timestamp, and the visited set stops a chain that loops back on itself.
        while (freeBlockOffset != 0 && cellList.Count <= limit) {
            long address = SqliteFileParser.GetPageStartOffset(frameNumber, header) + freeBlockOffset;
            if (!visited.Add(address)) {
                return cellList;
            }
            long end = SqliteFileParser.GetNextPageOffset(frameNumber, header);
            // The frame number is recomputed from the block's absolute address. The next iteration
            // uses it to find the page start for the following offset.
            frameNumber = SqliteFileParser.GetPageCount(address, header);
            long pos = stream.Seek(address, SeekOrigin.Begin);
            if (address != pos || stream.Length < end) {
                return cellList;
            }
            int next = SqliteFileParser.ReadUnsignedInt(stream, 2);
            int size = SqliteFileParser.ReadUnsignedInt(stream, 2);
            // Seeks back to the block start, so the captured bytes include the 2-byte next offset
            // and 2-byte size header.
            stream.Seek(address, SeekOrigin.Begin);
            freeBlockOffset = next;
            byte[] data = new byte[size];
            // A short read discards all blocks gathered so far and returns null. A bad seek
            // instead returns the blocks already found.
            if (stream.Read(data, 0, size) != size) {
                return null;
            }
            string preview = ToHexPreview(data, 0);
            cellList.Add(new JournalSegment(address, size, next, null, preview, isJournal));
        }
        return cellList;
    }

    private bool ExceedsCellLimit(int cellCount, JournalRecord header) {
        // Each cell needs at least a 2-byte pointer, hence page size / 4 as the cap. Example: a
        // 4096-byte page allows at most 1024 cells.
        int maxCells = header.Sequence / 2 / 2;
        return cellCount > maxCells;
    }
}
