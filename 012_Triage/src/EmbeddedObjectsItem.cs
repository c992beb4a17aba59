using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Copies the files that the current row holds (a message's attachments) into the report's
/// attachments folder.
/// </summary>
public sealed class EmbeddedObjectsItem : IExportItem
{
	public sealed class EmbeddedObjectsResult : ExportSessionBase.ExportItemResult
	{
		/// <summary>
		/// Each file's name and its path relative to the report page (null when its copy failed).
		/// </summary>
		public readonly IEnumerable<Pair<string, string>> Items;

		public EmbeddedObjectsResult(IEnumerable<Pair<string, string>> items)
		{
			Items = items;
		}
	}

	/// <summary>
	/// The key of the report column that lists the copied objects.
	/// </summary>
	public static readonly Guid EmbeddedColumnKey = new Guid("{B8E1A4D2-3C6F-4E95-A07B-9D2F5E8C1A36}");

	private const string FolderName = "Attachments";

	public Guid GetTypeId()
	{
		return EmbeddedColumnKey;
	}

	public object GetExtraData()
	{
		return null;
	}

	/// <summary>
	/// A row that holds no files gives no result.
	/// </summary>
	public ExportSessionBase.ExportItemResult Export(ReportExporter exporter, ExportItemList list)
	{
		IEnumerable<IDbFile> files = list.State as IEnumerable<IDbFile>;
		if (files == null)
		{
			return null;
		}
		return new EmbeddedObjectsResult(exporter.CopyFiles(FolderName, files));
	}
}
