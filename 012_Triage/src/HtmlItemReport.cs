/*
 * Writes exported items as rows of an HTML table, starting with a bold header row of column
 * titles. When the export items are ready, it binds the columns of the embedded-objects and
 * file-copy items to text providers and picks a cell formatter that handles pictures only when
 * some column needs it. Before a row is rendered, PrepareRows stores the embedded objects, the
 * file item and the saved thumbnail path taken from results 1 and 2, and the providers read this
 * state while RenderCells writes the cells. Starting a skip and processing an entity clear this
 * per-row state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using EvidenceCenter.ViewDataProvider.Interfaces.Export;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.Ui.View.Grid;
using EvidenceCenter.DataModel.Images.View;

public class HtmlItemReport : HtmlPropertiesSection
{
	protected override bool IsScreenWide => false;
	
	protected override bool HasEntries => true;
	private const string CellSpacer = " ";

	/// <summary>
	/// Maps a column key to the function that builds that column's cell text; it is cleared and
	/// refilled on each OnExportItemsReady.
	/// </summary>
	private readonly Dictionary<Guid, Func<string>> pictureProviders = new Dictionary<Guid, Func<string>>();

	/// <summary>
	/// Per-row state set by PrepareRows and read by the provider functions, so it must be set
	/// before the row's cells are formatted.
	/// </summary>
	private IEnumerable<Pair<string, string>> embeddedObjects;

	private Pair<string, string> fileItem;

	private string thumbnailPath;

	public HtmlItemReport(IDevicePropertiesHelper helper) : base(helper) { }

	protected override void ResetSkipState()
	{
        Cleanup();
	}

	protected override void OnEntityProcessed(ExportItemList list)
	{
        RunWithCleanup(ResetState, Cleanup);
	}

	protected override void OnExportItemsReady(ExportItemList list, IExportItem[] items)
	{
		Guid fileTypeId = Guid.Empty;
		Guid embeddedTypeId = Guid.Empty;

		pictureProviders.Clear();
		bool hasPictures = false;
		// Positions 1 and 2 of items hold the embedded-objects and file-copy items, the same
		// positions PrepareRows reads from the results.
		if (items[1] != null)
			embeddedTypeId = items[1].GetTypeId();
		if (items[2] != null)
			fileTypeId = items[2].GetTypeId();
		using (var enumerator = list.Columns.GetEnumerator())
			while (enumerator.MoveNext())
			{
				var column = enumerator.Current;
				Guid key = column.Key;
				if (key.Equals(embeddedTypeId))
				{
					pictureProviders[key] = GetEmbeddedObjectsText;
					hasPictures = true;
				}
				else if (key.Equals(fileTypeId))
				{
					// The file item's extra data, cast to bool, chooses between an image wrapped
					// in a link and a plain link.
					pictureProviders[key] = (bool)items[2].GetExtraData() ? (Func<string>)GetFilePictureLinkText : GetFileLinkText;
					hasPictures = true;
				}
				else if (column.IsPictureColumn)
					hasPictures = true;
			}
		// With no picture columns, every cell goes straight to GetColumnValue; otherwise
		// FormatCell sends picture columns to a provider or thumbnail.
		Formatter = hasPictures ? new ExportMarker(FormatCell) : new ExportMarker(GetColumnValue);
	}

	protected override void OnSkipStarted(ExportItemList list)
	{
        RunWithCleanup(ResetState, Cleanup);
		base.OnSkipStarted(list);
		WriteTableStart();
		// The header row uses each column title, passed through ExportFilterString, as its cell
		// text.
		WriteRow(list, "standardBoldText", (section, column) => FileNameSanitizer.ExportFilterString(GetColumnTitle(column)));
	}

	protected override void PrepareRows(ExportItemResult[] results)
	{
		FileCopyItem.FileCopyResult fileResult = null;
		IPicture picture = null;
		// A result of the wrong type or a null result leaves the state null, so its provider
		// returns an empty string.
		embeddedObjects = (results[1] as EmbeddedObjectsItem.EmbeddedObjectsResult)?.Items;
		fileResult = results[2] as FileCopyItem.FileCopyResult;
		if (fileResult != null)
			picture = fileResult.Picture;
		// A row without a picture has no thumbnail, so the picture formatters fall back to the
		// file path.
		thumbnailPath = picture != null ? Context.SavePicture(picture) : null;
		fileItem = fileResult?.Item;
	}

	protected override void OnExportFinished(ReportExporter exporter)
	{
		exporter.LogThumbnailFailures();
	}

	protected override void OnEntityWritten(ExportItemList list, string key, string title)
	{
        StringBuilder builder;
        builder = new StringBuilder();
        builder.AppendLine($"<tr align='right' bgcolor='beige'>");

        // The colspan equals the column count, so the title cell spans the whole table; the anchor
        // name comes from MakeUniqueKey.
        builder.AppendLine(string.Format("<td colspan='{0}'><a name='{1}' class='{2}'>{3}</a></td>", list.Columns.Count(), ((ExportSessionBase)this).MakeUniqueKey(key), "standardText", WebUtility.HtmlEncode(title)));

        builder.AppendLine("</tr>");
        GetWriter().Write(builder);
	}

	protected override void OnSubgroupChanged(ExportItemList list, string key)
	{
		StringBuilder builder;
        builder = new StringBuilder()
        .AppendLine($"<tr><td colspan='2' cellpading='2' class='title'><a name='{((ExportSessionBase)this).MakeUniqueKey(key)}'>{WebUtility.HtmlEncode(list.Entity.HeaderText)}</a></td></tr>")
        .AppendLine("<tr><td height='5' colspan='2'></td></tr>");
        GetWriter().Write(builder);
	}

	private void WriteTableStart()
	{
        GetWriter().WriteLine("<tr><td><table class='borderTable' border='1'>");
	}

	private string FormatEmbeddedObjects(Func<Pair<string, string>, string> format)
	{
		// Null embedded objects give an empty cell rather than an error.
		return embeddedObjects == null ? string.Empty : JoinLines(embeddedObjects, format);
	}

	private string GetEmbeddedObjectsText()
	{
		return FormatEmbeddedObjects(FormatLink);
	}

	private string FormatFileItem(Func<Pair<string, string>, string> format)
	{
        if (fileItem is null) return string.Empty;
        return format(fileItem);
	}

	private string GetFileLinkText()
	{
		return FormatFileItem(FormatLink);
	}

	private string GetPictureCell(ExportItemList list, EvidenceCenter.Forms.MainForm.ItemListColumnInfoBase column)
	{
		// Picture columns with no provider store raw bytes, which are saved as a thumbnail and
		// shown as an image.
		byte[] data = column.GetValueByKeyAbstraction(list.State) as byte[];
		string fileName = GetColumnFileName(column, data);
		return MakeImageTag(Context.SaveThumbnailFromBytes(data, fileName));
	}

	private static string JoinLines(IEnumerable<Pair<string, string>> values, Func<Pair<string, string>, string> format)
	{
		var builder = new StringBuilder();
		foreach (var value in values)
		{
			// A separator goes before every entry after the first, unless nothing has been written
			// yet: for three objects a, b and c the result is a<br>b<br>c, but if a formats to an
			// empty string, no break goes before b.
			if (builder.Length > 0)
				builder.AppendLine("<br>");
			builder.Append(format.Invoke(value));
		}
		return builder.ToString();
	}

	private static string FormatLink(Pair<string, string> value)
	{
		return BuildLink(value.Second, value.First);
	}

	private string GetFilePictureLinkText()
	{
		return FormatFileItem(FormatPictureLink);
	}

	private string GetFilePictureText()
	{
		return FormatFileItem(FormatPicture);
	}

	private static string MakeImageTag(string source)
	{
		// The source is HTML-encoded, and a null source gives an empty src attribute.
		return "<img src='" + WebUtility.HtmlEncode(source ?? string.Empty) + "'>";
	}

	private string FormatPictureLink(Pair<string, string> value)
	{
		// The saved thumbnail is preferred, and the file path in Second is used when the row had
		// no picture.
		return BuildLink(value.Second, MakeImageTag(thumbnailPath ?? value.Second));
	}

	protected override void RenderCells(ExportItemList list, DataGridAsyncCellFormatting formatting = null)
	{
		WriteRow(list, "standardText", Formatter, formatting);
	}

	private void WriteRow(ExportItemList list, string cssClass, ExportMarker formatter, DataGridAsyncCellFormatting formatting = null)
	{
		GetWriter().Write("<tr");
		if (formatting != null)
			GetWriter().Write(" bgcolor = '" + GetHtmlColor(formatting) + "'");
		GetWriter().WriteLine(">");
		// Every cell after the first starts with a space.
		SequenceHelper.ForEach(list.Columns, (column, index) =>
		{
			GetWriter().WriteLine("<td class='" + cssClass + "'>" +
			                      (index > 0
				                      ? " "
				                      : string.Empty) + formatter.Invoke(list, column) + "</td>");
		});
		GetWriter().WriteLine("</tr>");
	}

	private string FormatCell(ExportItemList list, ItemListColumnInfoBase column)
	{
		// Non-picture columns always use the plain value. Picture columns use their provider if
		// one was registered, or the thumbnail otherwise.
		if (!column.IsPictureColumn)
			return GetColumnValue(list, column);
		if (!pictureProviders.TryGetValue(column.Key, out var provider))
			return GetPictureCell(list, column);
		return provider();
	}

	private string FormatPicture(Pair<string, string> value)
	{
		return MakeImageTag(thumbnailPath ?? value.Second);
	}
}
