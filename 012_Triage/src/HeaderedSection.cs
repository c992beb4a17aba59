
/// <summary>
/// Hidden table section whose chunk signal is the items' lock flag, titled by the table entity's
/// header text.
/// </summary>
internal class HeaderedSection : TableSection
{
    public override bool IsVisible()
    {
        return false;
    }

    protected override bool HasNextChunk(ExportItemList items)
    {
        base.HasNextChunk(items);
        return items.IsLocked;
    }

    protected override string Title(ExportItemList items)
    {
        return ((ITable)items.Entity).HeaderText;
    }
}
