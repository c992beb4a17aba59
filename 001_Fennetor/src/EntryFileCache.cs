using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;

internal sealed class EntryFileCache : TableBase
{
	private readonly ITaskLogger options;

	private readonly string sourceFileName;

	private string tempFilePath;

	/// <summary>
	/// Each entry takes 15 bytes in the temp file: an 8-byte big-endian offset, a 4-byte big-endian
	/// page number, a dirty byte, a pinned byte and a closing 0xFF byte, so entry i starts at byte
	/// i * 15.
	/// </summary>
	private const int RecordSize = 15;

	/// <summary>
	/// Entries wait here, paired with their record index, until FlushEntries writes them to the
	/// temp file.
	/// </summary>
	private readonly List<Tuple<long, PageRecord>> pendingEntries = new List<Tuple<long, PageRecord>>();

	/// <summary>
	/// Entries queued while a background flush runs go here; the flush moves them into
	/// pendingEntries once it finishes writing.
	/// </summary>
	private readonly List<Tuple<long, PageRecord>> overflowEntries = new List<Tuple<long, PageRecord>>();

	private long entryCount;

	private const int NotFlushing = 0;

	private const int Flushing = 1;

	/// <summary>
	/// Holds Flushing from the moment QueueEntry schedules a flush until OnFlushRequested ends;
	/// readers and writers check it before touching the lists or the file.
	/// </summary>
	private int flushState;

	private readonly object flushLock = new object();

	private readonly object overflowLock = new object();

	private readonly ManualResetEvent flushCompleted = new ManualResetEvent(initialState: false);

	private const int MaxPendingEntries = 500000;

	private readonly Dictionary<long, long> pageMapping;

	private int rootPageNumber;

	/// <summary>
	/// Holds one batch of decoded records read from the temp file, keyed by record index; LoadEntry
	/// clears it on every miss.
	/// </summary>
	private readonly Dictionary<long, PageRecord> loadedEntries;

	private const int LoadBatchSize = 100000;

	private bool tableStructureIsRead;

	private readonly HashSet<long> n;

	private readonly HashSet<long> c;

	private readonly HashSet<long> r;

	private readonly Dictionary<long, HashSet<long>> g;

	private readonly HashSet<int> k;

	private readonly HashSet<long> z;

	public override long RowCount
	{
		get
		{
			return entryCount;
		}
	}

	internal int RootPageNumber
	{
		get
		{
			return rootPageNumber;
		}
		set
		{
			rootPageNumber = value;
		}
	}

	internal long PayloadInfoCount
	{
		get
		{
			return entryCount;
		}
	}

	internal bool TableStructureIsRead
	{
		get
		{
			return tableStructureIsRead;
		}
		set
		{
			tableStructureIsRead = value;
		}
	}

	public new HashSet<int> AutoColumnIds
	{
		get
		{
			return k;
		}
	}

	public new HashSet<long> RelatedPages
	{
		get
		{
			return z;
		}
	}

	/// <summary>
	/// The temp path is chosen once here, and ResetTempFile is run through the logging handler so
	/// that writes start from an empty file.
	/// </summary>
	public EntryFileCache(ITaskLogger options, string name, string sourceFileName)
		: base(name)
	{
		n = new HashSet<long>();
		c = new HashSet<long>();
		r = new HashSet<long>();
		g = new Dictionary<long, HashSet<long>>();
		pageMapping = new Dictionary<long, long>();
		k = new HashSet<int>();
		z = new HashSet<long>();
		loadedEntries = new Dictionary<long, PageRecord>();
		this.options = options;
		this.sourceFileName = sourceFileName;
		tempFilePath = CreateTempFileName();
		ExceptionHelper.SafeLoggedHandler(options, ResetTempFile, null, null, false);
	}

	private static string CreateTempFileName()
	{
		return Fennetor.IO.Path.GetTempFileName(null);
	}

	public bool IsPageTracked(long pageNumber)
	{
		return c.Contains(pageNumber);
	}

	public bool IsRelatedPage(long pageNumber)
	{
		return r.Contains(pageNumber);
	}

