using System;
using System.IO;
using FileInfo = Fennetor.IO.FileInfo;

/// <summary>
/// Opens pictures from a stream, a file or a picture of the case as <see cref="IBitmapSession"/>s.
/// </summary>
public interface IBitmapFactory : IDisposable
{
    IBitmapSession Create(string name, Stream stream);
    IBitmapSession CreateFromFile(FileInfo file);
    IBitmapSession CreateFromPicture(EvidenceCenter.DataModel.Images.View.IPicture picture);
}
