/*
 * Renders a properties section of an HTML report as table rows, one per entry, with hooks for
 * subclasses to fill in the cells. CreateExportItems puts a TextFormatItem first and adds the base
 * export items only when HasEntries is true. WriteItems runs PrepareRows and then passes the first
 * row's formatting to RenderCells. OnItemStarted writes the header and columns of a nested table,
 * and Cleanup closes it. Background colors are turned into HTML strings through a per-instance
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using EvidenceCenter.Base.UI.Options.Reports;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.Ui.View.Grid;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.ViewDataProvider.Interfaces.Export;

public abstract class HtmlPropertiesSection : HtmlReportExporter
{
    /// <summary>
    /// Maps each background color to its HTML string. GetHtmlColor creates it on first use and
    /// fills it.
    /// </summary>
    private Dictionary<Color, string> _cashe;

    [NonSerialized]
    internal string Label;

    protected abstract bool HasEntries { get; }

    protected abstract void RenderCells( ExportItemList item, DataGridAsyncCellFormatting cellFormatting = null );

    /// <summary>
    /// GetColumnValue is static, which lets this field initializer refer to it.
    /// </summary>
    protected ExportMarker Formatter = new ExportMarker( GetColumnValue );

    protected HtmlPropertiesSection( IDevicePropertiesHelper propertiesHelper ) : base( propertiesHelper )
    {
    }

    protected sealed override List<IExportItem> CreateExportItems( FilesExportOptions filesOptions )
    {
        // Capacity is 3 with entries, otherwise 1. The TextFormatItem is always first, which is
        // why WriteItems reads the formatting from rows[0].
        var structure = new List<IExportItem>( HasEntries ? 3 : 1 ) { new TextFormatItem() };

        if( HasEntries )
            structure.AddRange( base.CreateExportItems( filesOptions ) );

        return structure;
    }

    protected virtual void PrepareRows( ExportItemResult[] rows )
    {
    }

    /// <summary>
    /// Resets the session state, then closes the open nested table through Cleanup.
    /// </summary>
    protected sealed override void OnGroupClosed()
    {
        ((ExportSessionBase)this).ResetState();
        Cleanup();
    }

    protected sealed override void OnFlushRequested()
    {
        WriteFooter();
    }

    protected sealed override void OnExportCompleted( ExportItemList item )
    {
        ExportGrouped( item, AppendUniqueKey, WriteHeaderCell );
    }

    private static void AppendUniqueKey( StringBuilder document, string value )
    {
        document.Append( HtmlReportExporter.MakeUniqueKey( value ) );
    }

    private void WriteHeaderCell(StringBuilder document, string linkId, string textValue, bool hasHtmlContent = false)
    {
        document.AppendLine( "<tr>" );

        document.Append( "<td class='standardText'>" );

        // The text is filtered before it is written. It becomes an anchor to the unique key of
        // linkId only when hasHtmlContent is true.
        var encodeString = FileNameSanitizer.ExportFilterString(textValue);
        document.Append( hasHtmlContent
                             ? $"<a href='#{((ExportSessionBase)this).MakeUniqueKey( linkId )}'>{encodeString}</a>"
                             : encodeString );

        document.AppendLine( "</td>" );
        // The second cell holds a localized has-data or no-data term that matches the link choice.
        document.AppendLine( $"<td class='standardText'>{( hasHtmlContent ? Locale.PropertiesTerms.HasData : Locale.PropertiesTerms.NoData )}</td>" );

        document.AppendLine( "</tr>" );
    }

    protected sealed override void OnFileCreated( ReportExporter exporter, string fileName )
    {
        base.OnFileCreated( exporter, fileName );
        WriteHeaderTableFooter();
    }

    protected sealed override void OnItemStarted( ExportItemList item )
    {
        // State is reset before the header is handled and again before the columns are written.
        // Cleanup then closes the column table.
        ResetState();

        var table = item.Table;
        if( table != null )
        {
            OnHeaderChanged( table.HeaderText );
            ResetState();
            base.WriteColumns( ColumnExportHelpers.GetColumns( table ), null );
            Cleanup();
        }

        ((ExportSessionBase)this).GetWriter().WriteLine( "<tr><td>&nbsp;</td></tr>" );
        ((ExportSessionBase)this).DeferWrite();
    }

    protected virtual void Initialize()
    {
    }

    protected virtual void BuildTitle()
    {
    }

    protected override void OnSkipStarted( ExportItemList item )
    {
        WriteSection( item );
    }

    protected virtual void Cleanup()
    {
        ((ExportSessionBase)this).GetWriter().WriteLine( "</table></td></tr>" );
    }

    protected static string GetColumnValue(ExportItemList p, ItemListColumnInfoBase column)
    {
        // Reads the column's string for the item's State and filters it for output.
        return FileNameSanitizer.ExportFilterString(column.GetStringValueByKeyAbstraction(p.State));
    }

    protected sealed override void WriteItems( ReportExporter exporter, ExportItemList item, ExportItemResult[] rows )
    {
        PrepareRows( rows );

        // rows must hold at least one element. If the first row is not a FormattedResult,
        // RenderCells receives null formatting.
        var formatted = rows[ 0 ] as TextFormatItem.FormattedResult;
        RenderCells( item, formatted?.FormattingInfo );
    }

    protected string ResolveHtmlColor(DataGridAsyncCellFormatting cellFormatting, string defaultValue)
    {
        // With null formatting the caller's default is returned, so a row without formatting keeps
        // that default color.
        return cellFormatting != null
                   ? GetHtmlColor( cellFormatting )
                   : defaultValue;
    }

    protected string GetHtmlColor(DataGridAsyncCellFormatting cellFormatting)
    {
        var color = cellFormatting.BackColor;

        if (_cashe is null)
            _cashe = new Dictionary<Color, string>();

        // A repeated color is returned from the cache without converting it again. For example,
        // Color.FromArgb(255, 0, 0) converts once to "#FF0000" and is then reused.
        if (_cashe.TryGetValue( color, out var html ))
            return html;

        html = ColorTranslator.ToHtml( color );
        _cashe.Add( color, html );

        return html;
    }
}