	public override void Dispose()
	{
		ExceptionHelper.SafeLoggedHandler(options, CleanupTempFile, null, null, false);
	}

	public void RegisterAutoColumn(string columnName)
	{
		// An unmatched name adds -1, because FindIndex returns -1 when no column matches.
		AutoColumnIds.Add(base.columns.FindIndex((ColumnInfo column) => NameMatcher.AreEqual(column.ColumnName, columnName)));
	}

	/// <summary>
	/// A hit in the current batch is returned directly; a miss reloads up to 100000 records from
	/// the requested index onward. For example, with a 150-byte file there are 10 records, so index
	/// 4 loads records 4 to 9.
	/// </summary>
	internal PageRecord LoadEntry(long index)
	{
		// Waits for a running flush so that records still in the pending list reach the file
		// before it is read.
		if (flushState == Flushing)
		{
			flushCompleted.WaitOne();
		}
		if (loadedEntries.ContainsKey(index))
		{
			return loadedEntries[index];
		}
		loadedEntries.Clear();
		if (!File.Exists(tempFilePath))
		{
			((IBasicLogger)options).LogMessage("", tempFilePath, sourceFileName, index);
			return null;
		}
		using FileStream fileStream = new FileStream(tempFilePath, FileMode.OpenOrCreate);
		long available = fileStream.Length / RecordSize - index;
		long count = available < LoadBatchSize ? available : LoadBatchSize;
		for (int i = 0; i < count; i++)
		{
			long position = (index + i) * RecordSize;
			if (fileStream.Seek(position, SeekOrigin.Begin) != position)
			{
				((IBasicLogger)options).LogMessage("Invalid seek position for metadata in {0}: {1} for file «{2}»", tempFilePath, position, sourceFileName);
				// A record that can't be reached or read fully is cached as null, so the caller
				// gets null instead of stale data.
				loadedEntries[index + i] = null;
				continue;
			}
			byte[] buffer = new byte[RecordSize];
			if (fileStream.Read(buffer, 0, RecordSize) != RecordSize)
			{
				((IBasicLogger)options).LogMessage("Invalid metadata length in {0}: {1} for file «{2}»", tempFilePath, position, sourceFileName);
				loadedEntries[index + i] = null;
				continue;
			}
			long offset = EndianConverter.ReadBigEndianBytes(buffer, 0L, 8);
			int pageNumber = (int)EndianConverter.ReadBigEndianBytes(buffer, 8L, 4);
			bool isDirty = Convert.ToBoolean(buffer[12]);
			bool isPinned = Convert.ToBoolean(buffer[13]);
			loadedEntries[index + i] = new PageRecord(pageNumber, offset, isDirty, isPinned);
		}
		return loadedEntries[index];
	}

	/// <summary>
	/// When 500000 entries are pending, a background flush is queued. Entries arriving during that
	/// flush go to the overflow list, and once that list also reaches 500000 the caller blocks
	/// until the flush completes.
	/// </summary>
	internal void QueueEntry(long index, PageRecord entry)
	{
		if (flushState == Flushing)
		{
			lock (overflowLock)
			{
				overflowEntries.Add(new Tuple<long, PageRecord>(index, entry));
			}
			entryCount++;
			if (overflowEntries.Count >= MaxPendingEntries)
			{
				flushCompleted.WaitOne();
			}
			return;
		}
		pendingEntries.Add(new Tuple<long, PageRecord>(index, entry));
		entryCount++;
		if (pendingEntries.Count >= MaxPendingEntries)
		{
			Interlocked.Exchange(ref flushState, Flushing);
			AppServices.Catalog.QueueUserTaskItem(OnFlushRequested, string.Empty);
		}
	}

