/*
 * Streams hash values out of an SQLite file whose METADATA table holds md5, sha1 and/or sha256
 * columns. The constructor checks the file, opens a read-only connection, finds which of those
 * columns exist and keeps one reader open over a SELECT of just those columns. Each GetHashEntries
 * call then consumes one row, and the finished flag flips once rows run out. Dispose releases the
 * reader, command and connection that the constructor opened.
 */
using EvidenceCenter.Database.Sqlite;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using Fennetor.Core.Analyzers;
using Fennetor.IO;
using Fennetor.IO.Model;

internal sealed class SqliteHashMetadataReader : HashListLoader
{
	public SqliteHashMetadataReader(string path) : base(path)
	{
		this.path = path;
		// When the file is not usable, connection, command and reader stay null and columnCount
		// stays zero.
		if (this.IsAvailable())
		{
			string connectionString = SqliteHashMetadataReader.BuildConnectionString(path);
			this.connection = new SQLiteConnection(connectionString);
			this.connection.Open();
			// The connection must already be open here because GetSupportedTypes queries it. The
			// list order (md5, sha1, sha256) fixes the SELECT column order; with md5 and sha256
			// present this builds "SELECT md5, sha256 FROM METADATA".
			IReadOnlyCollection<HashAlgorithmType> readOnlyCollection = this.GetSupportedTypes();
			this.columnCount = readOnlyCollection.Count;
			string arg = string.Join(", ", from hashType in readOnlyCollection
			select SqliteHashMetadataReader.ColumnNames[hashType]);
			string commandText = "SELECT " + arg + " FROM METADATA";
			this.command = new SQLiteCommand(commandText, this.connection);
			this.reader = this.command.ExecuteReader();
		}
	}

	protected override bool IsAvailable()
	{
		using (FileInfo fileInfo = FileInfoModel.Create(this.path, 0UL, 0UL))
		{
			// A failed header check returns false before any SQLite connection is attempted.
			if (fileInfo == null || !SqliteHeaderCheck.IsSqliteFile(fileInfo))
			{
				return false;
			}
		}
		bool result;
		// Uses a short-lived second connection; any row from the sqlite_master query means a table
		// named METADATA exists.
		using (SQLiteConnection sqliteConnection = new SQLiteConnection(SqliteHashMetadataReader.BuildConnectionString(this.path)))
		{
			sqliteConnection.Open();
			using (SQLiteCommand sqliteCommand = new SQLiteCommand(SqliteHashMetadataReader.TableExistsQuery, sqliteConnection))
			{
				using (SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
				{
					result = sqliteDataReader.HasRows;
				}
			}
		}
		return result;
	}

	protected override bool CanLoad()
	{
		// Reports the flag written by SetReady, which GetHashEntries sets once the reader is
		// exhausted.
		return this.finished;
	}

	protected override void SetReady(bool value)
	{
		this.finished = value;
	}

	protected override IReadOnlyCollection<HashAlgorithmType> GetSupportedTypes()
	{
		List<HashAlgorithmType> list = new List<HashAlgorithmType>();
		if (this.HasColumn(this.connection, "METADATA", "md5"))
		{
			list.Add(HashAlgorithmType.MD5);
		}
		if (this.HasColumn(this.connection, "METADATA", "sha1"))
		{
			list.Add(HashAlgorithmType.SHA1);
		}
		if (this.HasColumn(this.connection, "METADATA", "sha256"))
		{
			list.Add(HashAlgorithmType.SHA256);
		}
		return list;
	}

	protected override IEnumerable<Tuple<HashAlgorithmType, string>> GetHashEntries()
	{
		// Each call advances the shared reader by exactly one row, so callers keep calling until
		// the ready flag is set.
		if (this.reader.IsClosed || !this.reader.Read())
		{
			this.SetReady(true);
			return Enumerable.Empty<Tuple<HashAlgorithmType, string>>();
		}
		List<Tuple<HashAlgorithmType, string>> list = new List<Tuple<HashAlgorithmType, string>>();
		int num = 0;
		while (num < this.columnCount)
		{
			string name = this.reader.GetName(num);
			// Column names come back as selected, so they map back through HashTypesByColumn to
			// the matching enum value.
			HashAlgorithmType key = SqliteHashMetadataReader.HashTypesByColumn[name];
			// NULL cells are skipped; a row ("ab12", NULL) over md5 and sha256 yields only (MD5,
			// "AB12").
			if (!this.reader.IsDBNull(num))
			{
				string item = this.reader.GetString(num).ToUpperInvariant();
				list.Add(Tuple.Create<HashAlgorithmType, string>(key, item));
			}
			num++;
		}
		return list;
	}

	private bool HasColumn(SQLiteConnection connection, string tableName, string columnName)
	{
		using (SQLiteCommand sqliteCommand = new SQLiteCommand("PRAGMA table_info(" + tableName + ")", connection))
		{
			using (SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
			{
				int ordinal = sqliteDataReader.GetOrdinal("Name");
				while (sqliteDataReader.Read())
				{
					if (sqliteDataReader.GetString(ordinal).Equals(columnName))
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	private static string BuildConnectionString(string path)
	{
		// Opens the file read-only, and the immutable URI flag tells SQLite the file will not
		// change while it is open.
		return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Data Source=\"{0}\";Version=3;uri=immutable:1;BinaryGUID=False;Read Only=True", path);
	}

	public override void Dispose()
	{
		// Nested using blocks dispose reader, then command, then connection; C# using accepts the
		// null fields left by an unavailable file.
		using (this.connection)
		{
			using (this.command)
			{
				using (this.reader)
				{
				}
			}
		}
	}

	private const string ConnectionStringFormat = "Data Source=\"{0}\";Version=3;uri=immutable:1;BinaryGUID=False;Read Only=True";

	private const string MetadataTable = "METADATA";

	private const string Md5Column = "md5";

	private const string Sha1Column = "sha1";

	private const string Sha256Column = "sha256";

	private static readonly string TableExistsQuery = "SELECT name FROM sqlite_master WHERE type = 'table' AND name = 'METADATA'";

	private static readonly IReadOnlyDictionary<HashAlgorithmType, string> ColumnNames = new Dictionary<HashAlgorithmType, string>
	{
		{
			HashAlgorithmType.MD5,
			"md5"
		},
		{
			HashAlgorithmType.SHA1,
			"sha1"
		},
		{
			HashAlgorithmType.SHA256,
			"sha256"
		}
	};

	private static readonly IReadOnlyDictionary<string, HashAlgorithmType> HashTypesByColumn = new Dictionary<string, HashAlgorithmType>
	{
		{
			"md5",
			HashAlgorithmType.MD5
		},
		{
			"sha1",
			HashAlgorithmType.SHA1
		},
		{
			"sha256",
			HashAlgorithmType.SHA256
		}
	};

	private readonly string path;

	private readonly SQLiteConnection connection;

	private readonly SQLiteCommand command;

	private readonly SQLiteDataReader reader;

	private readonly int columnCount;

	private bool finished;
}
