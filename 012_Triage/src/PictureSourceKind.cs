using System;
using EvidenceCenter.Base;

/// <summary>
/// Where the picture of a case file can be read from.
/// </summary>
public enum PictureSourceKind
{
	/// <summary>The file's content or its file on a disk.</summary>
	File,
	/// <summary>A file inside a zip archive, which is not read for thumbnails.</summary>
	Zip,
	/// <summary>Neither content nor file: nothing to read.</summary>
	Error
}

internal static class PictureSourceKinds
{
	private const string ZipSegment = ".zip";

	public static PictureSourceKind Of(IDbFile file)
	{
		if (file.Data == null && file.FileInfo == null)
		{
			return PictureSourceKind.Error;
		}
		string path = file.GuiFriendlyFilePath ?? string.Empty;
		int index = path.IndexOf(ZipSegment + "\\", StringComparison.OrdinalIgnoreCase);
		if (index < 0)
		{
			index = path.IndexOf(ZipSegment + "/", StringComparison.OrdinalIgnoreCase);
		}
		return index >= 0 ? PictureSourceKind.Zip : PictureSourceKind.File;
	}
}
