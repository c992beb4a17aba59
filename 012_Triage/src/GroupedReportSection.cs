/// <summary>
/// Writes each row as a two-cell HTML table row: the sanitized first value of the list's Pair
/// state, and a "&gt;&gt;&gt;" link to the second value after CombineWithLastSegment. WriteItems
/// emits a group header whenever the list's Notes differ from the previous row's. OnBeforeWrite
/// clears that tracking, writes a spacer row for an invisible list, emits the description header
/// and writes the columns without the data-source path. The splitter is always a TitledSection with
/// the given title, and a flush writes the header-table footer before the page footer.
/// </summary>
internal sealed class GroupedReportSection : HtmlReportExporter
{
	private readonly string title;

	private string currentGroup;

	public GroupedReportSection(string title, EvidenceCenter.ViewDataProvider.Interfaces.Export.IDevicePropertiesHelper devicePropertiesHelper)
		: base(devicePropertiesHelper)
	{
		this.title = title;
	}

	protected override string GetProgressMessage()
	{
		return EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.CreatingIndex;
	}

	protected override ReportPart CreateSplitter(EvidenceCenter.Base.UI.Options.Reports.SplittingGroupingOptions options, ExportItemList list)
	{
		return new TitledSection(title, EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.ReportInformation);
	}

	protected override void OnFileCreated(ReportExporter exporter, string fileName)
	{
		base.OnFileCreated(exporter, EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.ReportInformation);
	}

	protected override void OnFlushRequested()
	{
		WriteHeaderTableFooter();
		WriteFooter();
	}

	protected override void OnBeforeWrite(ExportItemList list)
	{
		if (!list.IsVisible)
		{
			GetWriter().WriteLine("<tr><td>&nbsp;</td></tr>");
		}
		OnHeaderChanged(list.Description);
		if (list.Columns != null)
		{
			base.WriteColumns(ColumnExportHelpers.ExcludeDataSourcePath(list.Columns), null);
		}
		currentGroup = null;
	}

	protected override void WriteItems(ReportExporter exporter, ExportItemList list, ExportSessionBase.ExportItemResult[] results)
	{
		string text = list.Notes;
		if (text != currentGroup)
		{
			currentGroup = text;
			if (text != null)
			{
				OnHeaderChanged(text);
			}
		}
		Pair<string, string> pair = list.State as Pair<string, string>;
		GetWriter().WriteLine("<tr>");
		GetWriter().WriteLine("<td class='standardText'>" + FileNameSanitizer.ExportFilterString(pair.First) + "</td>");
		System.IO.StreamWriter streamWriter = GetWriter();
		string cellStart = "<td class='standardText'>";
		string combined = exporter.CombineWithLastSegment(pair.Second);
		string escaped = ((combined != null) ? FileNameSanitizer.ExportFilterString(combined) : null);
		streamWriter.WriteLine(cellStart + HtmlReportExporter.BuildLink(escaped, ">>>") + "</td>");
		GetWriter().WriteLine("</tr>");
	}
}
