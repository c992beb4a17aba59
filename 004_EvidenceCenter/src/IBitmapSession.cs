using System;
using Fennetor.Core.Logging;

/// <summary>
/// A picture opened by an <see cref="IBitmapFactory"/>: whether it could be decoded, its bitmap and
/// size; Load reports (to the logger) a picture that could not be decoded.
/// </summary>
public interface IBitmapSession : IDisposable
{
    bool IsValid();
    System.Drawing.Bitmap Bitmap();
    System.Drawing.Size Size();
    void Load(IBasicLogger logger, string path);
}
