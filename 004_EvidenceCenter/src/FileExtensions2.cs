using System.Collections.Generic;

/// <summary>
/// The extension tables (without the dot) that sort a file into a category by its name, in the
/// order FileTypeResolver reads them: pictures, videos, documents, audio. Despite their names,
/// ArchiveExtensions lists the picture extensions, DocumentExtensions the video ones,
/// LinkFileExtensions the document ones and ExecutableExtensions the audio ones.
/// </summary>
public static class FileExtensions2
{
    private static readonly string[] PictureExtensions =
    {
        "bmp", "dib", "gif", "heic", "heif", "ico", "jfif", "jpe", "jpeg", "jpg", "png", "psd",
        "tif", "tiff", "webp"
    };

    private static readonly string[] VideoExtensions =
    {
        "3g2", "3gp", "asf", "avi", "f4v", "flv", "m2ts", "m4v", "mkv", "mov", "mp4", "mpeg",
        "mpg", "mts", "ogv", "qt", "ts", "vob", "webm", "wmv"
    };

    /// <summary>The picture extensions.</summary>
    public static IEnumerable<string> ArchiveExtensions()
    {
        return PictureExtensions;
    }

    /// <summary>The video extensions.</summary>
    public static IEnumerable<string> DocumentExtensions()
    {
        return VideoExtensions;
    }

    /// <summary>The document extensions: the office and text formats the document reader knows.</summary>
    public static IEnumerable<string> LinkFileExtensions()
    {
        return FileFormatCatalog.AllFormatCodes;
    }

    /// <summary>The audio extensions.</summary>
    public static IEnumerable<string> ExecutableExtensions()
    {
        return AudioFileExtensions.SupportedExtensions;
    }
}