	internal void FlushEntries(int attempt = 0)
	{
		try
		{
			lock (flushLock)
			{
				if (attempt > 10)
				{
					return;
				}
				using FileStream fileStream = new FileStream(tempFilePath, FileMode.OpenOrCreate, FileAccess.Write);
				// Starting at -2 makes the first entry always seek, because no index equals -1.
				// After that, consecutive indexes such as 7 then 8 write straight on without
				// seeking.
				long lastIndex = -2L;
				foreach (Tuple<long, PageRecord> item in pendingEntries)
				{
					if (item.Item1 != lastIndex + 1)
					{
						long position = item.Item1 * RecordSize;
						if (fileStream.Seek(position, SeekOrigin.Begin) != position)
						{
							((IBasicLogger)options).LogMessage("Invalid seek position in {0}: {1} for file «{2}»", tempFilePath, position, sourceFileName);
							continue;
						}
					}
					lastIndex = item.Item1;
					byte[] offsetBytes = EndianConverter.GetInt64BytesBigEndian(item.Item2.Offset);
					byte[] pageNumberBytes = EndianConverter.GetInt32BytesBigEndian(item.Item2.PageNumber);
					byte dirtyFlag = Convert.ToByte(item.Item2.IsDirty);
					byte pinnedFlag = Convert.ToByte(item.Item2.IsPinned);
					fileStream.Write(offsetBytes, 0, offsetBytes.Length);
					fileStream.Write(pageNumberBytes, 0, pageNumberBytes.Length);
					fileStream.WriteByte(dirtyFlag);
					fileStream.WriteByte(pinnedFlag);
					// The trailing 0xFF completes the 15-byte record, so the next contiguous write
					// starts at the next record boundary.
					fileStream.WriteByte(byte.MaxValue);
				}
				lock (overflowLock)
				{
					// Clearing and merging happen under overflowLock so that no entry queued
					// during the flush is lost between the two lists.
					pendingEntries.Clear();
					if (overflowEntries.Count > 0)
					{
						pendingEntries.AddRange(overflowEntries);
						overflowEntries.Clear();
					}
				}
			}
		}
		catch (UnauthorizedAccessException ex)
		{
			string message = string.Format("{0}\nfile: {1}\n{2}", ex.Message, sourceFileName, ex.StackTrace);
			((IBasicLogger)options).LogError(message);
			// Access failures switch writing to a fresh temp file and retry; once attempt goes
			// past 10 the method returns without writing.
			tempFilePath = CreateTempFileName();
			FlushEntries(attempt + 1);
		}
	}

	public int CountMatchingColumns(CellRecord record, ReadMode mode)
	{
		// Counts the values whose stored type, under the given mode, maps to a type that includes
		// the column type at the same position.
		return record.Value.Where((ColumnValue value, int index) => SqliteFileParser.GetColumnTypes(value.Type, mode).Contains(base.columns[index].Type)).Count();
	}

	/// <summary>
	/// The first call for a page only adds it to n; a second call for the same page also adds it to
	/// c, which is what IsPageTracked reports.
	/// </summary>
	internal void MarkPageVisited(long pageNumber)
	{
		if (!n.Add(pageNumber))
		{
			c.Add(pageNumber);
		}
	}

	/// <summary>
	/// The first call stores the given set itself. A later call for the same page adds to r any
	/// pages known earlier but missing from the new set, then merges the new set into the stored
	/// one.
	/// </summary>
	internal void LinkRelatedPages(long pageNumber, HashSet<long> pages)
	{
		if (!g.TryGetValue(pageNumber, out var value))
		{
			g[pageNumber] = pages;
			return;
		}
		r.UnionWith(value.Except(pages));
		value.UnionWith(pages);
	}

	public void SetPageMapping(long pageNumber, long mappedPage)
	{
		pageMapping[pageNumber] = mappedPage;
	}

	public long GetPageMapping(long pageNumber)
	{
		// An unmapped page returns 0.
		pageMapping.TryGetValue(pageNumber, out var value);
		return value;
	}

	private void CleanupTempFile()
	{
		FileMatchHelper.DeleteIfExists(tempFilePath);
	}

	private void ResetTempFile()
	{
		FileMatchHelper.DeleteIfExists(tempFilePath);
	}

	private void OnFlushRequested(object state)
	{
		try
		{
			// The reset comes before the flush so that callers wait until this flush finishes; the
			// finally block sets the event and clears flushState even if the flush throws.
			flushCompleted.Reset();
			FlushEntries(0);
		}
		finally
		{
			flushCompleted.Set();
			Interlocked.Exchange(ref flushState, NotFlushing);
		}
	}
}
