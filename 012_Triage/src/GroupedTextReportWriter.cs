/*
 * Writes an export as a plain-text report by overriding the export-session hooks, each of which
 * forwards to a private method that prints lines through GetWriter(). A stopwatch runs from export
 * start to export finish. Item starts print a table block, skips print only a header, each group
 * gets a subgroup banner, and each written item prints one index line with its column values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using EvidenceCenter.Base.UI.Options.Reports;
using EvidenceCenter.Forms.MainForm;

public sealed class GroupedTextReportWriter : ExportSessionBase {
	private readonly Stopwatch m_stopwatch = new Stopwatch();

	public GroupedTextReportWriter() : base(null) {
	}

	protected override string GetFileTemplate() {
		return "txt";
	}

	protected override void OnExportStarted(ReportExporter exporter) {
		m_stopwatch.Start();
	}

	/// <summary>
	/// Each split gets a new TitledSection, whatever the splitting options are.
	/// </summary>
	protected override ReportPart CreateSplitter(SplittingGroupingOptions splittingGroupingOptions, ExportItemList dataToWrite) {
		return new TitledSection();
	}

	protected override void OnItemStarted(ExportItemList dataToWrite) {
		WriteItems(dataToWrite);
	}

	protected override void OnSkipStarted(ExportItemList dataToWrite) {
		WriteHeader(dataToWrite);
	}

	protected override void OnBeforeWrite(ExportItemList dataToWrite) {
		WriteGroupInfo(dataToWrite);
	}

	/// <summary>
	/// Each written item produces only the single index line from WriteCaseInfo.
	/// </summary>
	protected override void WriteItems(ReportExporter exporter, ExportItemList dataToWrite, ExportItemResult[] results) {
		WriteCaseInfo(dataToWrite);
	}

	protected override void OnExportFinished(ReportExporter exporter) {
		m_stopwatch.Stop();
	}

	private void WriteHeader(ExportItemList dataToWrite) {
		GetWriter().WriteLine();
		GetWriter().WriteLine("                                   " + ((ITable) dataToWrite.Entity).HeaderText);
		GetWriter().WriteLine();
	}

	private void WriteGroupInfo(ExportItemList dataToWrite) {
		GetWriter().WriteLine();
		GetWriter().WriteLine("                                   Subgroup: " + dataToWrite.Author);
		GetWriter().WriteLine("--------------------------------------------------------------------------------------");
		GetWriter().WriteLine();
	}

	/// <summary>
	/// Called from OnItemStarted; this overload is separate from the three-argument override above.
	/// </summary>
	private void WriteItems(ExportItemList dataToWrite) {
		ITable table = dataToWrite.Table;
		// Without a table, only a placeholder banner is printed and no column lines follow.
		if (table == null) {
			GetWriter().WriteLine("                                   Group information not implemented");
			GetWriter().WriteLine("--------------------------------------------------------------------------------------");
			return;
		}
		IReadOnlyList<ItemListColumnInfoBase> columnInfos = table.GridViewColumns.Columns;
		GetWriter().WriteLine();
		GetWriter().WriteLine("                                   " + table.HeaderText);
		GetWriter().WriteLine("--------------------------------------------------------------------------------------");
		// First() throws if AllDetailItems is empty, and only this first item's values are
		// printed.
		object firstItem = ((IEnumerable<object>) dataToWrite.Table.AllDetailItems).First();
		string lastCategory = null;
		SequenceHelper.ForEach(columnInfos, delegate(ItemListColumnInfoBase column) {
			string category = column.Category;
			// A category line is printed only when it differs from the previous column's. For
			// example, categories A, A, B print A once above the first two columns and B above the
			// third.
			if (category != lastCategory) {
				lastCategory = category;
				GetWriter().WriteLine(category);
			}
			GetWriter().WriteLine(GetColumnTitle(column) + " : "
				                     + column.GetStringValueByKeyAbstraction(firstItem));
		});
		GetWriter().WriteLine();
	}

	private void WriteCaseInfo(ExportItemList dataToWrite) {
		GetWriter().Write(string.Format("Index: [{0},{1},subgroup key: {2}]", dataToWrite.ErrorCode, dataToWrite.BatchSize, dataToWrite.Author));
		// Every value, the last included, is followed by ", ".
		SequenceHelper.ForEach(dataToWrite.Columns, delegate(ItemListColumnInfoBase column) { GetWriter().Write(FieldQuoter.Quote(column.GetStringValueByKeyAbstraction(dataToWrite.State), null, true) + ", "); });
		GetWriter().WriteLine();
	}
}
