using System;
using System.IO;
using EvidenceCenter.DataModel.Images.View;

/// <summary>
/// Loads the pictures that a report shows as thumbnails: from a case picture's file or from a
/// stream of image bytes. Each load reads the whole image into memory, so the source can be closed
/// at once.
/// </summary>
public sealed class PictureProvider : IDisposable
{
	/// <summary>
	/// Loads the picture of a case file.
	/// </summary>
	public LoadedPicture LoadFile(IPicture file)
	{
		try
		{
			using (Stream stream = file.FileInfo.OpenRead())
			{
				return LoadedPicture.Load(stream);
			}
		}
		catch (Exception exception)
		{
			return LoadedPicture.Failed(exception);
		}
	}

	/// <summary>
	/// Loads a picture from <paramref name="stream"/>; <paramref name="path"/> names it in the log.
	/// </summary>
	public LoadedPicture LoadStream(string path, Stream stream)
	{
		return LoadedPicture.Load(stream);
	}

	public void Dispose()
	{
	}
}
