using System;
using System.Drawing;
using System.IO;
using Fennetor.Core.Logging;

/// <summary>
/// A picture read by <see cref="PictureProvider"/>: its image, or why it could not be read.
/// </summary>
public sealed class LoadedPicture : IDisposable
{
	private readonly MemoryStream data;

	private readonly Exception error;

	private LoadedPicture(MemoryStream data, Exception error)
	{
		this.data = data;
		this.error = error;
	}

	internal static LoadedPicture Load(Stream stream)
	{
		try
		{
			MemoryStream data = new MemoryStream();
			stream.CopyTo(data);
			data.Position = 0;
			// Reads the header once, so a stream that holds no image fails here.
			using (Image.FromStream(data, false, false))
			{
			}
			return new LoadedPicture(data, null);
		}
		catch (Exception exception)
		{
			return Failed(exception);
		}
	}

	internal static LoadedPicture Failed(Exception exception)
	{
		return new LoadedPicture(null, exception);
	}

	/// <summary>
	/// True when the picture was read.
	/// </summary>
	public bool IsLoaded()
	{
		return data != null;
	}

	/// <summary>
	/// Logs that the picture at <paramref name="path"/> could not be read (nothing without a
	/// logger).
	/// </summary>
	public void LogReadError(IBasicLogger logger, string path)
	{
		if (logger == null)
		{
			return;
		}
		if (error != null)
		{
			logger.LogError("Cannot read picture {0}", error, path);
		}
		else
		{
			logger.LogError("Cannot read picture {0}", path);
		}
	}

	/// <summary>
	/// A new image of the picture, owned by the caller; null when it was not read.
	/// </summary>
	public Image CreateImage()
	{
		if (data == null)
		{
			return null;
		}
		data.Position = 0;
		using (Image image = Image.FromStream(data))
		{
			return new Bitmap(image);
		}
	}

	public void Dispose()
	{
		data?.Dispose();
	}
}
