/*
 * Exposes a parsed SQLite database file, optionally with its WAL or rollback journal and with page
 * decryption, as a DbDataReader over one selected table at a time. The constructor opens the
 * database stream, picks the first usable related journal file, wraps streams in decryptors when a
 * page key is given, and hands them to SQLiteDatabaseReader, which loads journal pages, tables and
 * their rows. After SelectTable, Read or MoveToRow finds each row's cell through a page entry,
 * seeks the database or journal stream and decodes the cell, caching it by row index. Typed
 * getters then convert the current row's column values through one shared value reader. Close,
 * Dispose and blob reads share a lock, and Dispose releases streams, byte providers and every
 * loaded table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Handles;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure;
using Fennetor.A;

/// <summary>
/// Keeps per-reader cursor state: the selected table, the next row index, a cache of decoded rows
/// and a running IndexInTable counter for each table.
/// </summary>
public sealed class SqliteDataReader : DbDataReader
{
	/// <summary>
	/// A null database or logger throws ArgumentNullException. Journal lookup happens only at
	/// Normal or High priority, and raw byte providers are built only at Normal priority with
	/// journal assembling on. Streams must exist before SQLiteDatabaseReader.Create, which receives
	/// them. If Create returns null, the reader still exists but IsOpen is false and Tables is
	/// empty.
	/// </summary>
	public SqliteDataReader(FileInfo sQliteDatabase, PriorityLevel decoder, ITaskLogger logger, IProgressSink progressSink = null, bool sqliteJournalsAssembling = false, byte[] pageKeyBytes = null)
	{
		if (sQliteDatabase == null || logger == null)
		{
			throw new ArgumentNullException();
		}
		this.sQliteDbFile = sQliteDatabase;
		this.sqliteStream = this.sQliteDbFile.OpenRead();
		// With a key, the database stream is replaced by a LegacyPageReader using a PageDecryptor
		// built from it; without one the raw file stream is decoded directly.
		ICryptoProvider cryptoProvider = (pageKeyBytes != null ? new PageDecryptor(pageKeyBytes) : null);
		if (cryptoProvider != null)
		{
			this.sqliteStream = new LegacyPageReader(this.sqliteStream, cryptoProvider, new MemoryStream(), false);
		}
		bool isNormal = decoder == PriorityLevel.Normal;
		if (isNormal || decoder == PriorityLevel.High)
		{
			// The byte providers open a second read handle on the raw file, not on the decrypting
			// wrapper, and are exposed through ActiveBytes.
			bool buildByteProviders = isNormal & sqliteJournalsAssembling;
			if (buildByteProviders)
			{
				this._encryptedHeader = StreamByteProvider.FromStream((System.IO.Stream)this.sQliteDbFile.OpenRead());
			}
			// The predicate has a side effect: each candidate TryOpenJournal accepts leaves its
			// opened stream in _walFileStreeam, so the journal stream comes from that call, not
			// from sQliteWalFile itself.
			this.sQliteWalFile = Enumerable.FirstOrDefault<FileInfo>(CollectionHelper.Filter<FileInfo>(SqliteConnectionHelper.EnumerateRelatedFiles(sQliteDatabase), new Predicate<FileInfo>(candidate => this.TryOpenJournal(candidate, logger))));
			if (this.sQliteWalFile != null)
			{
				// The journal type found here later decides whether pinned rows report Wal or
				// Journal as their origin.
				this.Journal = SqliteConnectionHelper.GetFileJournalType(this.sQliteWalFile);
				if (cryptoProvider != null)
				{
					this._walFileStreeam = new WalPageDecryptor(this._walFileStreeam, cryptoProvider, new MemoryStream(), false);
				}
				if (buildByteProviders)
				{
					this._encryptedWalHeader = StreamByteProvider.FromStream((System.IO.Stream)this.sQliteWalFile.OpenRead());
				}
			}
		}
		this._logger = logger;
		this.decoder = decoder;
		this._progressSink = progressSink;
		this._sqliteParseWal = sqliteJournalsAssembling;
		this._pageKeyBytes = pageKeyBytes;
		// Created before Create so Tables and Dispose work even when no decoder is built.
		this._rowsOffsets = new Dictionary<TableBase, long>();
		byte[] md5 = sQliteDatabase.GetMd5();
		byte[] sha = sQliteDatabase.GetSha1();
		this._dataDecoder = SQLiteDatabaseReader.Create(this.sqliteStream, this._walFileStreeam, decoder, this.Journal, logger, progressSink, this.sQliteDbFile.FullName, md5, sha);
		if (this._dataDecoder == null)
		{
			return;
		}
		// Journal pages are read once and reused by every later row read, record load and row-id
		// ordering.
		this._journalPages = this._dataDecoder.ReadJournalPages();
		// Per-table counters are seeded with 0 only when LoadTables succeeds; otherwise the
		// dictionary stays empty and SetCurrentRow assigns no indices.
		if (this._dataDecoder.LoadTables(this._journalPages))
		{
			this._dataDecoder.LoadTableRows(this._journalPages);
			this._rowsOffsets = Enumerable.ToDictionary<TableBase, TableBase, long>(this._dataDecoder.Tables, table => table, table => 0L);
		}
		this.rowId = 0L;
	}

	/// <summary>
	/// Uses Normal priority and no page key.
	/// </summary>
	public SqliteDataReader(FileInfo sQliteDatabase, ITaskLogger logger, IProgressSink progressSink, bool sqliteJournalsAssembling = false)
		: this(sQliteDatabase, PriorityLevel.Normal, logger, progressSink, sqliteJournalsAssembling, null)
	{
	}

	public event EventHandler<EventArgs> Changed;

	public FileInfo DatabaseFile
	{
		get
		{
			return this.sQliteDbFile;
		}
	}

	/// <summary>
	/// Separate lazily opened handle used only by GetBlobProvider, so blob reads do not move the
	/// position of the decoding stream; it is null once Dispose clears sQliteDbFile.
	/// </summary>
	private FileStream DatabaseStream
	{
		get
		{
			return this._dbFileStream ?? (this._dbFileStream = this.sQliteDbFile?.OpenRead());
		}
	}

	/// <summary>
	/// Same lazy handle for the journal file; it is null when no journal was found, so
	/// GetBlobProvider then returns null for reserved extents.
	/// </summary>
	private FileStream JournalStream
	{
		get
		{
			return this._walRandomStream ?? (this._walRandomStream = this.sQliteWalFile?.OpenRead());
		}
	}

	/// <summary>
	/// Read increments rowId before loading, so after reading row 0 this returns 0, and before any
	/// Read it returns -1.
	/// </summary>
	public long CurrentRowIndex
	{
		get
		{
			return this.rowId - 1L;
		}
	}

	public IEnumerable<ColumnInfo> Columns
	{
		get
		{
			return this.currentTable.Columns;
		}
	}

	public DatabaseHeader Header
	{
		get
		{
			return this._dataDecoder.Header;
		}
	}

	/// <summary>
	/// Rebuilds from the same constructor arguments, so the copy parses the file again with its own
	/// streams, cache and cursor and has no table selected; null gives null.
	/// </summary>
	internal static SqliteDataReader Duplicate(SqliteDataReader sr)
	{
		if (sr == null)
		{
			return null;
		}
		return new SqliteDataReader(sr.sQliteDbFile, sr.decoder, sr._logger, sr._progressSink, sr._sqliteParseWal, sr._pageKeyBytes);
	}

	/// <summary>
	/// Returns false only for an out-of-range index or a missing decoder, and true otherwise;
	/// HasPendingRow then tells whether the row could not be decoded. A cache hit returns without
	/// touching any stream. In the pending cases other than an exception, currentRow is left as it
	/// was.
	/// </summary>
	public bool MoveToRow(long rowIndex)
	{
		this.HasPendingRow = false;
		if (!this.IsRowInRange(rowIndex))
		{
			return false;
		}
		if (this._rowsInMemory.ContainsKey(rowIndex))
		{
			this.currentRow = this._rowsInMemory[rowIndex];
			return true;
		}
		// The cache is emptied wholesale once it holds more than 50000 rows, that is on the miss
		// after the 50001st entry.
		if (this._rowsInMemory.Count > MaxCachedRows)
		{
			this._rowsInMemory.Clear();
		}
		try
		{
			PageRecord entry = this.currentTable.LoadEntry(rowIndex);
			if (entry == null)
			{
				this.HasPendingRow = true;
				return true;
			}
			if (this._dataDecoder == null)
			{
				return false;
			}
			JournalRecord header;
			Stream stream;
			// Pinned entries are read from the journal stream with the journal header, all others
			// from the database stream with the database header.
			if (entry.IsPinned)
			{
				header = this._dataDecoder.JournalHeader;
				stream = this._walFileStreeam;
			}
			else
			{
				header = this._dataDecoder.Header;
				stream = this.sqliteStream;
			}
			// The page start for entry.Offset under the chosen header, plus entry.PageNumber,
			// gives the absolute seek position.
			long offset = SqliteFileParser.GetPageStartOffset(entry.Offset, header) + entry.PageNumber;
			if (((System.IO.Stream)stream).Seek(offset, System.IO.SeekOrigin.Begin) != offset)
			{
				this.HasPendingRow = true;
				return true;
			}
			CellRecord record;
			// TryReadCell returns 0 on success; any other code falls through to the pending
			// result.
			if (this._dataDecoder.RecordReader.TryReadCell((System.IO.Stream)stream, header, this._journalPages, out record) == 0)
			{
				// The index comes from the running counter, not from rowIndex, so it reflects
				// decode order: reading rows 5 then 2 gives them IndexInTable 0 and 1. Cached rows
				// keep their index when revisited.
				this.SetCurrentRow(record);
				this._rowsInMemory[rowIndex] = record;
				record.Origin = this.GetOrigin(entry);
				this.currentRow = record;
				// Records the row's RowId with its IndexInTable on the table; IsRecordWithinRange
				// reads this back through GetPageMapping.
				this.currentTable.SetPageMapping(this.currentRow.RowId, this.currentRow.IndexInTable);
				return true;
			}
		}
		catch (Exception ex)
		{
			// Logs the exception with file, table and stack trace, and clears currentRow so
			// getters see no row.
			string text = this.MessageWithInfo(this.sQliteDbFile.FullName, this.currentTable, ex);
			((IBasicLogger)this._logger).LogError(text, Array.Empty<object>());
			this.currentRow = null;
		}
		this.HasPendingRow = true;
		return true;
	}

	/// <summary>
	/// Does the same lookup as MoveToRow but leaves the cache, currentRow, HasPendingRow and the
	/// IndexInTable counter untouched; only the stream position changes. Any failure, including a
	/// logged exception, gives false.
	/// </summary>
	private bool TryReadRecord(long rowIndex, out CellRecord record)
	{
		record = null;
		try
		{
			PageRecord entry = this.currentTable.LoadEntry(rowIndex);
			if (entry == null || this._dataDecoder == null)
			{
				return false;
			}
			JournalRecord header;
			Stream stream;
			if (entry.IsPinned)
			{
				header = this._dataDecoder.JournalHeader;
				stream = this._walFileStreeam;
			}
			else
			{
				header = this._dataDecoder.Header;
				stream = this.sqliteStream;
			}
			long offset = SqliteFileParser.GetPageStartOffset(entry.Offset, header) + entry.PageNumber;
			if (((System.IO.Stream)stream).Seek(offset, System.IO.SeekOrigin.Begin) != offset)
			{
				return false;
			}
			return this._dataDecoder.RecordReader.TryReadCell((System.IO.Stream)stream, header, this._journalPages, out record) == 0;
		}
		catch (Exception ex)
		{
			string text = this.MessageWithInfo(this.sQliteDbFile.FullName, this.currentTable, ex);
			((IBasicLogger)this._logger).LogError(text, Array.Empty<object>());
			return false;
		}
	}

	/// <summary>
	/// Rejects missing and zero-length candidates before opening. The opened stream stays in
	/// _walFileStreeam; the deleted-file trace runs only when OpenRead yields null.
	/// </summary>
	private bool TryOpenJournal(FileInfo candidate, ITaskLogger logger)
	{
		if (!candidate.Exists)
		{
			return false;
		}
		if (candidate.Length == 0L)
		{
			return false;
		}
		this._walFileStreeam = candidate.OpenRead();
		if (this._walFileStreeam != null)
		{
			return true;
		}
		if (EnumExtensions.HasFlag(candidate.AllocationType, FileAllocationType.Deleted))
		{
			((IBasicLogger)logger).Trace(ProfileHelper.Format("", 10), new object[] { candidate.FullName });
		}
		return false;
	}

	/// <summary>
	/// Assigns the table's running counter and advances it, only when the selected table is a key
	/// of _rowsOffsets; otherwise IndexInTable keeps its decoded value.
	/// </summary>
	private void SetCurrentRow(CellRecord row)
	{
		if (this._rowsOffsets.ContainsKey(this.currentTable))
		{
			row.IndexInTable = this._rowsOffsets[this.currentTable];
			this._rowsOffsets[this.currentTable] = row.IndexInTable + 1L;
		}
	}

	/// <summary>
	/// Dirty is checked first, so a dirty entry reports Freelist even when it is pinned to the
	/// journal.
	/// </summary>
	private SQLiteOrigin GetOrigin(PageRecord entry)
	{
		if (entry.IsDirty)
		{
			return SQLiteOrigin.Freelist;
		}
		if (!entry.IsPinned)
		{
			return SQLiteOrigin.Database;
		}
		return SQLiteOriginFromJournal(this.Journal);
	}

	/// <summary>
	/// Any journal type other than Wal or RollbackJournal, including None, maps to Database.
	/// </summary>
	private static SQLiteOrigin SQLiteOriginFromJournal(JournalType journalType)
	{
		if (journalType == JournalType.Wal)
		{
			return SQLiteOrigin.Wal;
		}
		if (journalType == JournalType.RollbackJournal)
		{
			return SQLiteOrigin.Journal;
		}
		return SQLiteOrigin.Database;
	}

	/// <summary>
	/// Joins the exception message, file path, table name (empty for a null table) and stack trace,
	/// each preceded by the same ProfileHelper.Format result.
	/// </summary>
	private string MessageWithInfo(string file, TableBase table, Exception e)
	{
		int num = 18;
		return ProfileHelper.Format("\u4e39\u0d4b\u7804\ub346\u6bd5\ue3b7\u703a", num) + e.Message + ProfileHelper.Format("\u4e39\u0d4b\u7804\ub346\u6bd5\ue3b7\u703a", num) + file + ProfileHelper.Format("\u4e39\u0d4b\u7804\ub346\u6bd5\ue3b7\u703a", num) + table?.TableName + ProfileHelper.Format("\u4e39\u0d4b\u7804\ub346\u6bd5\ue3b7\u703a", num) + e.StackTrace;
	}

	/// <summary>
	/// Calls LoadRecords again on every call; false when no decoder exists.
	/// </summary>
	public bool HasRecords()
	{
		return this._dataDecoder?.LoadRecords(this._journalPages) ?? false;
	}

	/// <summary>
	/// Interlocked makes only the first call do the work. Dispose calls this while already holding
	/// _sync, which works because lock is reentrant on the same thread. Byte providers and blob
	/// handles are released only by Dispose.
	/// </summary>
	public override void Close()
	{
		if (Interlocked.CompareExchange(ref this._isClosed, 1, 0) == 1)
		{
			return;
		}
		lock (this._sync)
		{
			if (this._dataDecoder != null)
			{
				this._dataDecoder.CloseStreams();
			}
			((System.IO.Stream)this.sqliteStream).Close();
			if (this._walFileStreeam != null)
			{
				((System.IO.Stream)this._walFileStreeam).Close();
			}
		}
	}

	public override DataTable GetSchemaTable()
	{
		return null;
	}

	public override bool NextResult()
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Needs a selected table. With RowCount 3, calls load rows 0, 1 and 2 and the fourth returns
	/// false. The cursor advances even when the row is left pending, so callers check
	/// HasPendingRow.
	/// </summary>
	public override bool Read()
	{
		if (this.currentTable == null)
		{
			return false;
		}
		if (this.rowId >= this.currentTable.RowCount)
		{
			return false;
		}
		long current = this.rowId;
		this.rowId = current + 1L;
		return this.MoveToRow(current);
	}

	/// <summary>
	/// Decoded values plus one slot per auto column: 3 values and one auto column id give 4.
	/// </summary>
	public override int FieldCount
	{
		get
		{
			if (this.currentRow == null)
			{
				return 0;
			}
			return this.currentRow.Value.Count + this.currentTable.AutoColumnIds.Count;
		}
	}

	/// <summary>
	/// True only while a loaded row has at least one field, not whether the table has rows.
	/// </summary>
	public override bool HasRows
	{
		get
		{
			return this.FieldCount != 0;
		}
	}

	public override int Depth
	{
		get
		{
			return -1;
		}
	}

	public override bool IsClosed
	{
		get
		{
			return this._isClosed == 1;
		}
	}

	public override int RecordsAffected
	{
		get
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Reports whether the decoder has read rows, not whether SelectTable was called.
	/// </summary>
	public bool HasOpenTable
	{
		get
		{
			if (this._dataDecoder == null)
			{
				return false;
			}
			return this._dataDecoder.IsRowsRead;
		}
	}

	public override object this[int ordinal]
	{
		get
		{
			return this.GetValue(ordinal);
		}
	}

	/// <summary>
	/// A null or empty name returns boxed -1; an unknown name gives -1 from GetOrdinal, which
	/// GetValue answers with string.Empty.
	/// </summary>
	public override object this[string name]
	{
		get
		{
			if (string.IsNullOrEmpty(name))
			{
				return -1;
			}
			return this[this.GetOrdinal(name)];
		}
	}

	/// <summary>
	/// Each resource is captured in a local, every field is nulled, and the nested finally blocks
	/// then dispose them in reverse capture order, so each Dispose runs even if one throws. The
	/// disposing flag is ignored and true always goes to the base.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		lock (this._sync)
		{
			this.Close();
			Stream stream = this.sqliteStream;
			try
			{
				IDisposable walFileStreeam = this._walFileStreeam;
				try
				{
					IByteProvider encryptedHeader = this._encryptedHeader;
					try
					{
						IByteProvider encryptedWalHeader = this._encryptedWalHeader;
						try
						{
							IDisposable walRandomStream = this._walRandomStream;
							try
							{
								IDisposable dbFileStream = this._dbFileStream;
								try
								{
									this.sqliteStream = null;
									this._walFileStreeam = null;
									this._encryptedHeader = null;
									this._encryptedWalHeader = null;
									this._walRandomStream = null;
									this._dbFileStream = null;
								}
								finally
								{
									if (dbFileStream != null)
									{
										dbFileStream.Dispose();
									}
								}
							}
							finally
							{
								if (walRandomStream != null)
								{
									walRandomStream.Dispose();
								}
							}
						}
						finally
						{
							if (encryptedWalHeader != null)
							{
								encryptedWalHeader.Dispose();
							}
						}
					}
					finally
					{
						if (encryptedHeader != null)
						{
							encryptedHeader.Dispose();
						}
					}
				}
				finally
				{
					if (walFileStreeam != null)
					{
						walFileStreeam.Dispose();
					}
				}
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}
			}
			if (this._rowsOffsets != null)
			{
				// The tables are owned by this reader: each one is disposed, and Tables is empty
				// afterwards.
				CollectionHelper.ForEach<KeyValuePair<TableBase, long>>(this._rowsOffsets, new Action<KeyValuePair<TableBase, long>>(pair => pair.Key.Dispose()));
				this._rowsOffsets.Clear();
			}
			IDisposable walFile = this.sQliteWalFile;
			try
			{
				this.sQliteDbFile = null;
				this.sQliteWalFile = null;
				base.Dispose(true);
			}
			finally
			{
				if (walFile != null)
				{
					walFile.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// An out-of-range ordinal returns string.Empty, which typed getters turn into their default. A
	/// primary key column whose stored value has the default kind takes the row id instead,
	/// converted to the requested type; other types give boxed int 0. At High priority CurrentRowId
	/// is -1, so a Byte request overflows, is logged and yields null.
	/// </summary>
	private object ConvertValue(int ordinal, DbType desirableType)
	{
		try
		{
			if (this.IsOrdinalOutOfRange(ordinal))
			{
				return string.Empty;
			}
			ColumnValue value = this.GetRawValue(ordinal);
			if (((TableBase)this.currentTable)[ordinal].IsPrimaryKey && value.Type == default(ExtendedValueKind))
			{
				long currentRowId = this.CurrentRowId();
				switch (desirableType)
				{
				case DbType.Byte:
					return Convert.ToByte(currentRowId);
				case DbType.Boolean:
					return Convert.ToBoolean(currentRowId);
				case DbType.Double:
					return Convert.ToDouble(currentRowId);
				case DbType.Int16:
					return Convert.ToInt16(currentRowId);
				case DbType.Int32:
					return Convert.ToInt32(currentRowId);
				case DbType.Int64:
					return Convert.ToInt64(currentRowId);
				case DbType.Single:
					return Convert.ToSingle(currentRowId);
				case DbType.String:
					// Interning makes repeated row id strings share one instance.
					return string.Intern(Convert.ToString(currentRowId));
				default:
					return 0;
				}
			}
			// The one value reader is reinitialized with this value and the decoder's text
			// encoding before each conversion.
			this._valueReader.Initialize(value, this._dataDecoder.Encoding);
			switch (desirableType)
			{
			case DbType.Byte:
				return this._valueReader.GetByte();
			case DbType.Boolean:
				return this._valueReader.GetBoolean();
			case DbType.DateTime:
				return this._valueReader.GetDateTime();
			case DbType.Double:
				return this._valueReader.GetDouble();
			case DbType.Int16:
				return this._valueReader.GetInt16();
			case DbType.Int32:
				return this._valueReader.GetInt32();
			case DbType.Int64:
				return this._valueReader.GetInt64();
			case DbType.Single:
				// Single requests return a double; GetFloat narrows it.
				return this._valueReader.GetDouble();
			case DbType.String:
				return this._valueReader.GetString();
			default:
				return null;
			}
		}
		catch (Exception ex)
		{
			string text = this.MessageWithInfo(this.sQliteDbFile.FullName, this.currentTable, ex);
			((IBasicLogger)this._logger).LogError(text, Array.Empty<object>());
		}
		return null;
	}

	/// <summary>
	/// Returns default(T) for null or any other boxed type instead of throwing: string.Empty from
	/// an out-of-range ordinal gives 0 through GetInt32, and a boxed int requested as long gives
	/// 0L.
	/// </summary>
	private static T Cast<T>(object o)
	{
		if (!(o is T))
		{
			return default(T);
		}
		return (T)o;
	}

	/// <summary>
	/// Checks against the table's ColumnCount, not the row's decoded value count, and needs a
	/// selected table.
	/// </summary>
	private bool IsOrdinalOutOfRange(int ordinal)
	{
		return ordinal < 0 || ordinal >= this.currentTable.ColumnCount;
	}

	/// <summary>
	/// Matches ConvertValue: a primary key with the default kind holds the row id and is reported
	/// as Int64.
	/// </summary>
	private ExtendedValueKind GetValueKind(int ordinal)
	{
		ExtendedValueKind kind = this.GetRawValue(ordinal).Type;
		if (((TableBase)this.currentTable)[ordinal].IsPrimaryKey && kind == default(ExtendedValueKind))
		{
			return ExtendedValueKind.Int64;
		}
		return kind;
	}

	/// <summary>
	/// Wal and Journal origins pick the journal provider, Database and Freelist the database
	/// provider; both are null unless built at Normal priority with journal assembling.
	/// </summary>
	public IByteProvider ActiveBytes
	{
		get
		{
			if (IsJournalOrigin(this.Origin))
			{
				return this._encryptedWalHeader;
			}
			return this._encryptedHeader;
		}
	}

	private static bool IsJournalOrigin(SQLiteOrigin origin)
	{
		return origin == SQLiteOrigin.Wal || origin == SQLiteOrigin.Journal;
	}

	/// <summary>
	/// Rejects negative indices, no selected table and indices at or beyond RowCount.
	/// </summary>
	private bool IsRowInRange(long rowIndex)
	{
		if (rowIndex < 0L || this.currentTable == null)
		{
			return false;
		}
		return rowIndex < this.currentTable.RowCount;
	}

	public long CurrentOffset
	{
		get
		{
			return this.currentRow?.Offset ?? -1L;
		}
	}

	public long CurrentRecordLength
	{
		get
		{
			return this.currentRow?.Length ?? -1L;
		}
	}

	/// <summary>
	/// Reset at the start of each MoveToRow and set when that row could not be decoded.
	/// </summary>
	public bool HasPendingRow { get; private set; }

	public override bool GetBoolean(int ordinal)
	{
		return Cast<bool>(this.ConvertValue(ordinal, DbType.Boolean));
	}

	public override byte GetByte(int ordinal)
	{
		return Cast<byte>(this.ConvertValue(ordinal, DbType.Byte));
	}

	/// <summary>
	/// Copies length bytes from the raw value starting at dataOffset and returns the requested
	/// length; Array.Copy throws when either range runs past its array.
	/// </summary>
	public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
	{
		if (this.IsOrdinalOutOfRange(ordinal))
		{
			return 0L;
		}
		Array.Copy(this.GetRawValue(ordinal).Data, dataOffset, buffer, (long)bufferOffset, (long)length);
		return (long)length;
	}

	public override char GetChar(int ordinal)
	{
		throw new NotSupportedException();
	}

	public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
	{
		throw new NotSupportedException();
	}

	public override Guid GetGuid(int ordinal)
	{
		throw new NotSupportedException();
	}

	public override short GetInt16(int ordinal)
	{
		return Cast<short>(this.ConvertValue(ordinal, DbType.Int16));
	}

	public override int GetInt32(int ordinal)
	{
		return Cast<int>(this.ConvertValue(ordinal, DbType.Int32));
	}

	public override long GetInt64(int ordinal)
	{
		return Cast<long>(this.ConvertValue(ordinal, DbType.Int64));
	}

	public override DateTime GetDateTime(int ordinal)
	{
		return Cast<DateTime>(this.ConvertValue(ordinal, DbType.DateTime));
	}

	public override string GetString(int ordinal)
	{
		return Cast<string>(this.ConvertValue(ordinal, DbType.String));
	}

	/// <summary>
	/// Ordinals include auto columns: an auto slot yields string.Empty and later ordinals shift
	/// down by the auto ids before them. With auto ids {1}, ordinal 1 gives "" and ordinal 3 reads
	/// raw value 2.
	/// </summary>
	public override object GetValue(int ordinal)
	{
		HashSet<int> autoColumnIds = this.currentTable.AutoColumnIds;
		if (autoColumnIds.Count > 0)
		{
			if (autoColumnIds.Contains(ordinal))
			{
				return string.Empty;
			}
			ordinal -= Enumerable.Count<int>(autoColumnIds, id => id < ordinal);
		}
		if (this.IsOrdinalOutOfRange(ordinal))
		{
			return string.Empty;
		}
		switch (this.GetValueKind(ordinal))
		{
		case ExtendedValueKind.Text:
		case ExtendedValueKind.Pointer:
		case ExtendedValueKind.Array:
		case ExtendedValueKind.Blob:
		case ExtendedValueKind.Integer:
		case ExtendedValueKind.Int64:
			return this.GetInt64(ordinal);
		case ExtendedValueKind.Float:
			return this.GetDouble(ordinal);
		case ExtendedValueKind.Boolean:
			// Returns the reader's cached boxed objects rather than boxing a new value per call.
			return this._boxedZero;
		case ExtendedValueKind.Date:
			return this._boxedOne;
		case ExtendedValueKind.Nested:
			return this.GetString(ordinal);
		default:
			// Kinds without a case here, including Unknown, return the raw bytes.
			return this.GetRawValue(ordinal).Data;
		}
	}

	/// <summary>
	/// Appends each decoded value's bytes, then inserts an empty array at every auto column id, so
	/// list positions line up with GetValue ordinals when the list starts empty. Returns
	/// FieldCount, or -1 with no row.
	/// </summary>
	public int AppendRowBytes(List<byte[]> pageContent)
	{
		if (this.currentRow == null)
		{
			return -1;
		}
		pageContent.AddRange(Enumerable.Select<ColumnValue, byte[]>(this.currentRow.Value, value => value.Data));
		foreach (int num in this.currentTable.AutoColumnIds)
		{
			pageContent.Insert(num, Array.Empty<byte>());
		}
		return this.FieldCount;
	}

	/// <summary>
	/// The array must hold at least FieldCount entries; -1 with no loaded row.
	/// </summary>
	public override int GetValues(object[] values)
	{
		if (this.currentRow == null)
		{
			return -1;
		}
		for (int num = 0; num < this.FieldCount; num++)
		{
			values[num] = this.GetValue(num);
		}
		return this.FieldCount;
	}

	/// <summary>
	/// Missing decoded values come back from GetRawValue as Unknown, so they count as null too.
	/// </summary>
	public override bool IsDBNull(int ordinal)
	{
		return this.IsOrdinalOutOfRange(ordinal) || this.GetValueKind(ordinal) == ExtendedValueKind.Unknown;
	}

	/// <summary>
	/// Goes through the double conversion.
	/// </summary>
	public override decimal GetDecimal(int ordinal)
	{
		return Convert.ToDecimal(this.GetDouble(ordinal));
	}

	public override double GetDouble(int ordinal)
	{
		return Cast<double>(this.ConvertValue(ordinal, DbType.Double));
	}

	public override float GetFloat(int ordinal)
	{
		object value = this.ConvertValue(ordinal, DbType.Single);
		if (value is double)
		{
			return Convert.ToSingle(value);
		}
		return Cast<float>(value);
	}

	public override string GetName(int ordinal)
	{
		if (this.IsOrdinalOutOfRange(ordinal))
		{
			return string.Empty;
		}
		EntryFileCache table = this.currentTable;
		if (table == null)
		{
			return null;
		}
		return ((TableBase)table)[ordinal].ColumnName;
	}

	/// <summary>
	/// Returns the ordinal of the first column that NameMatcher.AreEqual matches, or -1.
	/// </summary>
	public override int GetOrdinal(string name)
	{
		if (string.IsNullOrEmpty(name) || this.currentTable == null)
		{
			return -1;
		}
		foreach (ColumnInfo column in Enumerable.Where<ColumnInfo>(this.currentTable.Columns, c => NameMatcher.AreEqual(c.ColumnName, name)))
		{
			return column.Ordinal;
		}
		return -1;
	}

	public override string GetDataTypeName(int ordinal)
	{
		if (this.IsOrdinalOutOfRange(ordinal))
		{
			return string.Empty;
		}
		if (this.currentTable == null)
		{
			return null;
		}
		return ((TableBase)this.currentTable)[ordinal].Type.Name;
	}

	/// <summary>
	/// Unknown and other unmapped kinds give null.
	/// </summary>
	public override Type GetFieldType(int ordinal)
	{
		if (this.IsOrdinalOutOfRange(ordinal))
		{
			return null;
		}
		switch (this.GetValueKind(ordinal))
		{
		case ExtendedValueKind.Text:
			return typeof(sbyte);
		case ExtendedValueKind.Pointer:
			return typeof(short);
		case ExtendedValueKind.Array:
			return typeof(int);
		case ExtendedValueKind.Blob:
			return typeof(int);
		case ExtendedValueKind.Integer:
			return typeof(long);
		case ExtendedValueKind.Int64:
			return typeof(long);
		case ExtendedValueKind.Float:
			return typeof(double);
		case ExtendedValueKind.Boolean:
			return typeof(bool);
		case ExtendedValueKind.Date:
			return typeof(bool);
		case ExtendedValueKind.Guid:
			return typeof(byte[]);
		case ExtendedValueKind.Nested:
			return typeof(string);
		default:
			return null;
		}
	}

	/// <summary>
	/// Yields through the indexer, so auto columns appear as empty strings.
	/// </summary>
	public override IEnumerator GetEnumerator()
	{
		if (this.currentRow == null)
		{
			yield break;
		}
		for (int i = 0; i < this.FieldCount; i++)
		{
			yield return this[i];
		}
	}

	public ReadOnlyCollection<Extent> Records
	{
		get
		{
			return this._dataDecoder?.UnallocatedSpaces;
		}
	}

	public ReadOnlyCollection<JournalSegment> Indexes
	{
		get
		{
			return this._dataDecoder?.FreeBlocks;
		}
	}

	/// <summary>
	/// -1 at High priority or with no loaded row.
	/// </summary>
	public long CurrentRowId()
	{
		if (this.decoder == PriorityLevel.High)
		{
			return -1L;
		}
		if (this.currentRow == null)
		{
			return -1L;
		}
		return this.currentRow.RowId;
	}

	public bool HasRowAt(long pageNumber)
	{
		return this.currentTable.IsPageTracked(pageNumber);
	}

	public bool IsRowPresent(long pageNumber)
	{
		return this.currentTable.IsRelatedPage(pageNumber);
	}

	public long CurrentIndexInTable()
	{
		if (this.decoder == PriorityLevel.High)
		{
			return -1L;
		}
		if (this.currentRow == null)
		{
			return -1L;
		}
		return this.currentRow.IndexInTable;
	}

	/// <summary>
	/// Orders ids by orderBy, reverses them for descending, then pages: skip 20 and take 10 gives
	/// the 21st to 30th ids.
	/// </summary>
	public IEnumerable<int> GetIndexPage(int skip, int take, string orderBy, bool ascending)
	{
		IEnumerable<int> ids = this.GetRecordIds(orderBy);
		if (!ascending)
		{
			ids = Enumerable.Reverse<int>(ids);
		}
		return Enumerable.Take<int>(Enumerable.Skip<int>(ids, skip), take);
	}

	/// <summary>
	/// An empty name or a matching column picks default or column order; otherwise orderBy is
	/// compared by suffix against ProfileHelper.Format results, trying origin, offset, then row id
	/// order, with default order as fallback.
	/// </summary>
	private IEnumerable<int> GetRecordIds(string orderBy)
	{
		int num = 2;
		if (string.IsNullOrEmpty(orderBy))
		{
			return this._dataDecoder.GetRowIds(this.currentTable, this._walFileStreeam, this.sqliteStream, this._journalPages);
		}
		ColumnInfo column = Enumerable.FirstOrDefault<ColumnInfo>(this.currentTable.Columns, c => NameMatcher.AreEqual(c.ColumnName, orderBy));
		if (column != null)
		{
			return this._dataDecoder.GetOrderedRecordIds(column.Ordinal, this.currentTable, this._walFileStreeam, this.sqliteStream, this._journalPages);
		}
		if (NameMatcher.EndsWith(ProfileHelper.Format("", num), orderBy))
		{
			return this._dataDecoder.GetRowIdsByOrigin(this.currentTable, this._walFileStreeam, this.sqliteStream, this._journalPages);
		}
		if (NameMatcher.EndsWith(ProfileHelper.Format("", num), orderBy))
		{
			return this._dataDecoder.GetRowIdsByOffset(this.currentTable, this._walFileStreeam, this.sqliteStream, this._journalPages);
		}
		if (NameMatcher.EndsWith(ProfileHelper.Format("", num), orderBy))
		{
			return this._dataDecoder.GetRowIdsByRowId(this.currentTable, this._walFileStreeam, this.sqliteStream, this._journalPages);
		}
		return this._dataDecoder.GetRowIds(this.currentTable, this._walFileStreeam, this.sqliteStream, this._journalPages);
	}

	/// <summary>
	/// Uses exact string equality, unlike the NameMatcher used for columns, over Tables, which is
	/// empty when LoadTables failed.
	/// </summary>
	public bool HasTable(string tableName)
	{
		return Enumerable.Any<TableBase>(this.Tables, table => table.TableName.Equals(tableName));
	}

	/// <summary>
	/// A null or empty name throws ArgumentNullException built from BuildMissingTableMessage. The
	/// cache and cursor are reset before the lookup so rows of the previous table are never served.
	/// A failure is logged and clears currentRow.
	/// </summary>
	public void SelectTable(string tableName)
	{
		if (string.IsNullOrEmpty(tableName))
		{
			throw new ArgumentNullException(this.BuildMissingTableMessage());
		}
		if (this._dataDecoder == null)
		{
			this.currentRow = null;
			return;
		}
		try
		{
			this._rowsInMemory.Clear();
			this.rowId = 0L;
			this.currentTable = this._dataDecoder[tableName];
			// Loads the table's column layout, which the getters and ordinal checks rely on.
			this._dataDecoder.ReadTableStructure(this.currentTable, null);
		}
		catch (Exception ex)
		{
			string text = this.MessageWithInfo(this.sQliteDbFile.FullName, this.currentTable, ex);
			((IBasicLogger)this._logger).LogError(text, Array.Empty<object>());
			this.currentRow = null;
		}
	}

	private string BuildMissingTableMessage()
	{
		int num = 14;
		return ProfileHelper.Format("", num) + this.sQliteDbFile.FullName + ProfileHelper.Format("", num);
	}

	public TableBase CurrentTable()
	{
		return this.currentTable;
	}

	public IList<TableBase> Tables
	{
		get
		{
			// A new list on every call, built from the per-table counter keys.
			return Enumerable.ToList<TableBase>(this._rowsOffsets.Keys);
		}
	}

	public SQLiteOrigin Origin
	{
		get
		{
			return this.currentRow?.Origin ?? SQLiteOrigin.Database;
		}
	}

	public bool IsOpen
	{
		get
		{
			// True whenever the decoder was created, even after Close.
			return this._dataDecoder != null;
		}
	}

	/// <summary>
	/// These flags are only stored; nothing in this class reads them.
	/// </summary>
	public bool IsBusy { get; set; }

	public bool IsReadOnly { get; set; }

	public void RaiseChanged()
	{
		this.Changed?.Invoke(this, null);
	}

	public string DatabasePath
	{
		get
		{
			return this.sQliteDbFile.FullName;
		}
	}

	public FileInfo JournalFile
	{
		get
		{
			return this.sQliteWalFile;
		}
	}

	public IByteProvider GetBlobProvider(Extent extent)
	{
		// Reserved extents are read from the journal file, others from the database file, through
		// the lazy raw handles rather than the decrypting streams.
		FileStream stream = extent.IsReserved ? this.JournalStream : this.DatabaseStream;
		if (stream == null)
		{
			return null;
		}
		byte[] buffer = new byte[extent.Length];
		// The lock keeps each seek and read together; the result wraps this copied buffer.
		lock (this._sync)
		{
			stream.Seek(extent.Offset, System.IO.SeekOrigin.Begin);
			stream.Read(buffer, 0, extent.Length);
			return new MemoryByteProvider(buffer);
		}
	}

	/// <summary>
	/// Both indices must be in range; each row comes from the cache or is read without moving the
	/// cursor, and false is returned when either cannot be read, otherwise the result of
	/// HasSameValues.
	/// </summary>
	internal bool TryFindRecordIndex(long firstRow, long secondRow)
	{
		if (!this.IsRowInRange(firstRow) || !this.IsRowInRange(secondRow))
		{
			return false;
		}
		CellRecord firstRecord;
		if (!this._rowsInMemory.TryGetValue(firstRow, out firstRecord) && !this.TryReadRecord(firstRow, out firstRecord))
		{
			return false;
		}
		CellRecord secondRecord;
		if (!this._rowsInMemory.TryGetValue(secondRow, out secondRecord) && !this.TryReadRecord(secondRow, out secondRecord))
		{
			return false;
		}
		return firstRecord.HasSameValues(secondRecord);
	}

	/// <summary>
	/// No row, or an index beyond the decoded values, gives an empty Unknown value instead of
	/// throwing.
	/// </summary>
	private ColumnValue GetRawValue(int ordinal)
	{
		if (this.currentRow == null || ordinal < 0 || ordinal >= this.currentRow.Value.Count)
		{
			return new ColumnValue(Array.Empty<byte>(), ExtendedValueKind.Unknown);
		}
		return this.currentRow.Value[ordinal];
	}

	public bool IsRecordWithinRange(long pageNumber, long recordIndex)
	{
		return recordIndex >= this.currentTable.GetPageMapping(pageNumber);
	}

	private FileInfo sQliteDbFile;

	/// <summary>
	/// Decoding stream, possibly a decrypting wrapper, shared with the decoder and repositioned by
	/// every row read.
	/// </summary>
	private FileStream sqliteStream;

	private FileInfo sQliteWalFile;

	private FileStream _walFileStreeam;

	private FileStream _dbFileStream;

	private FileStream _walRandomStream;

	private IByteProvider _encryptedHeader;

	private IByteProvider _encryptedWalHeader;

	public readonly JournalType Journal = JournalType.None;

	/// <summary>
	/// Keyed by row index; cleared on SelectTable and when it grows past MaxCachedRows.
	/// </summary>
	private readonly Dictionary<long, CellRecord> _rowsInMemory = new Dictionary<long, CellRecord>();

	private const int MaxCachedRows = 50000;

	/// <summary>
	/// Index of the next row Read will load.
	/// </summary>
	private long rowId;

	private readonly PriorityLevel decoder;

	/// <summary>
	/// Running IndexInTable counter per table; its keys also form Tables and are disposed in
	/// Dispose.
	/// </summary>
	private readonly Dictionary<TableBase, long> _rowsOffsets;

	private CellRecord currentRow;

	private EntryFileCache currentTable;

	/// <summary>
	/// 0 while open, 1 once Close has run; changed only through Interlocked.
	/// </summary>
	private int _isClosed;

	private readonly ITaskLogger _logger;

	private readonly IProgressSink _progressSink;

	private readonly bool _sqliteParseWal;

	private readonly byte[] _pageKeyBytes;

	private readonly IReadOnlyList<FrameRecordBase> _journalPages;

	private readonly SQLiteDatabaseReader _dataDecoder;

	private readonly object _boxedZero = 0;

	private readonly object _boxedOne = 1;

	/// <summary>
	/// Shared by Close, Dispose and GetBlobProvider.
	/// </summary>
	private readonly object _sync = new object();

	private readonly ConfigValueReader _valueReader = new ConfigValueReader();
}
