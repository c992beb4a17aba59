using System.Drawing;
using System.IO;
using Fennetor.Core.Logging;
using ImageMagick;

/// <summary>
/// A picture decoded by ImageMagick, for the formats GDI+ does not read. The stream is read from
/// its start and is not disposed here.
/// </summary>
internal sealed class PictureFile : IBitmapSession
{
    private MagickImage image;
    private string error;

    public PictureFile(Stream stream)
    {
        try
        {
            if (stream.CanSeek)
                stream.Position = 0L;
            image = new MagickImage(stream);
        }
        catch (MagickException ex)
        {
            error = ex.Message;
        }
    }

    public bool IsValid()
    {
        return image != null;
    }

    /// <summary>The picture as a new bitmap, which the caller disposes; null when decoding failed.</summary>
    public Bitmap Bitmap()
    {
        if (image == null)
            return null;
        byte[] data = image.ToByteArray(MagickFormat.Bmp);
        using (var memory = new MemoryStream(data))
        using (var decoded = new Bitmap(memory))
        {
            return new Bitmap(decoded);
        }
    }

    public Size Size()
    {
        return image == null ? default(Size) : new Size((int)image.Width, (int)image.Height);
    }

    public void Load(IBasicLogger logger, string path)
    {
        if (logger != null && error != null)
            logger.Trace("Picture '{0}' cannot be decoded: {1}", path, error);
    }

    public void Dispose()
    {
        image?.Dispose();
        image = null;
    }
}
