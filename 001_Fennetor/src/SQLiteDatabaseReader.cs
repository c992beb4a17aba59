/*
 * Reads a SQLite database file and an optional WAL or rollback journal. It finds the tables
 * described by the schema page and records where each table's rows sit: in live pages, in journal
 * frames, or in freelist pages. It also collects unallocated regions and free blocks, and
 * enumerates stored rows in several orders. Callers use Create, then ReadJournalPages to get
 * frames, then LoadTables(frames), then LoadTableRows or ReadTableStructure and LoadRecords; the
 * GetRowIds family reads cells lazily afterwards. The buffered streams, the tables dictionary and
 * the tablesRead/rowsRead flags are shared across these calls. Frames' HasRelatedTable flags set
 * while reading table rows decide which frames the freelist scan later visits.
 */
using Fennetor.Core.Helpers;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.NativeSQLiteParsing.SQLiteParsing;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.Header;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Fennetor.A;
using System.Text;

/// <summary>
/// Each read seeks the shared buffered streams before reading, so one instance should not be used
/// from several threads at once.
/// </summary>
internal sealed class SQLiteDatabaseReader : IDisposable
{
	private readonly Stream mainStream;

	private readonly Stream journalStream;

	private readonly JournalType journalType;

	private readonly PriorityLevel priority;

	private readonly ITaskLogger options;

	private readonly string fileName = string.Empty;

	private readonly IProgressSink progress;

	private readonly PageReader pageReader;

	private readonly SqliteHeader header;

	private readonly JournalRecord journalHeader;

	/// <summary>
	/// Keyed by table name and built by LoadTables through MergeTables; it stays null until
	/// LoadTables succeeds, so members that read it need LoadTables first.
	/// </summary>
	private Dictionary<string, EntryFileCache> tables;

	/// <summary>
	/// Set by LoadTables even when reading page 1 fails, so later calls return at once without
	/// retrying.
	/// </summary>
	private bool tablesRead;

	private bool rowsRead;

	private readonly PayloadReader payloadReader;

	/// <summary>
	/// Filled by LoadRecords together with freeBlocks; both stay null before that call.
	/// </summary>
	private List<Extent> unallocatedSpaces;

	private List<JournalSegment> freeBlocks;

	public SqliteHeader Header
	{
		get { return header; }
	}

	public PageReader PageReader
	{
		get { return pageReader; }
	}

	public PayloadReader RecordReader
	{
		get { return payloadReader; }
	}

	/// <summary>
	/// Recomputed from the header on every access, and ParseTables and ConvertValue rely on it for
	/// text decoding.
	/// </summary>
	public Encoding Encoding
	{
		get { return EncodingHelper.ForTextEncoding(header.GetOwner()); }
	}

	public IEnumerable<TableBase> Tables
	{
		get { return tables.Values; }
	}

	public JournalRecord JournalHeader
	{
		get { return journalHeader; }
	}

	/// <summary>
	/// Wraps the live list instead of copying it, and the constructor throws on a null list, so
	/// this needs LoadRecords to have run.
	/// </summary>
	public ReadOnlyCollection<Extent> UnallocatedSpaces
	{
		get { return new ReadOnlyCollection<Extent>(unallocatedSpaces); }
	}

	public ReadOnlyCollection<JournalSegment> FreeBlocks
	{
		get { return new ReadOnlyCollection<JournalSegment>(freeBlocks); }
	}

	public bool IsRowsRead
	{
		get { return rowsRead; }
	}

	/// <summary>
	/// Returns null for an unknown name instead of throwing, but needs the dictionary that
	/// LoadTables builds.
	/// </summary>
	public EntryFileCache this[string name]
	{
		get
		{
			EntryFileCache table;
			if (!tables.TryGetValue(name, out table))
			{
				return null;
			}
			return table;
		}
	}

	/// <summary>
	/// Private; Create runs the validation this constructor relies on, including that Sequence lies
	/// in 1..65536 so the divisions below are safe.
	/// </summary>
	private SQLiteDatabaseReader(Stream databaseStream, Stream journalData, SqliteHeader databaseHeader, PriorityLevel priorityLevel, JournalType type, ITaskLogger scanOptions, IProgressSink progressSink, string name)
	{
		header = databaseHeader;
		journalType = type;
		priority = priorityLevel;
		options = scanOptions;
		progress = progressSink;
		fileName = name;
		((JournalRecord)databaseHeader).Timestamp = (int)(databaseStream.Length / ((JournalRecord)databaseHeader).Sequence);
		// The line above stores the stream length divided by Sequence in Timestamp, e.g. 40960 /
		// 4096 = 10. The buffer size is the smaller of Sequence and 4096, so both streams buffer
		// at most one page.
		int bufferSize = GetBufferSize(Header);
		mainStream = new BufferedStream(databaseStream, bufferSize);
		// The journal stream is wrapped only when one was given; otherwise journalStream stays
		// null, which ReadJournalTables and ReadJournalRelatedPages check.
		journalStream = NullSafeExtensions.IfNotNull<BufferedStream, Stream>(journalData, stream => new BufferedStream(stream, bufferSize));
		pageReader = new PageReader(priorityLevel, scanOptions, progressSink, name);
		int usableSize = GetUsableSize(((JournalRecord)databaseHeader).Sequence, databaseHeader.GetPageSize());
		// usableSize, maxLocal and minLocal are the thresholds PayloadReader uses to split cell
		// payloads between the page and overflow pages.
		int maxLocal = GetMaxLocal(usableSize);
		int minLocal = GetMinLocal(databaseHeader.GetReadVersion(), usableSize);
		payloadReader = new PayloadReader(((JournalRecord)databaseHeader).Sequence, usableSize, maxLocal, minLocal, scanOptions, progressSink, name);
		if (type != JournalType.None)
		{
			journalHeader = SqliteFileParser.OpenJournalHeader(journalData, type);
			// A missing header or one whose Sequence is outside 1..65536 is replaced by a blank
			// header that borrows the database's Sequence and takes 512 as Kind.
			if (journalHeader == null || !IsValidPageSize(journalHeader.Sequence))
			{
				journalHeader = CreateJournalHeader(type);
				journalHeader.Sequence = ((JournalRecord)databaseHeader).Sequence;
				journalHeader.Kind = 512;
			}
			int frameHeaderSize = GetFrameHeaderSize(type);
			// Derives the frame count: bytes after the Kind offset divided by one frame (page plus
			// frame header). For a WAL of 12872 bytes with Kind 512 and 4096-byte pages, (12872 -
			// 512) / (4096 + 24) = 3.
			journalHeader.Timestamp = (journalData.Length - journalHeader.Kind) / (journalHeader.Sequence + frameHeaderSize);
		}
	}

