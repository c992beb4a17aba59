/*
 * Supplies a do-nothing bitmap session for unsupported formats, a Uri pattern-match extension that
 * defers to LocatorFactory, and a codec lock whose Open wraps any stream in a PictureFile.
 */
using System;
using System.IO;
using Fennetor.Core.Logging;
using Size = System.Drawing.Size;

public static class UriExtensions
{
	public static bool UriMatchesPattern(this Uri uri, string pattern)
	{
		return LocatorFactory.Matches(uri, pattern);
	}
}

/// <summary>
/// Its accessors return null or an empty Size while IsValid reports true, so callers must
/// null-check results.
/// </summary>
public class EmptyImage : IBitmapSession, IDisposable
{
    public System.Drawing.Bitmap Bitmap()
    {
        return null;
    }

    public Size Size()
    {
        return default(Size);
    }

    public bool IsValid()
    {
        return true;
    }

    public System.Drawing.Bitmap Scale(Size maxSize)
    {
        return null;
    }

    public byte[] ToBytes(Size maxSize)
    {
        return null;
    }

    public void Dispose()
    {
    }

    public PictureData Info()
    {
        return null;
    }

    public void Load(IBasicLogger logger, string path)
    {
        // Load only logs; path is never read.
        if (logger != null)
            logger.Trace("Picture '{0}' format is not supported", path);
    }
}

internal static class CodecSet
{
	internal class CodecLock : IDisposable
	{
        /// <summary>
        /// The name is ignored; every stream becomes a PictureFile.
        /// </summary>
        public IBitmapSession Open(string name, Stream stream)
        {
            return new PictureFile(stream);
        }

		public void Dispose()
		{
		}
	}
}
