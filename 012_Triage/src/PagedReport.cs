/*
 * Wraps each locked table in an inner part: a paging section when MaxCount is positive, otherwise
 * a single titled chunk. Advancing is delegated to that part, and writing routes its output
 * through a writer that substitutes this section's captured table.
 */
using System.Collections.Generic;

internal class PagedReport : HeaderedSection, IReportPartWriter
{
    private readonly int pageSize;

    private ReportPart section;

    public PagedReport(int pageSize)
    {
        this.pageSize = pageSize;
    }

    protected override bool HasNextChunk(ExportItemList items)
    {
        // Each chunk from the base builds a fresh inner part, so paging restarts for the new
        // table.
        if (base.HasNextChunk(items))
        {
            int count = items.MaxCount;
            string header = ((ITable)items.Entity).HeaderText;
            if (count <= 0)
            {
                section = new TitledSection(header, header);
            }
            else
            {
                section = new PageSection(pageSize, count, header, true);
            }
        }
        ReportPart current = section;
        if (current == null)
        {
            return false;
        }
        return current.Advance(items);
    }

    public override void Prepare()
    {
        base.Prepare();
        // Marks the inner part pending too, because its Write throws otherwise.
        section?.Prepare();
    }

    protected override void WriteCore(ExportItemList items, IReportPartWriter writer)
    {
        section?.Write(items, new TableReplacer(TakeTable(), writer));
    }

    public void WriteExport(IReadOnlyCollection<string> columns, string title, string pageRange, string subtitle, ITable table, string footnote = null)
    {
    }

    private class TableReplacer : IReportPartWriter
    {
        private readonly ITable table;

        private readonly IReportPartWriter inner;

        public TableReplacer(ITable table, IReportPartWriter inner)
        {
            this.table = table;
            this.inner = inner;
        }

        public void WriteExport(IReadOnlyCollection<string> columns, string title, string pageRange, string subtitle, ITable table, string footnote = null)
        {
            // Passes everything through except the table, replaced by the outer section's captured
            // one, and the footnote, which becomes null.
            inner.WriteExport(columns, title, pageRange, subtitle, this.table, null);
        }
    }
}