	/// <summary>
	/// Returns null rather than throwing when the stream or options are null, the header bytes
	/// cannot be read or parsed, or Sequence is outside 1..65536. The header is tagged with the
	/// journal type name and hash strings of both keys before the reader is built.
	/// </summary>
	internal static SQLiteDatabaseReader Create(Stream databaseStream, Stream journalData, PriorityLevel priorityLevel, JournalType type, ITaskLogger scanOptions, IProgressSink progressSink, string name, byte[] databaseKey, byte[] journalKey)
	{
		if (databaseStream == null)
		{
			return null;
		}
		if (scanOptions == null)
		{
			return null;
		}
		byte[] headerBytes = SqliteFileParser.ReadHeaderBytes(databaseStream);
		if (headerBytes == null)
		{
			return null;
		}
		SqliteHeader databaseHeader = SqliteFileParser.ParseDatabase(headerBytes, 0L);
		if (databaseHeader == null)
		{
			return null;
		}
		if (!IsValidPageSize(((JournalRecord)databaseHeader).Sequence))
		{
			return null;
		}
		databaseHeader.SetTitle(type.ToString());
		databaseHeader.SetFileName(HashHelper.GetHashString(databaseKey));
		databaseHeader.SetDescription(HashHelper.GetHashString(journalKey));
		return new SQLiteDatabaseReader(databaseStream, journalData, databaseHeader, priorityLevel, type, scanOptions, progressSink, name);
	}

	public void Dispose()
	{
		CloseStreams();
	}

	/// <summary>
	/// Closing the BufferedStream also closes the database stream it wraps.
	/// </summary>
	internal void CloseStreams()
	{
		if (mainStream != null)
		{
			mainStream.Close();
		}
	}

	/// <summary>
	/// Returns null when no journal header exists, that is when the type was None; the frames
	/// returned are what the other Load methods take as input.
	/// </summary>
	public IReadOnlyList<FrameRecordBase> ReadJournalPages()
	{
		if (journalHeader != null)
		{
			return pageReader.ReadJournalFrames(journalStream, journalType, journalHeader);
		}
		return null;
	}

	/// <summary>
	/// Reads page 1, the schema root, and parses each schema cell into a table. A leaf root is read
	/// directly; an interior root has its tree pages collected and only the leaf pages parsed.
	/// Schema rows found in journal frames are added after that, and duplicates are merged by name.
	/// </summary>
	public bool LoadTables(IReadOnlyList<FrameRecordBase> frames)
	{
		if (tablesRead)
		{
			return true;
		}
		PageBase rootPage;
		// Partial mode reads just enough of page 1 to learn its type; each leaf is re-read in Full
		// mode below before its cells are parsed.
		SQLiteErrorCode error = pageReader.ReadOverflowChain(mainStream, header, 1L, PageReader.PageReadMode.Partial, out rootPage);
		if (error != SQLiteErrorCode.Success)
		{
			LogError(error);
			tablesRead = true;
			return false;
		}
		List<EntryFileCache> foundTables = new List<EntryFileCache>();
		ProgressHelper.Report(progress, "", 0);
		ValueKind pageType = rootPage.PageType;
		if (pageType == default(ValueKind))
		{
			CellPage leafPage = (CellPage)rootPage;
			if (!leafPage.IsFullRead)
			{
				PageBase fullPage;
				pageReader.ReadOverflowChain(mainStream, header, leafPage.Number, PageReader.PageReadMode.Full, out fullPage);
				leafPage = (CellPage)fullPage;
			}
			IEnumerable<CellRecord> cells = payloadReader.ReadCells(mainStream, header, leafPage, frames);
			foundTables.AddRange(ParseTables(cells));
			ProgressHelper.Report(progress, "", 100);
		}
		else if (pageType == ValueKind.Text)
		{
			// Progress for the interior case grows by page index: with 4 pages it reports 0, 25,
			// 50 and 75, then 100 after the loop.
			List<PageBase> pages;
			if (pageReader.CollectTreePages(mainStream, header, (PageTreeNode)rootPage, out pages) == SQLiteErrorCode.Success)
			{
				int count = pages.Count;
				for (int index = 0; index < count; index++)
				{
					PageBase page = pages[index];
					if (page.PageType != default(ValueKind))
					{
						continue;
					}
					PageBase fullPage;
					if (page.IsFullRead)
					{
						fullPage = page;
					}
					else
					{
						pageReader.ReadOverflowChain(mainStream, header, page.Number, PageReader.PageReadMode.Full, out fullPage);
					}
					IEnumerable<CellRecord> cells = payloadReader.ReadCells(mainStream, header, (CellPage)fullPage, frames);
					foundTables.AddRange(ParseTables(cells));
					double ratio = (double)index / (double)count;
					ProgressHelper.Report(progress, "", (int)Math.Floor(100d * ratio));
				}
				ProgressHelper.Report(progress, "", 100);
			}
		}
		ReadJournalTables(frames, foundTables);
		tables = MergeTables(foundTables);
		tablesRead = true;
		return true;
	}

