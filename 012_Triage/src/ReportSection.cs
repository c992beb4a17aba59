/*
 * Base for report parts that are advanced and then written. Advance asks the subclass for a new
 * chunk and latches a pending flag. Write requires that flag, sends the part's fields to a writer
 * and clears the flag.
 */
using System.Collections.Generic;

public abstract class ReportPart
{
    private bool pending;

    protected abstract bool HasNextChunk(ExportItemList items);

    protected abstract string Title(ExportItemList items);

    protected abstract string Subtitle(ExportItemList items);

    public virtual bool IsVisible()
    {
        return true;
    }

    public bool Advance(ExportItemList items)
    {
        if (HasNextChunk(items))
        {
            pending = true;
        }
        // The flag stays set until Write runs, so a false HasNextChunk still returns true while an
        // earlier chunk is unwritten.
        return pending;
    }

    public void Write(ExportItemList items, IReportPartWriter writer)
    {
        if (!pending)
        {
            throw new System.InvalidOperationException("Undue attempt to get new file.");
        }
        WriteCore(items, writer);
        pending = false;
    }

    protected virtual void WriteCore(ExportItemList items, IReportPartWriter writer)
    {
        // Arguments are evaluated left to right, so PageRange runs before Subtitle, which
        // PageSection relies on.
        writer.WriteExport(Columns(items), Title(items), PageRange(items), Subtitle(items), TakeTable(), Footnote(items));
    }

    protected virtual IReadOnlyCollection<string> Columns(ExportItemList items)
    {
        return items.Tags;
    }

    protected virtual string PageRange(ExportItemList items)
    {
        return string.Empty;
    }

    protected virtual ITable TakeTable()
    {
        return null;
    }

    protected virtual string Footnote(ExportItemList items)
    {
        return null;
    }

    public virtual void Prepare()
    {
        pending = true;
    }
}
