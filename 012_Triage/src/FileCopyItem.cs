using System;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Images.View;

/// <summary>
/// Copies the file behind the current row into the report's files folder.
/// </summary>
public sealed class FileCopyItem : IExportItem
{
	public sealed class FileCopyResult : ExportSessionBase.ExportItemResult
	{
		/// <summary>
		/// The file's name and its path relative to the report page (null when the copy failed).
		/// </summary>
		public readonly Pair<string, string> Item;

		/// <summary>
		/// The file as a picture, when it is one.
		/// </summary>
		public readonly IPicture Picture;

		public FileCopyResult(Pair<string, string> item, IPicture picture)
		{
			Item = item;
			Picture = picture;
		}
	}

	/// <summary>
	/// The key of the report column that shows the copied file.
	/// </summary>
	public static readonly Guid FileColumnKey = new Guid("{5C3E2B8A-7D14-4F0B-9B6E-2A61C0F4D7E9}");

	private readonly bool showPictures;

	public FileCopyItem(bool showPictures)
	{
		this.showPictures = showPictures;
	}

	public Guid GetTypeId()
	{
		return FileColumnKey;
	}

	/// <summary>
	/// True when copied pictures are shown as thumbnails.
	/// </summary>
	public object GetExtraData()
	{
		return showPictures;
	}

	/// <summary>
	/// A row with no file gives no result.
	/// </summary>
	public ExportSessionBase.ExportItemResult Export(ReportExporter exporter, ExportItemList list)
	{
		IDbFile file = (list.State as IDbFileHolder)?.GetDbFile() ?? list.State as IDbFile;
		if (file == null)
		{
			return null;
		}
		return new FileCopyResult(exporter.CopyFile(file), file as IPicture);
	}
}
