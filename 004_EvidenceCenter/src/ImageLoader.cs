/*
 * Loads images from files or streams, creating and disposing a bitmap factory and session for each
 * read. Both paths end in one session reader that returns the session's bitmap when it has one, or
 * else asks the session to load the path into the secondary store and returns null. One blur
 * instance is shared by all bitmap conversions.
 */
using Fennetor.IO;
using EvidenceCenter.Analyzers.Images;
using System;
using System.Drawing;
using System.IO;
using FileInfo = Fennetor.IO.FileInfo;
using Stream = System.IO.Stream;

public static class ImageLoader
{
	/// <summary>
	/// Passed to the GaussianBlur constructor only when the shared instance is first created.
	/// </summary>
	private const int BlurSize = 20;

	private static GaussianBlur sharedBlur;

	[NonSerialized]
	internal static string lastPath;

	/// <summary>
	/// Builds the blur on the first call and returns that same instance on every later call.
	/// </summary>
	public static GaussianBlur SharedBlur()
	{
		if (sharedBlur == null)
		{
			sharedBlur = new GaussianBlur(BlurSize);
		}
		return sharedBlur;
	}

	public static Bitmap ToBitmap(Image image)
	{
		return SharedBlur().ApplyBlur(image);
	}

	public static IBitmapFactory CreateSource()
	{
		return new PictureReader();
	}

	/// <summary>
	/// The factory is built only if the action reads lazy.Value, and it is disposed only in that
	/// case, even when the action throws.
	/// </summary>
	public static void UseSource(Action<Lazy<IBitmapFactory>> action)
	{
		Lazy<IBitmapFactory> lazy = new Lazy<IBitmapFactory>(CreateSource);
		try
		{
			action(lazy);
		}
		finally
		{
			if (lazy.IsValueCreated)
			{
				lazy.Value.Dispose();
			}
		}
	}

	public static Image LoadImage(FileInfo file)
	{
		return LoadImageAt(file, file?.FullName);
	}

	/// <summary>
	/// Returns null when file is null or does not exist, without creating a factory.
	/// </summary>
	public static Image LoadImageAt(FileInfo file, string path)
	{
		Image result = null;
		if (file != null && file.Exists)
		{
			result = LoadImageInternal(file, path);
		}
		return result;
	}

	public static Image LoadImageFromStream(Stream stream, string path)
	{
		if (stream == null)
		{
			return null;
		}
		return ReadImage(stream, path);
	}

	private static Image LoadImageInternal(FileInfo file, string path)
	{
		return ReadImage(file, path);
	}

	private static Image ReadImage(FileInfo file, string path)
	{
		Image result = null;
		using (IBitmapFactory factory = CreateSource())
		{
			using (IBitmapSession session = factory.CreateFromFile(file))
			{
				result = ReadImage(session, path);
			}
		}
		return result;
	}

	private static Image ReadImage(Stream stream, string path)
	{
		Image result = null;
		using (IBitmapFactory factory = CreateSource())
		{
			using (IBitmapSession session = factory.Create(path, stream))
			{
				result = ReadImage(session, path);
			}
		}
		return result;
	}

	private static Image ReadImage(IBitmapSession session, string path)
	{
		Image image = null;
		bool isValid = false;
		Image bitmap = null;
		bool hasBitmap = false;
		if (session == null)
		{
			return image;
		}
		isValid = session.IsValid();
		if (isValid)
		{
			bitmap = session.Bitmap();
			hasBitmap = bitmap != null;
			if (hasBitmap)
			{
				image = bitmap;
				return image;
			}
		}
		// Reached when the session is invalid or has no bitmap, so the caller gets null either
		// way.
		session.Load(AppServices.SecondaryStore, path);
		return null;
	}
}
