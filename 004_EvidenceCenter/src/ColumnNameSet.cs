/*
 * Holds a sequence of column names set once by the constructor; the reference is kept as given, so
 * later changes to that source show through.
 */
using System.Collections.Generic;

public sealed class ColumnNameSet
{
  private IEnumerable<string> columnNames;

  public IEnumerable<string> GetColumnNames() => this.columnNames;

  private void SetColumnNames(IEnumerable<string> value) => this.columnNames = value;

  public ColumnNameSet(IEnumerable<string> columnNames)
  {
    this.SetColumnNames(columnNames);
  }
}
