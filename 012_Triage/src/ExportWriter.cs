/*
 * Writes export output to the local file system. The save methods write an image or a database
 * file's bytes to a unique path built by FileUtils, or copy a logo through LogoExporter, and
 * return the path that was written. Dispose has nothing to release.
 */
using System;
using System.IO;
using EvidenceCenter.Base;
using EvidenceCenter.PersistentOptions.Export;

class ExportWriter : IExportStorage, IDisposable
{
    public string OutputDirectory() => null;

    /// <summary>
    /// FileMode.Create truncates any existing file, and FileShare.Read lets other readers open it
    /// while this stream stays open.
    /// </summary>
    public Stream OpenStream(string path) => File.Open(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);

    public void WriteStream(Stream stream, string name, DateTime timestamp)
    {
        return;
    }

    public string GetUniqueName(string path) => Fennetor.IO.Directory.EnsureExistence(path);

    /// <summary>
    /// The path's length is limited first, and only that shortened path is passed to GetUniqueName.
    /// </summary>
    public string ResolveFileName(string path) => GetUniqueName(FileUtils.EnsureMaxPathLength(path));
    public string SaveDbFile(string directory, string fileName, IDbFile file) => WriteDbFile(directory, fileName, file);

    public string SaveImage(string directory, string fileName, System.Drawing.Image image)
    {
        string text = FileUtils.GetUniqueFilePath(directory, fileName);
        image.Save(text, ReportExporter.PngFormat);
        return text;
    }

    public string SaveStyles(StyleOptions options, string directory) => LogoExporter.CopyLogoTo(options, directory, string.Empty);
    public static string WriteDbFile(string directory, string fileName, IDbFile file)
    {
        string text = FileUtils.GetUniqueFilePath(directory, fileName);
        // The exported copy gets the source file's creation, access and modification times along
        // with its bytes.
        Fennetor.IO.File.WriteAllBytes(text, file.Data, file.FileCreationTime, file.FileAccessTime, file.FileModificationTime);
        return text;
    }

    public void Dispose()
    {
    }
}
