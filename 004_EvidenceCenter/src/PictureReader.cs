/*
 * Opens images as bitmap sessions from a name and stream, a file or a picture record. Create
 * tries, in order, an empty placeholder for names TaskRegistry matches, a WrappedPicture if it is
 * valid, and finally the codec lock. The codec lock lives as long as the reader.
 */
using System;
using System.IO;
using EvidenceCenter.DataModel.Images.View;
using FileInfo = Fennetor.IO.FileInfo;

class PictureReader : IBitmapFactory, IDisposable
{
#region static
#endregion

#region instance
    /// <summary>
    /// Created once per reader and shared by every Create call that falls through to codec
    /// decoding.
    /// </summary>
    readonly CodecSet.CodecLock codecLock;

    public PictureReader()
    {
        codecLock = new CodecSet.CodecLock();
    }

    public IBitmapSession Create(string name, Stream stream)
    {
        if (TaskRegistry.IsMatchingExtension(name))
            return new EmptyImage();

        IBitmapSession picture = new WrappedPicture(name, stream, false);
        if (picture.IsValid())
            return picture;

        // The invalid wrapper still has Load called before it is disposed, and then the same
        // stream goes to the codec lock.
        using (picture)
        {
            picture.Load(AppServices.PrimaryStore, name);
        }
        return codecLock.Open(name, stream);
    }

    public IBitmapSession CreateFromFile(FileInfo file)
    {
        // A null stream from OpenRead makes this return null instead of calling Create.
        var stream = file.OpenRead();
        if (stream == null)
            return null;
        return Create(file.Name, stream);
    }

    public IBitmapSession CreateFromPicture(IPicture picture)
    {
        using (var fileInfo = picture.FileInfo)
        {
            // A missing or nonexistent file gives null. The FileInfo is disposed after Create
            // returns, but the opened stream is passed on and not closed here.
            if (fileInfo == null || !fileInfo.Exists)
                return null;
            var fileStream = fileInfo.OpenRead();
            if (fileStream == null)
                return null;
            return Create(fileInfo.Name, fileStream);
        }
    }

    public void Dispose()
    {
        codecLock.Dispose();
    }
#endregion
}
