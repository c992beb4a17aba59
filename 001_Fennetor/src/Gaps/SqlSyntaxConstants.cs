using System;
using System.Collections.Generic;

/// <summary>
/// What the native SQLite reader matches: the 16-byte header string that opens a database file,
/// the quote pairs an identifier of a CREATE statement may stand in, and the .NET type read for
/// a declared column type (by SQLite's type affinity; any other name is read as bytes).
/// </summary>
internal static class SqlSyntaxConstants
{
    public static readonly byte[] HeaderBytes = SqliteHeaderCheck.SqliteHeader;

    public static readonly IReadOnlyDictionary<char, char> IdentifierQuotes = new Dictionary<char, char>
    {
        { '"', '"' },
        { '\'', '\'' },
        { '`', '`' },
        { '[', ']' }
    };

    public static readonly IReadOnlyDictionary<string, Type> TypeNameMap = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
    {
        { "INTEGER", typeof(long) },
        { "INT", typeof(long) },
        { "BIGINT", typeof(long) },
        { "SMALLINT", typeof(long) },
        { "TINYINT", typeof(long) },
        { "TEXT", typeof(string) },
        { "VARCHAR", typeof(string) },
        { "CHAR", typeof(string) },
        { "NVARCHAR", typeof(string) },
        { "CLOB", typeof(string) },
        { "REAL", typeof(double) },
        { "FLOAT", typeof(double) },
        { "DOUBLE", typeof(double) },
        { "BLOB", typeof(byte[]) }
    };
}
