/*
 * Shows one object as a single-row table whose columns come from that object's property
 * descriptors. The column set is built on the first read of GridViewColumns and then cached, and
 * each column reads its value straight from the wrapped object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvidenceCenter.Forms.MainForm;

public class ItemListTable : ITable
{
    private readonly string _provider;
    private readonly string _headerText;

    private ItemListColumnsBase _columns;

    private readonly object _item;

    public ItemListTable(string headerText, object item, string provider)
    {
        _provider = provider;
        _item = item;
        _headerText = headerText;
    }

    public ItemListColumnsBase GridViewColumns
    {
        // Built once, on the first read; later reads reuse the cached set, so property changes
        // after that are not picked up.
        get { return _columns ?? (_columns = new ItemListColumnsBase(GetDetailColumns(_item), "properties", null, false, false)); }
    }

    private IEnumerable<ItemListColumnInfoBase> GetDetailColumns(object item)
    {
        var result = new List<ItemListColumnInfoBase>();

        // An object that does not implement ICustomTypeDescriptor yields no columns at all.
        if (item is ICustomTypeDescriptor icd)
            icd.GetProperties()
                .Cast<PropertyDescriptor>()
                .ForEach(p => result.Add(
                    new ItemListColumnInfoBase(
                        Guid.NewGuid(),
                        p.DisplayName,
                        false,
                        100,
                        null,
                        _provider,
                        px => p.GetValue(_item),
                        null)));

        return result;
    }

    public IEnumerable<object> AllDetailItems
    {
        // A new one-element array on each read, so the table always has exactly one row.
        get { return new object[] { _item }; }
    }

    public string HeaderText
    {
        get { return _headerText; }
    }
}
