using System;

/// <summary>
/// One piece of work that a report session runs for every row besides writing its columns (the
/// row's formatting, its copied file, its embedded objects); its result is handed to the session's
/// WriteItems in the item's slot.
/// </summary>
public interface IExportItem
{
	/// <summary>
	/// The key of the column whose cells show this item's result; empty when it fills no column.
	/// </summary>
	Guid GetTypeId();

	/// <summary>
	/// Item-specific data for the session (for a file copy: whether pictures get thumbnails).
	/// </summary>
	object GetExtraData();

	ExportSessionBase.ExportItemResult Export(ReportExporter exporter, ExportItemList list);
}