	/// <summary>
	/// For a repeated name, the version with at least as many columns wins (the later one on a tie)
	/// and both versions' related pages are pooled. If the new version wins it keeps the root page
	/// of the one kept first: an existing 3-column entry replaced by a 5-column one passes on its
	/// root page and pages, while a 3-column newcomer against a 5-column entry only adds its pages.
	/// </summary>
	private static Dictionary<string, EntryFileCache> MergeTables(IEnumerable<EntryFileCache> foundTables)
	{
		Dictionary<string, EntryFileCache> result = new Dictionary<string, EntryFileCache>();
		foreach (EntryFileCache table in foundTables)
		{
			if (table == null)
			{
				continue;
			}
			string name = table.TableName;
			EntryFileCache existing;
			if (!result.TryGetValue(name, out existing))
			{
				result[name] = table;
			}
			else if (existing.Columns.Count <= table.Columns.Count)
			{
				table.RootPageNumber = existing.RootPageNumber;
				CollectionHelper.ForEach<long>(existing.RelatedPages, page => table.RelatedPages.Add(page));
				result[name] = table;
			}
			else
			{
				CollectionHelper.ForEach<long>(table.RelatedPages, page => existing.RelatedPages.Add(page));
			}
		}
		return result;
	}

	/// <summary>
	/// Does nothing without a journal stream, header or frames, or when the seek to the Kind offset
	/// does not land exactly; it parses only frames whose page type is the leaf type (the default
	/// ValueKind), both as listed and after a full re-read.
	/// </summary>
	private void ReadJournalTables(IReadOnlyList<FrameRecordBase> frames, List<EntryFileCache> foundTables)
	{
		if (journalStream == null || journalHeader == null || frames == null)
		{
			return;
		}
		if (journalHeader.Kind != journalStream.Seek(journalHeader.Kind, System.IO.SeekOrigin.Begin))
		{
			return;
		}
		foreach (FrameRecordBase frame in frames)
		{
			if (frame.Page.PageType != default(ValueKind))
			{
				continue;
			}
			PageBase page;
			if (pageReader.ReadFramePage(journalStream, journalHeader, frame, PageReader.PageReadMode.Full, out page) != SQLiteErrorCode.Success)
			{
				continue;
			}
			if (page.PageType != default(ValueKind))
			{
				continue;
			}
			IEnumerable<CellRecord> cells = payloadReader.ReadCellsFrom(journalStream, journalHeader, (CellPage)page, frame.PageAddress, frames);
			foundTables.AddRange(ParseTables(cells));
		}
	}

	/// <summary>
	/// Returns at once at High priority. Table structure is read only when frames are given, but
	/// deleted records are still scanned, and every table's queued entries are flushed at the end.
	/// </summary>
	public void LoadTableRows(IReadOnlyList<FrameRecordBase> frames)
	{
		if (priority == PriorityLevel.High)
		{
			return;
		}
		if (frames != null)
		{
			foreach (EntryFileCache table in tables.Values)
			{
				ReadTableStructure(table, frames);
			}
		}
		ProgressHelper.Report(progress, "", 0);
		ReadDeletedRecords(frames);
		ProgressHelper.Report(progress, "", 100);
		foreach (EntryFileCache table in tables.Values)
		{
			table.FlushEntries(0);
		}
	}

	/// <summary>
	/// Runs once per table: the TableStructureIsRead flag makes later calls return without
	/// re-reading or queuing duplicate entries.
	/// </summary>
	public void ReadTableStructure(EntryFileCache table, IReadOnlyList<FrameRecordBase> frames)
	{
		if (table.TableStructureIsRead)
		{
			return;
		}
		ProgressHelper.Report(progress, "", 0);
		ReadTableRows(table, frames);
		ProgressHelper.Report(progress, "", 100);
		table.TableStructureIsRead = true;
		table.FlushEntries(0);
	}

	/// <summary>
	/// Skipped, with true returned, at the default priority and once rows are read. An error from
	/// ReadAllPages is only logged; false comes back only when no page list was produced at all.
	/// </summary>
	public bool LoadRecords(IReadOnlyList<FrameRecordBase> frames)
	{
		if (priority == default(PriorityLevel))
		{
			return true;
		}
		if (rowsRead)
		{
			return true;
		}
		// The lists are replaced on each call that gets this far, so the properties reflect the
		// latest scan.
		unallocatedSpaces = new List<Extent>();
		freeBlocks = new List<JournalSegment>();
		ProgressHelper.Report(progress, "", 0);
		IEnumerable<PageBase> pages;
		SQLiteErrorCode error = PageReader.ReadAllPages(mainStream, header, out pages);
		if (error != SQLiteErrorCode.Success)
		{
			LogError(error);
		}
		if (pages == null)
		{
			return false;
		}
		foreach (PageBase page in pages)
		{
			CollectFreeSpace(page, unallocatedSpaces, freeBlocks);
		}
		if (frames != null)
		{
			// Frame pages are included only when present; frames whose Page is null are filtered
			// out.
			foreach (PageBase page in frames.Select(frame => frame.Page).Where(page => page != null))
			{
				CollectFreeSpace(page, unallocatedSpaces, freeBlocks);
			}
		}
		ProgressHelper.Report(progress, "", 100);
		rowsRead = true;
		return true;
	}

