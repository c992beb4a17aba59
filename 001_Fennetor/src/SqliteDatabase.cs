using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Model;

/// <summary>
/// An SQLite file opened read-only to test whether it holds the tables and columns an analyzer
/// looks for. A file that is no SQLite database does not open (null).
/// </summary>
public sealed class SqliteDatabase : IDisposable
{
    private const string TableNamesQuery = "SELECT name FROM sqlite_master WHERE type = 'table'";

    private const string ColumnNamesQuery = "SELECT name FROM pragma_table_info(@table)";

    private readonly ITaskLogger options;

    private SQLiteConnection connection;

    private HashSet<string> tableNames;

    private SqliteDatabase(SQLiteConnection connection, ITaskLogger options)
    {
        this.connection = connection;
        this.options = options;
    }

    public static SqliteDatabase OpenFileWithOptions(FileInfo file, ITaskLogger options)
    {
        if (file == null || !file.Exists)
        {
            return null;
        }
        SQLiteConnection connection = SqliteConnectionHelper.OpenFileConnection(file);
        if (connection == null)
        {
            return null;
        }
        SqliteDatabase database = new SqliteDatabase(connection, options);
        // The schema is read at once: a file that is not a database fails here.
        if (!database.TryReadTableNames())
        {
            database.Dispose();
            return null;
        }
        return database;
    }

    public static bool FileContainsTable(FileInfo file, string tableName, ITaskLogger options)
    {
        using (SqliteDatabase database = OpenFileWithOptions(file, options))
        {
            return database != null && database.ContainsTable(tableName);
        }
    }

    public static bool FileContainsAllTables(FileInfo file, IEnumerable<string> tableNames, ITaskLogger options)
    {
        using (SqliteDatabase database = OpenFileWithOptions(file, options))
        {
            return database != null && tableNames.All(database.ContainsTable);
        }
    }

    /// <summary>
    /// True when the file holds the table with every one of the columns.
    /// </summary>
    public static bool FileContainsTableMatching(FileInfo file, string tableName, string[] columns, ITaskLogger options)
    {
        using (SqliteDatabase database = OpenFileWithOptions(file, options))
        {
            return database != null && database.ContainsTable(tableName) && database.ContainsAllTables(tableName, columns);
        }
    }

    public static bool DatabaseContainsTable(string path, string tableName, ITaskLogger options)
    {
        using (FileInfo file = FileInfoModel.Create(path, 0UL, 0UL))
        {
            return FileContainsTable(file, tableName, options);
        }
    }

    /// <summary>
    /// Table names compare without case, as SQLite compares them.
    /// </summary>
    public bool ContainsTable(string tableName)
    {
        return !string.IsNullOrEmpty(tableName) && tableNames != null && tableNames.Contains(tableName);
    }

    /// <summary>
    /// True when the table has every one of the columns.
    /// </summary>
    public bool ContainsAllTables(string tableName, string[] columns)
    {
        if (connection == null || string.IsNullOrEmpty(tableName))
        {
            return false;
        }
        try
        {
            HashSet<string> columnNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (SQLiteCommand command = new SQLiteCommand(ColumnNamesQuery, connection))
            {
                command.Parameters.AddWithValue("@table", tableName);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columnNames.Add(reader.GetString(0));
                    }
                }
            }
            return columns.All(columnNames.Contains);
        }
        catch (SQLiteException e)
        {
            ((IBasicLogger)options)?.Trace("Cannot read the columns of table '{0}': {1}", tableName, e.Message);
            return false;
        }
    }

    private bool TryReadTableNames()
    {
        try
        {
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (SQLiteCommand command = new SQLiteCommand(TableNamesQuery, connection))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    names.Add(reader.GetString(0));
                }
            }
            tableNames = names;
            return true;
        }
        catch (SQLiteException e)
        {
            ((IBasicLogger)options)?.Trace("Cannot read the tables of '{0}': {1}", connection.FileName, e.Message);
            return false;
        }
    }

    public void Dispose()
    {
        SQLiteConnection current = connection;
        connection = null;
        current?.Dispose();
    }
}
