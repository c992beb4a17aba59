/*
 * Finds an image's pixel size and stores it on pictures. A fast header read through
 * ImageSizeReader2 comes first. Only when that read succeeds but reports an empty size, and a file
 * is known, is the image opened through ImageLoader and measured. The picture helpers run these
 * lookups and write the width and height.
 */
using System.IO;
using EvidenceCenter.DataModel.Images.View;
using GdiSize = System.Drawing.Size;
using FileInfo = Fennetor.IO.FileInfo;

public static class ImageSizeReader
{
    static GdiSize ReadSize(string name, Stream stream)
    {
        // A null or unreadable stream yields Size.Empty (0×0), so callers cannot tell a missing
        // stream from an unmeasurable image.
        if (stream == null || !stream.CanRead)
        {
            return GdiSize.Empty;
        }
        // The context and the session built from it are both disposed once Size() has been read.
        using (var imageContext = ImageLoader.CreateSource())
        {
            using (var sizeFor = imageContext.Create(name, stream))
            {
                return sizeFor.Size();
            }
        }
    }

    /// <summary>
    /// Определяет размер изображения. 
    /// </summary>
    /// <param name="file">путь к изображению</param>
    public static GdiSize GetSize(FileInfo file)
    {
        // A null file gives a null stream, which the using block accepts and which is passed on
        // unchanged.
        using (var fileStream = file?.OpenRead())
        {
            return GetSizeFromStream(file, fileStream);
        }
    }

    /// <summary>
    /// Определяет размер изображения.
    /// </summary>
    /// <param name="file">Информация об изображении</param>
    /// <param name="stream">Stream с которого можно читать тело картинки</param>
    public static GdiSize GetSizeFromStream(FileInfo file, Stream stream)
    {
        GdiSize size;
        // If the quick read fails, its out value is returned as is, with no fallback.
        if (!ImageSizeReader2.TryGetImageSize(stream, out size))
        {
            return size;
        }
        // The fallback runs only when the quick read succeeded but gave an empty size and a file
        // name is available for the loader.
        if (!size.IsEmpty || file == null)
        {
            return size;
        }
        // Errors from the full load are caught and logged, and size then keeps the empty value
        // from the quick read.
        SafeInvoker.RunFilteredWithLogger(AppServices.SecondaryStore, () => size = ReadSize(file.Name, stream), null, null, false);
        return size;
    }

    public static void SetPictureSize(IPicture picture, Stream stream)
    {
        // The picture's FileInfo is disposed after measuring, while the stream stays with the
        // caller.
        using (var fileInfo = picture.FileInfo)
        {
            var gdiSize = GetSizeFromStream(fileInfo, stream);
            picture.SetWidth(gdiSize.Width);
            picture.SetHeight(gdiSize.Height);
        }
    }


    /// <summary>
    /// Читает ширину и высоту изображения.
    /// </summary>
    static void FillSize(IPicture picture, FileInfo file)
    {
        var gdiSize = GetSize(file);
        picture.SetWidth(gdiSize.Width);
        picture.SetHeight(gdiSize.Height);
    }

    public static void UpdatePictureSize(IPicture picture, FileInfo file = null)
    {
        // GetSize runs before either setter, so if measuring fails, the failure is logged and
        // neither width nor height changes.
        SafeInvoker.RunFilteredWithLogger(AppServices.SecondaryStore, () =>
        {
            // A supplied file is used but not disposed here; otherwise the picture's own FileInfo
            // is taken and disposed.
            if (file != null)
            {
                FillSize(picture, file);
                return;
            }
            using (var fileInfo = picture.FileInfo)
            {
                FillSize(picture, fileInfo);
            }
        }, null, null, false);
    }
}