	/// <summary>
	/// A region is kept only if its bytes are not all zero, so zero-filled space never enters
	/// either list.
	/// </summary>
	private void CollectFreeSpace(PageBase page, List<Extent> unallocated, List<JournalSegment> segments)
	{
		Extent unallocatedSpace = page.UnallocatedSpace;
		IList<JournalSegment> pageFreeBlocks = page.FreeBlock;
		if (!IsExtentEmpty(unallocatedSpace))
		{
			unallocated.Add(unallocatedSpace);
		}
		if (pageFreeBlocks == null)
		{
			return;
		}
		segments.AddRange(pageFreeBlocks.Where(HasSegmentData).ToList());
	}

	/// <summary>
	/// Treats a null extent, a seek that does not land on Offset or a short read as empty, so
	/// unreadable regions are dropped rather than reported.
	/// </summary>
	private bool IsExtentEmpty(Extent extent)
	{
		if (extent == null)
		{
			return true;
		}
		if (mainStream.Seek(extent.Offset, System.IO.SeekOrigin.Begin) != extent.Offset)
		{
			return true;
		}
		byte[] data = new byte[extent.Length];
		if (mainStream.Read(data, 0, extent.Length) != extent.Length)
		{
			return true;
		}
		return !data.Any(value => value != 0);
	}

	/// <summary>
	/// Same test as IsExtentEmpty but for a free block; HasSegmentData inverts it to filter blocks.
	/// </summary>
	private bool IsSegmentEmpty(JournalSegment segment)
	{
		if (segment == null)
		{
			return true;
		}
		if (mainStream.Seek(segment.Offset, System.IO.SeekOrigin.Begin) != segment.Offset)
		{
			return true;
		}
		byte[] data = new byte[segment.Length];
		if (mainStream.Read(data, 0, segment.Length) != segment.Length)
		{
			return true;
		}
		return data.All(value => value == 0);
	}

	/// <summary>
	/// Needs tables to compare candidate cells against, so it returns when LoadTables has not run.
	/// Main-file pages are scanned only when GetReservedBytes is nonzero, and journal frames only
	/// when frames are given.
	/// </summary>
	private void ReadDeletedRecords(IReadOnlyList<FrameRecordBase> frames)
	{
		if (!tablesRead)
		{
			return;
		}
		if (header.GetReservedBytes() != 0)
		{
			List<long> pageNumbers = pageReader.ReadPageNumbers(mainStream, header);
			List<PageReference> pages = pageNumbers.Select(number => new PageReference(number)).ToList();
			ReadFreelistPages(pages, mainStream, header, false);
		}
		if (frames == null)
		{
			return;
		}
		ReadFreelistPages(frames, journalStream, journalHeader, true);
	}

