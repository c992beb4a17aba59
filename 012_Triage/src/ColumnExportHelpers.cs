/*
 * Picks and orders the grid columns to export. A column is dropped if it is excluded from reports
 * or hidden, judged by its saved options or, without them, by its initial visibility. The rest are
 * sorted by saved display index or grid position. A separate path returns all columns except the
 * data source path one.
 */
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.PersistentOptions.ItemsViewOptions;
using System;
using System.Collections.Generic;
using System.Linq;

public static class ColumnExportHelpers
{
    public static IEnumerable<ItemListColumnInfoBase> GetVisibleColumns(ItemListViewGridOptions options, IExportableEntity entity)
    {
        // Columns without saved options sort by grid position, so saved display indices and raw
        // positions share one key; OrderBy is stable, so ties keep grid order.
        IEnumerable<ItemListColumnInfoBase> selectedColumns = ((ITable)entity).GridViewColumns.Columns.
            Select((ItemListColumnInfoBase col, int ind) => GetIndexAndColumn(ind, col, options)).
            Where(x => x != null).OrderBy(x => x.Item1).Select(x => x.Item2).ToList();

        return selectedColumns;
    }

    private static Tuple<int, ItemListColumnInfoBase> GetIndexAndColumn(int defaultInd, ItemListColumnInfoBase col, ItemListViewGridOptions options)
    {
        if (col.IsExcludedFromReport)
            return null;

        GridColumnOptions existingOpts = null;

        if (options != null)
            existingOpts = options.FindColumnOptionsByKey(col.Key);

        switch (existingOpts != null)
        {
            case false when col.InitialVisible == false:
            case true when !existingOpts.Visible:
                return null;
        }

        // With a null options object, every column falls back to InitialVisible and its grid
        // position.
        return Tuple.Create(existingOpts != null ? existingOpts.DisplayIndex : defaultInd, col);
    }

    public static IEnumerable<ItemListColumnInfoBase> GetColumns(ITable itemsView)
    {
        return ExcludeDataSourcePath(itemsView.GridViewColumns.Columns);
    }

    public static IEnumerable<ItemListColumnInfoBase> ExcludeDataSourcePath(IEnumerable<ItemListColumnInfoBase> columns)
    {
        return columns.Where(x => !"Properties_Terms_DataSourcePath".Equals(x.HeaderText));
    }
}
