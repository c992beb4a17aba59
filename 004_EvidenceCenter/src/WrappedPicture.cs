using System;
using System.Drawing;
using System.IO;
using Fennetor.Core.Logging;

/// <summary>
/// A picture decoded by GDI+ from a stream. The decoded image is copied, so the stream is not
/// needed afterwards; when decoding fails the stream is put back where it was, for the next
/// decoder to read. With disposeStream the stream is disposed with the session.
/// </summary>
internal sealed class WrappedPicture : IBitmapSession
{
    private readonly string name;
    private readonly Stream stream;
    private readonly bool disposeStream;
    private Bitmap bitmap;
    private string error;

    public WrappedPicture(string name, Stream stream, bool disposeStream)
    {
        this.name = name;
        this.stream = stream;
        this.disposeStream = disposeStream;
        long start = stream.CanSeek ? stream.Position : 0L;
        try
        {
            using (Image image = Image.FromStream(stream, false, true))
            {
                bitmap = new Bitmap(image);
            }
        }
        catch (Exception ex) when (ex is ArgumentException || ex is OutOfMemoryException || ex is System.Runtime.InteropServices.ExternalException)
        {
            error = ex.Message;
            if (stream.CanSeek)
            {
                stream.Position = start;
            }
        }
    }

    public bool IsValid()
    {
        return bitmap != null;
    }

    /// <summary>A copy of the picture, which the caller disposes; null when decoding failed.</summary>
    public Bitmap Bitmap()
    {
        return bitmap == null ? null : new Bitmap(bitmap);
    }

    public Size Size()
    {
        return bitmap?.Size ?? default(Size);
    }

    public void Load(IBasicLogger logger, string path)
    {
        if (logger != null && error != null)
            logger.Trace("Picture '{0}' cannot be decoded: {1}", path ?? name, error);
    }

    public void Dispose()
    {
        bitmap?.Dispose();
        bitmap = null;
        if (disposeStream)
            stream.Dispose();
    }
}
