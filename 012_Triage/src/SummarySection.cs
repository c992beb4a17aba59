
/// <summary>
/// When the items are locked, records whether they are dirty; after a dirty lock it stops,
/// otherwise it falls back to the selection flag.
/// </summary>
internal class SummarySection : HeaderedSection
{
    private bool hasHeader;

    protected override bool HasNextChunk(ExportItemList items)
    {
        if (base.HasNextChunk(items))
        {
            hasHeader = items.IsDirty;
            return true;
        }
        if (hasHeader)
        {
            return false;
        }
        return items.IsSelected;
    }

    protected override string Title(ExportItemList items)
    {
        if (!hasHeader)
        {
            // Without a recorded header, the title comes from the items' notes.
            return items.Notes;
        }
        return ((ITable)items.Entity).HeaderText;
    }

    protected override string Subtitle(ExportItemList items)
    {
        return ((ITable)items.Entity).HeaderText;
    }
}
