using System;
using EvidenceCenter.Ui.View.Grid;

/// <summary>
/// Reads the grid formatting (row colour) of the current row from an entity that gives one.
/// </summary>
public sealed class TextFormatItem : IExportItem
{
	public sealed class FormattedResult : ExportSessionBase.ExportItemResult
	{
		public readonly DataGridAsyncCellFormatting FormattingInfo;

		public FormattedResult(DataGridAsyncCellFormatting formattingInfo)
		{
			FormattingInfo = formattingInfo;
		}
	}

	public Guid GetTypeId()
	{
		return Guid.Empty;
	}

	public object GetExtraData()
	{
		return null;
	}

	/// <summary>
	/// Rows of an entity without row formatting get a result with no formatting.
	/// </summary>
	public ExportSessionBase.ExportItemResult Export(ReportExporter exporter, ExportItemList list)
	{
		IDataRowFormattableMasterDetailEntity formattable = list.Entity as IDataRowFormattableMasterDetailEntity;
		return new FormattedResult(formattable?.GetFormatting(list.State));
	}
}