	/// <summary>
	/// Visits only frames not yet claimed by a table. The first cell of each leaf page picks the
	/// matching tables, and every cell of that page is queued to all of them. total counts all
	/// frames, including those filtered out, so progress can finish below 100 here.
	/// </summary>
	private void ReadFreelistPages(IReadOnlyList<FrameRecordBase> frames, Stream stream, JournalRecord pageHeader, bool fromJournal)
	{
		long processed = 0L;
		long total = frames.Count;
		foreach (FrameRecordBase frame in frames.Where(frame => !frame.HasRelatedTable))
		{
			long frameNumber = frame.FrameNumber;
			double ratio = (double)processed++ / (double)total;
			ProgressHelper.Report(progress, "", (int)Math.Floor(100d * ratio));
			// Frames with a non-positive frame number are skipped but still advance the progress
			// count above.
			if (!SqliteFileParser.IsPositive(frameNumber))
			{
				continue;
			}
			PageBase page;
			SQLiteErrorCode error;
			if (fromJournal)
			{
				error = pageReader.ReadOverflowChain(stream, pageHeader, frameNumber, PageReader.PageReadMode.Full, out page);
			}
			else
			{
				error = pageReader.ReadFramePage(stream, pageHeader, frame, PageReader.PageReadMode.Full, out page);
			}
			if (error != SQLiteErrorCode.Success)
			{
				continue;
			}
			if (page.PageType != default(ValueKind))
			{
				continue;
			}
			CellPage cellPage = (CellPage)page;
			// Marking the page as a freelist page happens before any cell is read, so it holds
			// even when no table matches.
			cellPage.IsFreelistPage = true;
			IReadOnlyCollection<EntryFileCache> matchingTables = null;
			for (int index = 0; index < cellPage.GetCellOffsets().Length; index++)
			{
				int cellOffset = cellPage.GetCellOffsets()[index];
				// Only the first cell is decoded; later cells reuse its match, which assumes a
				// page holds rows of one table.
				if (index == 0)
				{
					long position = SqliteFileParser.GetPageStartOffset(cellPage.Number, pageHeader) + cellOffset;
					if (stream.Seek(position, System.IO.SeekOrigin.Begin) != position)
					{
						continue;
					}
					CellRecord cell;
					if (payloadReader.ReadCell(stream, pageHeader, frames, out cell) == SQLiteErrorCode.Success)
					{
						matchingTables = FindMatchingTables(cell, tables.Values);
					}
				}
				// A failed seek or read on the first cell leaves matchingTables null, which ends
				// this page at the next index; an empty match list instead lets the loop run with
				// nothing to queue.
				if (matchingTables == null)
				{
					break;
				}
				foreach (EntryFileCache table in matchingTables)
				{
					// The flag pair (true, false) is counted in FreelistRowCount and (false, true)
					// in JournalRowCount; GetOrigin later maps these flags to Freelist versus
					// Journal or Wal.
					if (pageHeader.GetHeaderType() == default(HeaderType))
					{
						table.QueueEntry(table.PayloadInfoCount, new PageRecord(cellOffset, cellPage.Number, true, false));
						((TableBase)table).FreelistRowCount++;
					}
					else
					{
						table.QueueEntry(table.PayloadInfoCount, new PageRecord(cellOffset, cellPage.Number, false, true));
						((TableBase)table).JournalRowCount++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads the table's root page from the main file, then follows its related pages into the
	/// journal even when the main-file read failed, so journal rows are still found for damaged
	/// tables.
	/// </summary>
	private void ReadTableRows(EntryFileCache table, IReadOnlyList<FrameRecordBase> frames)
	{
		PageBase rootPage;
		SQLiteErrorCode error = pageReader.ReadOverflowChain(mainStream, header, (long)table.RootPageNumber, PageReader.PageReadMode.Full, out rootPage);
		if (error == SQLiteErrorCode.Success)
		{
			error = ReadTablePage(table, rootPage);
		}
		if (error != SQLiteErrorCode.Success)
		{
			((IBasicLogger)options).Trace("", new object[] { table.TableName, error });
		}
		ReadJournalRelatedPages(table, table.RelatedPages, frames);
	}

	/// <summary>
	/// For a leaf page each cell starts with the payload-length varint, which is skipped, followed
	/// by the row id varint, which is read. Each cell is queued as a main-file record. In WAL mode
	/// the page is also linked to the row ids it holds.
	/// </summary>
	private SQLiteErrorCode ReadTablePage(EntryFileCache table, PageBase page)
	{
		ValueKind pageType = page.PageType;
		if (pageType == default(ValueKind))
		{
			CellPage cellPage = (CellPage)page;
			HashSet<long> rowIds = new HashSet<long>();
			int[] cellOffsets = cellPage.GetCellOffsets();
			for (int index = 0; index < cellOffsets.Length; index++)
			{
				int cellOffset = cellOffsets[index];
				long position = SqliteFileParser.GetPageStartOffset(cellPage.Number, header) + cellOffset;
				mainStream.Seek(position, System.IO.SeekOrigin.Begin);
				SqliteFileParser.ReadLengthVarint(mainStream);
				long rowId = SqliteFileParser.ReadLengthVarint(mainStream);
				table.MarkPageVisited(rowId);
				table.QueueEntry(table.PayloadInfoCount, new PageRecord(cellOffset, cellPage.Number, false, false));
				rowIds.Add(rowId);
			}
			if (journalType == JournalType.Wal)
			{
				table.LinkRelatedPages(cellPage.Number, rowIds);
			}
			return SQLiteErrorCode.Success;
		}
		if (pageType == ValueKind.Text)
		{
			return ReadTableTree((PageTreeNode)page, table);
		}
		((IBasicLogger)options).Trace("", new object[] { table.TableName, page.Number });
		// Pages of any other type are traced and reported as success, so one odd page does not
		// fail the table.
		return SQLiteErrorCode.Success;
	}

	/// <summary>
	/// For each frame whose page number is in the set, ensures the frame's page is fully read and
	/// harvests it. Child pages newly found under an interior frame are searched only in the frames
	/// before it, so each recursion level sees strictly fewer frames and the recursion ends. For
	/// example, an interior frame at index 5 naming pages 7 and 9 leads to a search of frames 0 to
	/// 4 for those pages.
	/// </summary>
	private void ReadJournalRelatedPages(EntryFileCache table, IReadOnlyCollection<long> pageNumbers, IReadOnlyList<FrameRecordBase> frames)
	{
		if (journalStream == null || journalHeader == null || frames == null)
		{
			return;
		}
		List<long> newPages = new List<long>();
		for (int index = 0; index < frames.Count; index++)
		{
			FrameRecordBase frame = frames[index];
			if (!pageNumbers.Contains(frame.PageNumber))
			{
				continue;
			}
			if (!frame.Page.IsFullRead)
			{
				PageBase page;
				if (pageReader.ReadFramePage(journalStream, journalHeader, frame, PageReader.PageReadMode.Full, out page) != SQLiteErrorCode.Success)
				{
					continue;
				}
				// Caching the full page on the frame means later passes, such as
				// ReadFreelistPages, do not re-read it.
				frame.Page = page;
			}
			ReadJournalFrame(frame, table, newPages, frames);
			if (newPages.Count == 0)
			{
				continue;
			}
			ReadJournalRelatedPages(table, newPages, frames.Take(index).ToList());
			newPages.Clear();
		}
	}

	/// <summary>
	/// A leaf frame is claimed only when its first cell has as many values as the table has
	/// columns; claimed frames are marked HasRelatedTable so the freelist scan skips them. An
	/// interior frame is always claimed, and its child page numbers not yet in RelatedPages are
	/// passed back through newPages.
	/// </summary>
	private void ReadJournalFrame(FrameRecordBase frame, EntryFileCache table, ICollection<long> newPages, IReadOnlyList<FrameRecordBase> frames)
	{
		// Entries are queued at consecutive indexes starting from the table's current count.
		long entryIndex = table.PayloadInfoCount;
		ValueKind pageType = frame.Page.PageType;
		if (pageType == default(ValueKind))
		{
			CellPage cellPage = (CellPage)frame.Page;
			HashSet<long> rowIds = new HashSet<long>();
			if (table.ColumnCount == GetFrameColumnCount(cellPage, frame.FrameNumber, frames))
			{
				frame.HasRelatedTable = true;
				int[] cellOffsets = cellPage.GetCellOffsets();
				for (int index = 0; index < cellOffsets.Length; index++)
				{
					int cellOffset = cellOffsets[index];
					long position = SqliteFileParser.GetPageStartOffset(frame.FrameNumber, journalHeader) + cellOffset;
					journalStream.Seek(position, System.IO.SeekOrigin.Begin);
					SqliteFileParser.ReadLengthVarint(journalStream);
					long rowId = SqliteFileParser.ReadLengthVarint(journalStream);
					table.MarkPageVisited(rowId);
					table.QueueEntry(entryIndex++, new PageRecord(cellOffset, frame.FrameNumber, false, true));
					((TableBase)table).JournalRowCount++;
					rowIds.Add(rowId);
				}
			}
			if (journalType == JournalType.Wal)
			{
				table.LinkRelatedPages(cellPage.Number, rowIds);
			}
			return;
		}
		if (pageType != ValueKind.Text)
		{
			return;
		}
		frame.HasRelatedTable = true;
		if (frame.PageAddress != journalStream.Seek(frame.PageAddress, System.IO.SeekOrigin.Begin))
		{
			return;
		}
		foreach (long pageNumber in pageReader.CollectPageNumbers((PageTreeNode)frame.Page))
		{
			// Add reports whether the number was new, which stops pages already seen from being
			// searched again and guards against cycles between frames.
			if (table.RelatedPages.Add(pageNumber))
			{
				newPages.Add(pageNumber);
			}
		}
	}

	/// <summary>
	/// Returns 0 when the page has no cells, there is no journal header or the seek misses, so such
	/// frames never match a table with columns.
	/// </summary>
	private int GetFrameColumnCount(CellPage page, long frameNumber, IReadOnlyList<FrameRecordBase> frames)
	{
		if (!page.GetCellOffsets().Any())
		{
			return 0;
		}
		if (journalHeader == null)
		{
			return 0;
		}
		long position = SqliteFileParser.GetPageStartOffset(frameNumber, journalHeader) + page.GetCellOffsets()[0];
		if (position != journalStream.Seek(position, System.IO.SeekOrigin.Begin))
		{
			return 0;
		}
		CellRecord cell;
		payloadReader.TryReadCell(journalStream, journalHeader, frames, out cell);
		List<ColumnValue> values = cell.Value;
		if (values == null)
		{
			return 0;
		}
		return values.Count;
	}

	/// <summary>
	/// Every collected page number goes into RelatedPages, interior ones included, so
	/// ReadJournalRelatedPages can later find journal copies of any page in the tree. Only leaf
	/// pages have their cells queued, and progress is reported as 75 once the pages are collected.
	/// </summary>
	private SQLiteErrorCode ReadTableTree(PageTreeNode node, EntryFileCache table)
	{
		long entryIndex = table.PayloadInfoCount;
		List<PageBase> pages;
		SQLiteErrorCode error = pageReader.CollectTreePages(mainStream, header, node, out pages);
		if (error != SQLiteErrorCode.Success)
		{
			return error;
		}
		ProgressHelper.Report(progress, "", 75);
		foreach (PageBase page in pages)
		{
			table.RelatedPages.Add(page.Number);
			if (page.PageType != default(ValueKind))
			{
				continue;
			}
			PageBase fullPage;
			if (page.IsFullRead)
			{
				fullPage = page;
			}
			else
			{
				pageReader.ReadOverflowChain(mainStream, header, page.Number, PageReader.PageReadMode.Full, out fullPage);
			}
			HashSet<long> rowIds = new HashSet<long>();
			int[] cellOffsets = ((CellPage)fullPage).GetCellOffsets();
			for (int index = 0; index < cellOffsets.Length; index++)
			{
				int cellOffset = cellOffsets[index];
				long position = SqliteFileParser.GetPageStartOffset(fullPage.Number, header) + cellOffset;
				mainStream.Seek(position, System.IO.SeekOrigin.Begin);
				SqliteFileParser.ReadLengthVarint(mainStream);
				long rowId = SqliteFileParser.ReadLengthVarint(mainStream);
				table.MarkPageVisited(rowId);
				table.QueueEntry(entryIndex++, new PageRecord(cellOffset, page.Number, false, false));
				rowIds.Add(rowId);
			}
			if (journalType == JournalType.Wal)
			{
				table.LinkRelatedPages(page.Number, rowIds);
			}
		}
		return SQLiteErrorCode.Success;
	}

	/// <summary>
	/// Sequence is accepted only in the range 1 to 65536 inclusive, which also keeps it nonzero for
	/// the divisions in the constructor.
	/// </summary>
	private static bool IsValidPageSize(long pageSize)
	{
		return pageSize >= 1 && pageSize <= 65536;
	}

	/// <summary>
	/// Examples: 1024 gives 1024, and 8192 is capped at 4096.
	/// </summary>
	private static int GetBufferSize(SqliteHeader databaseHeader)
	{
		if (((JournalRecord)databaseHeader).Sequence <= 4096)
		{
			return ((JournalRecord)databaseHeader).Sequence;
		}
		return 4096;
	}

	/// <summary>
	/// Each schema cell must have five values, with the root page at index 3 and the SQL text at
	/// index 4. The first cell with another count stops the whole parse, while null cells and SQL
	/// the parser rejects are skipped. The root page is a big-endian integer of any byte length,
	/// e.g. bytes 0x01 0x02 give 258.
	/// </summary>
	private IEnumerable<EntryFileCache> ParseTables(IEnumerable<CellRecord> cells)
	{
		DocumentParser parser = new DocumentParser(options, Encoding, fileName);
		List<EntryFileCache> result = new List<EntryFileCache>();
		foreach (CellRecord cell in cells)
		{
			if (cell == null || cell.Value == null)
			{
				continue;
			}
			if (cell.Value.Count != 5)
			{
				break;
			}
			EntryFileCache table = parser.Parse(cell.Value[4].Data);
			if (table == null)
			{
				continue;
			}
			byte[] rootPageData = cell.Value[3].Data;
			table.RootPageNumber = (int)EndianConverter.ReadBigEndianBytes(rootPageData, 0L, (byte)rootPageData.Length);
			table.RelatedPages.Add(table.RootPageNumber);
			result.Add(table);
		}
		return result;
	}

	/// <summary>
	/// Keeps the tables whose column count equals the cell's value count and returns at once with
	/// zero or one of them. Otherwise it scores the survivors under each of three modes in turn and
	/// keeps only the top scorers. It stops when one table remains or when the top score covers
	/// every column. For example, scores 2, 4, 4 for 5-column tables leave two tables for the next
	/// mode.
	/// </summary>
	private static IReadOnlyCollection<EntryFileCache> FindMatchingTables(CellRecord cell, IEnumerable<EntryFileCache> candidates)
	{
		List<EntryFileCache> matches = candidates.Where(table => table.ColumnCount == cell.Value.Count).ToList();
		if (matches.Count <= 1)
		{
			return matches;
		}
		List<EntryFileCache> bestMatches = new List<EntryFileCache>();
		int bestScore = -1;
		ReadMode[] modes = new ReadMode[] { ReadMode.Idle, ReadMode.Reading, ReadMode.Done };
		for (int index = 0; index < modes.Length; index++)
		{
			ReadMode mode = modes[index];
			foreach (EntryFileCache table in matches)
			{
				int score = table.CountMatchingColumns(cell, mode);
				if (score < bestScore)
				{
					continue;
				}
				if (score != bestScore)
				{
					bestMatches.Clear();
					bestMatches.Add(table);
					bestScore = score;
				}
				else
				{
					bestMatches.Add(table);
				}
			}
			if (bestMatches.Count == 1)
			{
				return bestMatches;
			}
			if (bestMatches.Count >= 1 && bestScore == bestMatches[0].ColumnCount)
			{
				return bestMatches;
			}
			matches = bestMatches;
			bestMatches = new List<EntryFileCache>();
			bestScore = -1;
		}
		// When no mode decides, the tables that survived the last narrowing are all returned and
		// each gets the rows queued.
		return matches;
	}

	private void LogError(SQLiteErrorCode error)
	{
		((IBasicLogger)options).Trace("", new object[] { fileName, error.ToString() });
	}

	/// <summary>
	/// Returns null for a journal type other than Wal or RollbackJournal.
	/// </summary>
	private JournalRecord CreateJournalHeader(JournalType type)
	{
		if (type == JournalType.Wal)
		{
			return new WalFileHeader();
		}
		if (type == JournalType.RollbackJournal)
		{
			return new JournalHeader();
		}
		return null;
	}

	private static int GetUsableSize(int pageSize, int reservedSize)
	{
		return pageSize - reservedSize;
	}

	/// <summary>
	/// The local limit for a table leaf payload: a usable size of 4096 gives 4061.
	/// </summary>
	private static int GetMaxLocal(int usableSize)
	{
		return usableSize - 35;
	}

	/// <summary>
	/// With fraction 32 and a usable size of 4096: (4084 * 32) / 255 = 512 in integer division,
	/// minus 23, gives 489.
	/// </summary>
	private static int GetMinLocal(int fraction, int usableSize)
	{
		return (usableSize - 12) * fraction / 255 - 23;
	}

	/// <summary>
	/// The frame header size depends on the type: 24 bytes for Wal and 8 for RollbackJournal; the
	/// constructor divides the journal body by page size plus this value.
	/// </summary>
	private int GetFrameHeaderSize(JournalType type)
	{
		if (type == JournalType.Wal)
		{
			return 24;
		}
		if (type == JournalType.RollbackJournal)
		{
			return 8;
		}
		return -1;
	}

	/// <summary>
	/// Sorts rows by the chosen column's value, converted to the column's declared type. For a
	/// primary-key column whose stored value has type 0, the row id is used instead. The sort is
	/// lazy, so the streams must stay open until the result has been enumerated.
	/// </summary>
	public IEnumerable<int> GetOrderedRecordIds(int columnIndex, EntryFileCache table, Stream journalData, Stream databaseData, IReadOnlyList<FrameRecordBase> frames)
	{
		Type columnType = ((TableBase)table)[columnIndex].Type;
		bool useFallbackOrder = ((TableBase)table)[columnIndex].IsPrimaryKey;
		return EnumerateRecords(table, journalData, databaseData, frames).OrderBy<RecordEntry, IComparable>(entry => GetSortValue(entry, columnIndex, columnType, useFallbackOrder)).Select(entry => entry.Id);
	}

	/// <summary>
	/// Sorts by GetOrigin, so the order follows the SQLiteOrigin enum values.
	/// </summary>
	public IEnumerable<int> GetRowIdsByOrigin(EntryFileCache table, Stream journalData, Stream databaseData, IReadOnlyList<FrameRecordBase> frames)
	{
		return EnumerateRecords(table, journalData, databaseData, frames).OrderBy(GetOrigin).Select(entry => entry.Id);
	}

	public IEnumerable<int> GetRowIdsByOffset(EntryFileCache table, Stream journalData, Stream databaseData, IReadOnlyList<FrameRecordBase> frames)
	{
		return EnumerateRecords(table, journalData, databaseData, frames).OrderBy(entry => entry.Payload.Offset).Select(entry => entry.Id);
	}

	public IEnumerable<int> GetRowIdsByRowId(EntryFileCache table, Stream journalData, Stream databaseData, IReadOnlyList<FrameRecordBase> frames)
	{
		return EnumerateRecords(table, journalData, databaseData, frames).OrderBy(entry => entry.Payload.RowId).Select(entry => entry.Id);
	}

	public IEnumerable<int> GetRowIds(EntryFileCache table, Stream journalData, Stream databaseData, IReadOnlyList<FrameRecordBase> frames)
	{
		return EnumerateRecords(table, journalData, databaseData, frames).Select(entry => entry.Id);
	}

	/// <summary>
	/// Ids are the positions 0..RowCount-1 in the table's entry list. Rows whose cell cannot be
	/// read are skipped, so the ids can have gaps, and each enumeration reads the streams again.
	/// </summary>
	private IEnumerable<RecordEntry> EnumerateRecords(EntryFileCache table, Stream journalData, Stream databaseData, IReadOnlyList<FrameRecordBase> frames)
	{
		for (int index = 0; index < table.RowCount; index++)
		{
			PageRecord payloadInfo = table.LoadEntry((long)index);
			CellRecord payload = ReadRecord(payloadInfo, journalData, databaseData, frames);
			if (payload == null || payload.Value == null)
			{
				continue;
			}
			yield return new RecordEntry(index, payload, payloadInfo);
		}
	}

	/// <summary>
	/// IsPinned selects the journal header and stream; otherwise the main header and the given
	/// database stream are used. A missed seek yields null, and the caller then skips the row.
	/// </summary>
	private CellRecord ReadRecord(PageRecord payloadInfo, Stream journalData, Stream databaseData, IReadOnlyList<FrameRecordBase> frames)
	{
		if (payloadInfo == null)
		{
			return null;
		}
		JournalRecord pageHeader;
		Stream stream;
		if (payloadInfo.IsPinned)
		{
			pageHeader = journalHeader;
			stream = journalData;
		}
		else
		{
			pageHeader = header;
			stream = databaseData;
		}
		long position = SqliteFileParser.GetPageStartOffset(payloadInfo.Offset, pageHeader) + payloadInfo.PageNumber;
		if (stream.Seek(position, System.IO.SeekOrigin.Begin) != position)
		{
			return null;
		}
		CellRecord cell;
		payloadReader.TryReadCell(stream, pageHeader, frames, out cell);
		return cell;
	}

	/// <summary>
	/// Rows with fewer values than the index give null, which OrderBy's default comparer sorts
	/// before all other values.
	/// </summary>
	private IComparable GetSortValue(RecordEntry entry, int columnIndex, Type columnType, bool useFallbackOrder)
	{
		if (entry.Payload.Value.Count <= columnIndex)
		{
			return null;
		}
		if (useFallbackOrder && entry.Payload.Value[columnIndex].Type == 0)
		{
			return entry.Payload.RowId;
		}
		return ConvertValue(columnType, entry.Payload.Value[columnIndex]);
	}

	/// <summary>
	/// Nullable types are unwrapped first, so int? is treated as int. Any type not listed falls
	/// back to the hex text of the raw bytes, e.g. 0x0A 0xFF becomes "0A-FF".
	/// </summary>
	private IComparable ConvertValue(Type valueType, ColumnValue value)
	{
		Type underlyingType = Nullable.GetUnderlyingType(valueType);
		if (underlyingType != null)
		{
			valueType = underlyingType;
		}
		if (typeof(short) == valueType)
		{
			return ConfigValueReader.ConvertInt16(ConfigValueReader.ReadRawValue(value, Encoding), value.Type);
		}
		if (typeof(int) == valueType)
		{
			return ConfigValueReader.ConvertInt32(ConfigValueReader.ReadRawValue(value, Encoding), value.Type);
		}
		if (typeof(long) == valueType)
		{
			return ConfigValueReader.ConvertInt64(ConfigValueReader.ReadRawValue(value, Encoding), value.Type);
		}
		if (typeof(float) == valueType || typeof(double) == valueType)
		{
			return ConfigValueReader.ConvertDouble(ConfigValueReader.ReadRawValue(value, Encoding), value.Type);
		}
		if (typeof(string) == valueType)
		{
			return ConfigValueReader.ConvertToString(ConfigValueReader.ReadRawValue(value, Encoding), value.Type, (Encoding)null);
		}
		if (typeof(bool) == valueType)
		{
			return ConfigValueReader.ConvertBoolean(ConfigValueReader.ReadRawValue(value, Encoding), value.Type);
		}
		if (typeof(DateTime) == valueType)
		{
			return (IComparable)ConfigValueReader.ConvertDateTime(ConfigValueReader.ReadRawValue(value, Encoding), value.Type);
		}
		return BitConverter.ToString(value.Data);
	}

	private bool HasSegmentData(JournalSegment segment)
	{
		return !IsSegmentEmpty(segment);
	}

	/// <summary>
	/// IsDirty is checked first, so a record flagged both ways counts as Freelist. Pinned records
	/// are labelled Wal or Journal by the journal type of the whole reader.
	/// </summary>
	private SQLiteOrigin GetOrigin(RecordEntry entry)
	{
		if (entry.PayloadInfo.IsDirty)
		{
			return SQLiteOrigin.Freelist;
		}
		if (!entry.PayloadInfo.IsPinned)
		{
			return SQLiteOrigin.Database;
		}
		if (journalType == JournalType.Wal)
		{
			return SQLiteOrigin.Wal;
		}
		return SQLiteOrigin.Journal;
	}

	/// <summary>
	/// Immutable triple pairing a row's index in the table with its decoded cell and its location
	/// record, for use by the sorting methods.
	/// </summary>
	private class RecordEntry
	{
		public RecordEntry(int id, CellRecord payload, PageRecord payloadInfo)
		{
			this.id = id;
			this.payload = payload;
			this.payloadInfo = payloadInfo;
		}

		public int Id
		{
			get { return this.id; }
		}

		public CellRecord Payload
		{
			get { return this.payload; }
		}

		public PageRecord PayloadInfo
		{
			get { return this.payloadInfo; }
		}

		private readonly int id;

		private readonly CellRecord payload;

		private readonly PageRecord payloadInfo;
	}
}
