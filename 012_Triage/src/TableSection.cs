/*
 * Captures the items' table whenever they are visible and hands it out once, using the description
 * as title and subtitle and the aliases as columns.
 */
using System.Collections.Generic;

public class TableSection : ReportPart
{
    private ITable table;

    protected override bool HasNextChunk(ExportItemList items)
    {
        if (items.IsVisible)
        {
            table = items.Table;
            return true;
        }
        return false;
    }

    protected override IReadOnlyCollection<string> Columns(ExportItemList items)
    {
        return items.Aliases;
    }

    protected override string Title(ExportItemList items)
    {
        return items.Description;
    }

    protected override string Subtitle(ExportItemList items)
    {
        return Title(items);
    }

    protected override ITable TakeTable()
    {
        ITable result = table;
        // Clearing the field means a second take before the next visible chunk yields null.
        table = null;
        return result;
    }
}
