/*
 * Holds a table's name and its ordered column list, and finds a column by position or by name.
 * AddColumn appends columns and numbers them in order. ColumnsAndTypes pairs each column with the
 * default converter type and is built from the list on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.TypeConverting;

/// <summary>
/// Базовое описание таблицы с набором колонок.
/// </summary>
public abstract class TableBase : IDisposable
{
    protected readonly string tableName;
    /// <summary>
    /// Filled on the first read of ColumnsAndTypes and reused after that, so columns added later
    /// never appear in it.
    /// </summary>
    private List<Pair<ColumnInfo, SupportedConverterTypes>> columnsAndTypes;
    protected readonly List<ColumnInfo> columns = new List<ColumnInfo>();

    protected TableBase()
    {
    }

    protected TableBase(string tableName)
    {
        this.tableName = tableName;
    }

    public abstract void Dispose();

    public virtual string TableName
    {
        get { return tableName; }
    }

    public virtual IReadOnlyList<ColumnInfo> Columns
    {
        get { return columns; }
    }

    public List<Pair<ColumnInfo, SupportedConverterTypes>> ColumnsAndTypes
    {
        get { return columnsAndTypes ?? (columnsAndTypes = WithDefaultTypes(columns).ToList()); }
    }

    public virtual long RowCount
    {
        get { return -1L; }
    }

    public long FreelistRowCount { get; set; }

    public long JournalRowCount { get; set; }

    public virtual ColumnInfo this[string name]
    {
        // Returns the first column whose name matches under TextUtil.AreEqual, or null if none
        // does.
        get { return columns.FirstOrDefault(column => TextUtil.AreEqual(column.ColumnName, name)); }
    }

    public virtual ColumnInfo this[int index]
    {
        get { return columns[index]; }
    }

    public virtual int ColumnCount
    {
        get { return columns.Count; }
    }

    public virtual void AddColumn(ColumnInfo column)
    {
        columns.Add(column);
        // The ordinal is the column's index after it is appended, so the third column added gets
        // ordinal 2.
        column.Ordinal = columns.Count - 1;
    }

    public virtual bool HasColumn(string name)
    {
        return columns.FirstOrDefault(column => TextUtil.AreEqual(column.ColumnName, name)) != null;
    }

    private static IEnumerable<Pair<ColumnInfo, SupportedConverterTypes>> WithDefaultTypes(IEnumerable<ColumnInfo> source)
    {
        return source.Select(column => new Pair<ColumnInfo, SupportedConverterTypes>(column, SupportedConverterTypes.Default));
    }
}
