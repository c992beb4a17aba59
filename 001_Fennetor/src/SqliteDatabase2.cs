/*
 * Opens an SQLite database file through a page-level reader and maps its table rows onto plain
 * objects by reflection. Opening checks that the file exists and probes its header, decrypting
 * pages first when a password is given, then builds a SqliteDataReader that the instance keeps
 * until Dispose. Query walks a table through a duplicate of that reader and fills members marked
 * with BackingFieldColumnAttribute. It reconciles live rows with WAL or rollback-journal copies of
 * the same row id, then appends records recovered by the type's own resolver. Dispose releases the
 * reader and, when the instance owns it, the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Model;
using SQLiteStructure = EvidenceCenter.NativeSQLiteParsing.SQLiteStructure;
using FileInfo = Fennetor.IO.FileInfo;
using FileStream = Fennetor.IO.FileStream;

public class SqliteDatabase2 : IDisposable
{
	/// <summary>
	/// Logger for every Trace call made by instance methods.
	/// </summary>
	private readonly ITaskLogger options;
	/// <summary>
	/// Set only when the opener passed ownsFile, otherwise null; GetDatabaseFile then returns null,
	/// Dispose leaves the caller's file alone, and ReadCarvedRecords falls back to
	/// reader.DatabaseFile.
	/// </summary>
	private FileInfo file;
	/// <summary>
	/// Shared reader for the instance; Query reads through a duplicate of it, and it is set to null
	/// by Dispose, which the null checks in the query methods rely on.
	/// </summary>
	private SqliteDataReader reader;
	/// <summary>
	/// When false, Query yields every table row directly and skips the WAL and rollback
	/// reconciliation.
	/// </summary>
	private readonly bool resolveJournalRecords;

	/// <summary>
	/// Instances are created only through OpenFileWithContext, which always passes true for journal
	/// resolution.
	/// </summary>
	private SqliteDatabase2(FileInfo file, SqliteDataReader reader, ITaskLogger options, bool resolveJournalRecords = true)
	{
		this.file = file;
		this.reader = reader;
		this.options = options;
		this.resolveJournalRecords = resolveJournalRecords;
	}

	/// <summary>
	/// Returns the name from the first TableNameAttribute on the type (inherited ones included), or
	/// an empty string when the type has none.
	/// </summary>
	private static string GetTableName<T>()
	{
		foreach (var attribute in typeof(T).GetCustomAttributes(true))
		{
			if (!(attribute is TableNameAttribute attr))
				continue;

			return attr.Name;
		}

		return string.Empty;
	}

	/// <summary>
	/// A null result means the member is not mapped to any column.
	/// </summary>
	private static BackingFieldColumnAttribute GetColumnAttribute(MemberInfo member)
	{
		foreach (var attribute in member.GetCustomAttributes(true))
		{
			if (!(attribute is BackingFieldColumnAttribute attr))
				continue;

			return attr;
		}

		return null;
	}

	/// <summary>
	/// An unmapped member is traced and gives an empty name, which ReadValue treats as "skip this
	/// member".
	/// </summary>
	private string GetColumnName(MemberInfo member)
	{
		var attr = GetColumnAttribute(member);

		if (attr == null)
		{
			Trace(ProfileHelper.TransformText("", 12), member.Name);
			return string.Empty;
		}

		return attr.Name;
	}

	/// <summary>
	/// Public instance fields come first, then public properties, and only those carrying a column
	/// attribute; MapRecord assigns them in this order.
	/// </summary>
	private IEnumerable<MemberInfo> GetMappedMembers<T>()
	{
		foreach (var field in typeof(T).GetFields())
		{
			if (GetColumnAttribute(field) != null)
				yield return field;
		}

		foreach (var property in typeof(T).GetProperties())
		{
			if (GetColumnAttribute(property) != null)
				yield return property;
		}
	}

	/// <summary>
	/// No conversion is attempted: null, DBNull, or a value of another type all give default. For
	/// example, a long read for T = byte[] yields null.
	/// </summary>
	private static T ConvertValue<T>(object value)
	{
		return value == null
			? default
			: value is System.DBNull
				? default
				: value is T
					? (T)value
					: default;
	}

	/// <summary>
	/// Null is the "leave the member unchanged" signal: it is returned for unmapped members, a
	/// negative ordinal, a database NULL, and after any logged exception. A nullable member type is
	/// unwrapped first, so an int? member is read with GetInt32.
	/// </summary>
	private object ReadValue(IDataReader dataReader, Type memberType, MemberInfo member)
	{
		int ordinal;
		Type type;
		Type underlyingType;

		string columnName;

		try
		{
			columnName = GetColumnName(member);

			if (string.IsNullOrEmpty(columnName))
				return null;

			ordinal = dataReader.GetOrdinal(columnName);

			if (ordinal < 0)
				return null;

			type = memberType;
			underlyingType = System.Nullable.GetUnderlyingType(type);

			if (underlyingType != null)
				type = underlyingType;

			if (dataReader.IsDBNull(ordinal))
				return null;

			if (typeof(short) == type)
				return dataReader.GetInt16(ordinal);

			if (typeof(int) == type)
				return dataReader.GetInt32(ordinal);

			if (typeof(long) == type)
				return dataReader.GetInt64(ordinal);

			if (typeof(double) == type)
				return dataReader.GetDouble(ordinal);

			if (typeof(float) == type)
				return dataReader.GetFloat(ordinal);

			if (typeof(string) == type)
				return dataReader.GetString(ordinal);

			if (typeof(byte[]) == type)
				return ConvertValue<byte[]>(dataReader.GetValue(ordinal));

			if (typeof(DateTime) == type)
				return dataReader.GetDateTime(ordinal);

			if (typeof(bool) == type)
				return dataReader.GetBoolean(ordinal);

			// Any other member type gets the raw column value as returned by GetValue.
			return ConvertValue<object>(dataReader.GetValue(ordinal));
		}
		catch (SQLiteException e)
		{
			// Logs the instance's database file, not anything taken from the dataReader argument.
			Trace(ProfileHelper.TransformText("", 16), e, reader.DatabaseFile.FullName);
		}
		catch (System.Exception e)
		{
			Trace(ProfileHelper.TransformText("", 16), e, reader.DatabaseFile.FullName);
		}

		return null;
	}

	private void Trace(string message, params object[] args)
	{
		TraceTo(options, message, args);
	}

	/// <summary>
	/// Static so the static open methods can log before any instance exists.
	/// </summary>
	private static void TraceTo(ITaskLogger logger, string message, params object[] args)
	{
		logger
			.Trace(message, args);
	}

	/// <summary>
	/// Storage names a backing member, looked up among instance members, public or not, property
	/// before field. For example, a column attribute on property Name with Storage "_name" makes
	/// the value go straight into field _name, bypassing the property setter. Null comes back when
	/// neither is found.
	/// </summary>
	private MemberInfo ResolveStorageMember<T>(MemberInfo member)
	{
		string storage;

		storage = GetColumnAttribute(member)
			.Storage;

		if (string.IsNullOrEmpty(storage))
			return member;

		var prop = typeof(T).GetProperty(storage, BindingFlags.Instance
												   | BindingFlags.NonPublic
												   | BindingFlags.Public);

		if (prop != null)
			return prop;

		var field = typeof(T).GetField(storage, BindingFlags.Instance
												| BindingFlags.NonPublic
												| BindingFlags.Public);

		return field;
	}

	/// <summary>
	/// False only when the storage member cannot be found; a storage member that is neither
	/// property nor field still reports true.
	/// </summary>
	private bool SetMemberValue<T>(T target, MemberInfo member, object value)
	{
		MemberInfo storage;

		storage = ResolveStorageMember<T>(member);

		if (storage == null)
		{
			Trace(ProfileHelper.TransformText("", 0), member.Name);
			return false;
		}

		if (storage is PropertyInfo prop)
		{
			prop.SetValue(target, value, null);
			return true;
		}

		if (storage is FieldInfo field)
		{
			field.SetValue(target, value);
			return true;
		}

		return true;
	}

	/// <summary>
	/// False when no value was read, so the property keeps whatever the constructor gave it.
	/// </summary>
	private bool SetPropertyValue<T>(T target, PropertyInfo property, IDataReader dataReader)
	{
		object value;

		value = ReadValue(dataReader, property.PropertyType, property);

		if (value == null)
			return false;

		return SetMemberValue(target, property, value);
	}

	/// <summary>
	/// Same contract as SetPropertyValue, for fields.
	/// </summary>
	private bool SetFieldValue<T>(T target, FieldInfo field, IDataReader dataReader)
	{
		object value;

		value = ReadValue(dataReader, field.FieldType, field);

		if (value == null)
			return false;

		return SetMemberValue(target, field, value);
	}

	/// <summary>
	/// Sets a member found by a fixed name, property before field, and returns false when the type
	/// declares none. Record types therefore opt into provenance values by declaring members with
	/// these names. A declared member whose type cannot hold TValue makes reflection's SetValue
	/// throw.
	/// </summary>
	private bool SetNamedValue<T, TValue>(T target, TValue value, string memberName)
	{
		PropertyInfo prop = typeof(T).GetProperty(memberName, BindingFlags.Instance
											| BindingFlags.NonPublic
											| BindingFlags.Public);
		if (prop != null)
		{
			prop.SetValue(target, value, null);
			return true;
		}

		FieldInfo field = typeof(T).GetField(memberName, BindingFlags.Instance
												| BindingFlags.NonPublic
												| BindingFlags.Public);
		if (field != null)
		{
			field.SetValue(target, value);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Creates a fresh T and fills each mapped member, ignoring whether each set succeeded. Members
	/// from GetMappedMembers are only fields and properties, so the default branch traces only
	/// other member kinds.
	/// </summary>
	private T MapRecord<T>(IDataReader dataReader, IList<MemberInfo> members)
		where T : class, new()
	{
		var result = new T();

		foreach (var information in members)
		{
			switch (information)
			{
				case PropertyInfo prop:
					SetPropertyValue(result, prop, dataReader);
					break;

				case FieldInfo field:
					SetFieldValue(result, field, dataReader);
					break;

				default:
					Trace(ProfileHelper.TransformText("", 2), information.Name);
					continue;
			}
		}

		return result;
	}

	/// <summary>
	/// Turns exceptions into an error code: Ok with a reader on success, the exception's ResultCode
	/// for SQLiteException, Unknown for anything else; dataReader is null on every failure.
	/// </summary>
	private static SQLiteErrorCode ExecuteReader(SQLiteCommand command, ITaskLogger logger, out SQLiteDataReader dataReader)
	{
		SQLiteErrorCode result;
		try
		{
			dataReader = command.ExecuteReader();
			result = SQLiteErrorCode.Ok;
		}
		catch (SQLiteException e)
		{
			dataReader = null;
			TraceTo(logger, ProfileHelper.TransformText("", 8), e);

			result = e.ResultCode;
		}
		catch (System.Exception e)
		{
			dataReader = null;
			TraceTo(logger, ProfileHelper.TransformText("", 8), e);

			result = SQLiteErrorCode.Unknown;
		}

		return result;
	}

	#region Public

	/// <summary>
	/// The FileInfo is built here, so the path overloads open it as owned and dispose it with the
	/// instance.
	/// </summary>
	public static SqliteDatabase2 OpenPath(string path, byte[] password = null)
	{
		return OpenPathWithContext(path, AppServices.PrimaryStore, null, password);
	}

	public static SqliteDatabase2 OpenPathWithContext(string path, ITaskLogger logger, PriorityLevel? priority = null, byte[] password = null)
	{
		return OpenFileWithContext(FileInfoModel.Create(path, 0ul, 0ul), logger, priority, true, password);
	}

	/// <summary>
	/// The caller keeps ownership of databaseFile.
	/// </summary>
	public static SqliteDatabase2 OpenFile(FileInfo databaseFile, byte[] password = null)
	{
		return OpenFileWithContext(databaseFile, AppServices.PrimaryStore, null, false, password);
	}

	/// <summary>
	/// Each failure is logged and returns null instead of throwing; priority defaults to Normal.
	/// </summary>
	public static SqliteDatabase2 OpenFileWithContext(
		FileInfo databaseFile,
		ITaskLogger logger,
		PriorityLevel? priority = null,
		bool ownsFile = false,
		byte[] password = null)
	{
		FileStream stream;
		SqliteDataReader databaseReader;
		string path;

		if (databaseFile == null)
		{
			logger.LogError(ProfileHelper.TransformText("", 18));
			return null;
		}

		if (!databaseFile.Exists)
		{
			logger.LogError(ProfileHelper.TransformText("", 18), databaseFile.FullName);
			return null;
		}

		path = databaseFile.FullName;
		// A null stream means the open failed and was already logged by the handler.
		stream = ExceptionHelper.SafeLoggedHandler<FileStream>(logger, () => databaseFile.OpenRead(), null, null, null);

		if (stream == null)
		{
			logger.LogError(ProfileHelper.TransformText("", 18), path);
			return null;
		}

		// Wraps the stream so the header check sees decrypted pages.
		if (password != null)
			stream = new LegacyPageReader(stream, new PageDecryptor(password), new Fennetor.IO.MemoryStream(), false);

		try
		{
			// A file that fails the header check is only traced, not logged as an error.
			if (!SqliteHeaderCheck.IsSqliteFile(stream))
			{
				TraceTo(logger, ProfileHelper.TransformText("", 18), path);

				return null;
			}

			// Rewinding must land at position 0, or the file is rejected.
			if (stream.Seek(0, SeekOrigin.Begin) != 0)
			{
				logger.LogError(ProfileHelper.TransformText("", 18), path);

				return null;
			}
		}
		finally
		{
			// The stream serves only as a probe and is disposed on every path; SqliteDataReader
			// receives the file and password and reads the file itself.
			stream?.Dispose();
		}

		var priorityLevel = PriorityLevel.Normal;

		if (priority.HasValue)
			priorityLevel = priority.Value;

		databaseReader = ExceptionHelper.SafeLoggedHandler<SqliteDataReader>(logger,
			() => new SqliteDataReader(databaseFile, priorityLevel, logger, null, false, password),
			null,
			null,
			null);

		if (databaseReader == null)
			return null;

		// The file is handed over only when owned, which decides whether Dispose releases it.
		return new SqliteDatabase2(ownsFile ? databaseFile : null, databaseReader, logger, true);
	}

	#endregion

	/// <summary>
	/// Matching is case-sensitive string equality; any exception is logged and gives false.
	/// </summary>
	public bool TableExists(string tableName)
	{
		if (string.IsNullOrEmpty(tableName))
		{
			return false;
		}

		return ExceptionHelper.SafeLoggedHandler<bool>(options, () => TableExistsCore(tableName), false, null, null);
	}

	private bool TableExistsCore(string tableName)
	{
		if (reader != null)
		{
			return reader.Tables
						 .Any(table => tableName.Equals(table.TableName));
		}

		return false;
	}

	public bool HasColumn(string tableName, string columnName)
	{
		if (string.IsNullOrEmpty(tableName))
		{
			return false;
		}

		if (string.IsNullOrEmpty(columnName))
		{
			return false;
		}

		return ExceptionHelper.SafeLoggedHandler<bool>(options, () => HasColumnCore(tableName, columnName), false, null, null);
	}

	/// <summary>
	/// Uses the first table whose name matches exactly.
	/// </summary>
	private bool HasColumnCore(string tableName, string columnName)
	{
		if (reader != null)
		{
			TableBase table = reader.Tables
										  .FirstOrDefault(candidate => tableName.Equals(candidate.TableName));
			if (table == null)
			{
				return false;
			}

			return table.HasColumn(columnName);
		}

		return false;
	}

	/// <summary>
	/// Returns the reader's list as is; reader is null after Dispose.
	/// </summary>
	public IList<TableBase> GetTables()
	{
		return reader.Tables;
	}

	/// <summary>
	/// Table names are produced lazily from the reader's table list.
	/// </summary>
	public IEnumerable<string> QueryAll()
	{
		if (reader != null)
		{
			return reader.Tables
						 .Select(table => table.TableName);
		}

		return Array.Empty<string>();
	}

	/// <summary>
	/// After mapping columns, stamps provenance through the conventionally named members: origin,
	/// byte offset, record length, row id, index in table, and IsActual from the caller.
	/// </summary>
	private T CreateRecord<T>(SqliteDataReader source, IList<MemberInfo> members, bool inMemoryCreatedRealtime)
		where T : class, new()
	{
		var result = MapRecord<T>(source, members);

		SetNamedValue<T, EvidenceCenter.Base.ArtifactPathes.SQLiteOrigin>(result,
			source.Origin,
			"SQLiteItemOrigin");

		SetNamedValue<T, long>(result,
			source.CurrentOffset,
			"Offset");

		SetNamedValue<T, long>(result,
			source.CurrentRecordLength,
			"Length");

		SetNamedValue<T, long>(result,
			source.CurrentRowId(),
			"RowId");

		SetNamedValue<T, long>(result,
			source.CurrentIndexInTable(),
			"IndexInTable");

		SetNamedValue<T, bool>(result,
			inMemoryCreatedRealtime,
			"IsActual");

		return result;
	}

	/// <summary>
	/// Reads rows through a duplicate of the shared reader, so the shared reader is not moved. When
	/// journal resolution is on and HasRowAt reports a row for the row id, WAL rows are collected
	/// for a second pass, rollback rows go through CreateRollbackRecord, and in a database without
	/// a journal such rows yield nothing. Every other row is yielded at once. Carved records are
	/// appended even when the table is missing or the reader is null.
	/// </summary>
	public IEnumerable<T> Query<T>(string tableName)
		where T : class, new()
	{
		var rowIndexes = new Dictionary<long, long>();
		var walRecords = new Dictionary<long, List<long>>();
		var members = GetMappedMembers<T>().ToList();

		if (reader != null && reader.HasTable(tableName))
		{
			using (var tableReader = SqliteDataReader.Duplicate(reader))
			{
				var isRollback = tableReader.Journal == SQLiteStructure.JournalType.RollbackJournal;
				var isWal = tableReader.Journal == SQLiteStructure.JournalType.Wal;
				var isPlain = !isWal && !isRollback;

				tableReader.SelectTable(tableName);

				while (tableReader.Read())
				{
					var origin = tableReader.Origin;
					var rowId = tableReader.CurrentRowId();

					if (resolveJournalRecords && tableReader.HasRowAt(rowId))
					{
						if (isWal)
						{
							TrackWalRecord(rowId, tableReader, walRecords);
						}
						else if (isRollback)
						{
							var record = CreateRollbackRecord<T>(rowId, members, origin, tableReader, rowIndexes);

							if (record != null)
								yield return record;
						}

						continue;
					}

					// IsActual is true for a database without a journal, for rollback rows from
					// the main database, and for WAL rows missing from the present rows but within
					// range of their index.
					yield return CreateRecord<T>(tableReader,
						members,
						isPlain
						|| IsRollbackDatabaseRecord(isRollback, tableReader.Origin)
						|| IsDeletedWalRecord(isWal, tableReader, rowId));
				}

				// Second pass: collected WAL records are revisited by index, grouped by row id in
				// dictionary order, and IsActual uses the same absent-but-within-range test as
				// IsDeletedWalRecord.
				foreach (var recordIndexes in walRecords.Values)
				{
					foreach (var recordIndex in recordIndexes)
					{
						tableReader.MoveToRow(recordIndex);
						var rowId = tableReader.CurrentRowId();

						yield return CreateRecord<T>(tableReader,
							members,
							!tableReader.IsRowPresent(rowId)
							&& tableReader.IsRecordWithinRange(rowId, tableReader.CurrentIndexInTable()));
					}
				}
			}
		}

		foreach (var record in ReadCarvedRecords<T>())
			yield return record;
	}

	/// <summary>
	/// True only in rollback mode for a row read from the main database file.
	/// </summary>
	private bool IsRollbackDatabaseRecord(bool isRollback, EvidenceCenter.Base.ArtifactPathes.SQLiteOrigin origin)
	{
		if (isRollback)
		{
			return origin == EvidenceCenter.Base.ArtifactPathes.SQLiteOrigin.DataBase;
		}

		return false;
	}

	/// <summary>
	/// True only in WAL mode, for a row id not currently present whose current index is within
	/// range.
	/// </summary>
	private bool IsDeletedWalRecord(bool isWal, SqliteDataReader source, long rowId)
	{
		if (!isWal)
		{
			return false;
		}

		if (source.IsRowPresent(rowId))
		{
			return false;
		}

		return source.IsRecordWithinRange(rowId, source.CurrentIndexInTable());
	}

	/// <summary>
	/// Keeps, per row id, a list of record indexes. A new index replaces the first listed index
	/// that TryFindRecordIndex matches it to, otherwise it is appended. For example, row id 7 seen
	/// at 12 then 40 ends as [40] if TryFindRecordIndex(40, 12) is true, else as [12, 40].
	/// </summary>
	private void TrackWalRecord(long rowId, SqliteDataReader source, Dictionary<long, List<long>> records)
	{
		long recordIndex = source.CurrentRowIndex;

		if (records.TryGetValue(rowId, out List<long> value))
		{
			bool replaced = false;
			for (int i = 0; i < value.Count; i++)
			{
				if (source.TryFindRecordIndex(recordIndex, value[i]))
				{
					value[i] = recordIndex;
					replaced = true;
					break;
				}
			}

			if (!replaced)
			{
				value.Add(recordIndex);
			}
		}
		else
		{
			records[rowId] = new List<long>
			{
				recordIndex
			};
		}
	}

	/// <summary>
	/// A copy read from the main database records its index and is yielded as actual. For other
	/// copies, the first one seen for a row id is remembered and dropped, and a later one that
	/// matches the known index is dropped too; any other copy is yielded, with IsActual taken from
	/// the current origin. Order matters: for row id 5, a journal copy at index 3 is stored and
	/// dropped, then a database copy at 9 overwrites the index and is yielded.
	/// </summary>
	private T CreateRollbackRecord<T>(long rowId, IList<MemberInfo> members, EvidenceCenter.Base.ArtifactPathes.SQLiteOrigin origin, SqliteDataReader source, Dictionary<long, long> rowIndexes)
		where T : class, new()
	{
		long recordIndex = source.CurrentRowIndex;

		if (origin == EvidenceCenter.Base.ArtifactPathes.SQLiteOrigin.DataBase)
		{
			rowIndexes[rowId] = recordIndex;
			return CreateRecord<T>(source, members, true);
		}

		if (!rowIndexes.TryGetValue(rowId, out long knownIndex))
		{
			rowIndexes[rowId] = recordIndex;
			return default(T);
		}

		if (source.TryFindRecordIndex(recordIndex, knownIndex))
		{
			return default(T);
		}

		return CreateRecord<T>(source, members, source.Origin == EvidenceCenter.Base.ArtifactPathes.SQLiteOrigin.DataBase);
	}

	/// <summary>
	/// The table name comes from T's TableNameAttribute.
	/// </summary>
	public IEnumerable<T> QueryAll<T>()
		where T : class, new()
	{
		var tableName = GetTableName<T>();

		foreach (var record in Query<T>(tableName))
			yield return record;
	}

	/// <summary>
	/// A type opts in by implementing ISequenceProvider&lt;T&gt;; a throwaway instance only
	/// supplies the resolver, which runs over the reader's records and indexes. The owned file is
	/// preferred over the reader's own file. Each yielded record has its origin set to
	/// UnallocatedSpace through a named member.
	/// </summary>
	private IEnumerable<T> ReadCarvedRecords<T>()
		where T : new()
	{
		var provider = new T() as ISequenceProvider<T>;

		if (provider == null)
			yield break;

		var resolver = provider.GetResolver();

		if (resolver == null)
			yield break;

		if (reader == null)
			yield break;

		if (!reader.HasRecords())
			yield break;

		var sourceFile = file ?? reader.DatabaseFile;
		var chunkReader = new FileChunkReader(options, reader.Records, reader.Indexes, sourceFile);

		foreach (var record in resolver(chunkReader, provider))
		{
			SetNamedValue<T, EvidenceCenter.Base.ArtifactPathes.SQLiteOrigin>(record,
				EvidenceCenter.Base.ArtifactPathes.SQLiteOrigin.UnallocatedSpace,
				ProfileHelper.TransformText("", 14));

			yield return record;
		}
	}

	/// <summary>
	/// Null unless the instance owns the file.
	/// </summary>
	public FileInfo GetDatabaseFile()
	{
		return file;
	}

	/// <summary>
	/// Null after Dispose.
	/// </summary>
	public FileInfo GetJournalFile()
	{
		return reader?.JournalFile;
	}

	#region IDisposable Support

	/// <summary>
	/// Fields are cleared before anything is disposed, so later calls see null and a second Dispose
	/// does nothing. The nested finally blocks make the file get disposed even when disposing the
	/// reader throws.
	/// </summary>
	public void Dispose()
	{
		IDisposable currentFile = file;
		try
		{
			IDisposable currentReader = reader;
			try
			{
				reader = null;
				file = null;
			}
			finally
			{
				currentReader?.Dispose();
			}
		}
		finally
		{
			currentFile?.Dispose();
		}
	}

	#endregion
}
