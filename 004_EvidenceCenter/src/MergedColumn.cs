/*
 * Represents a sort key whose value is the first non-null of two or more columns, rendered as
 * nested SQL CASE expressions aliased to the key's column name.
 */
using System;
using System.Linq;

public class MergedColumn : SortKey
{
    private readonly string[] _columnNames;

    public string[] Columns { get => _columnNames; }

    public MergedColumn(string tableName, bool indexed, params string[] columns) : 
        base(Guid.Empty, tableName, indexed) {
        // Fewer than two columns is rejected, which also guarantees that MergeColumns reaches its
        // two-column base case.
        if (columns.Length <= 1) {
            throw new ArgumentException($"Count of columns for merge must be more than 1");
        }
        _columnNames = columns;
        
    }

    public string HasNoColumn() => $"{MergeColumns(_columnNames, 0, _columnNames.Length)} as {ColumnName}";

    /// <summary>
    /// count acts as an end index rather than a length: for columns a, b, c the call (0, 3) yields
    /// (CASE WHEN a IS NOT NULL THEN a ELSE (CASE WHEN b IS NOT NULL THEN b ELSE c END) END).
    /// </summary>
    private static string MergeColumns(string[] columns, int index, int count) {
        if (count - index == 2) {
            return string.Format("(CASE WHEN {0} IS NOT NULL THEN {0} ELSE {1} END)", columns[index], columns[index + 1]);
        }

        return string.Format("(CASE WHEN {0} IS NOT NULL THEN {0} ELSE {1} END)", columns[index], MergeColumns(columns, index+1, count));
    }

    public MergedColumn Map(Func<string, string> transformer) {
        return new MergedColumn(ColumnName, Ascending, _columnNames.Select(n=>transformer(n)).ToArray());
    }
}
