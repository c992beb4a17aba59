using System;
using Fennetor.IO.Model;
using EvidenceCenter.Helpers;
using FileInfo = Fennetor.IO.FileInfo;
using Path = Fennetor.IO.Path;

/// <summary>
/// Describes a file (or data array) added to the case, for example to the case's 'additional file' tab.
/// </summary>
public class EvidenceFile : IDisposable
{
    private string m_name;
    private string m_path;
    private FileInfo m_fileInfo;
    private ArtifactCategory? m_itemType;
    private string m_extension;
    private bool m_isOnDisk;
    private CaseDataStream m_stream;

    /// <summary>
    /// The name of the file as it's shown in the case.
    /// </summary>
    public string GetLabel()
    {
        return m_name;
    }

    private void SetLabel(string value)
    {
        m_name = value;
    }

    /// <summary>
    /// The original path from which the file was imported.
    /// </summary>
    public string GetLocation()
    {
        return m_path;
    }

    private void SetLocation(string value)
    {
        m_path = value;
    }

    /// <summary>
    /// The imported file info (if the source comes from file system)
    /// </summary>
    public FileInfo GetFile()
    {
        return m_fileInfo;
    }

    private void SetFile(FileInfo value)
    {
        m_fileInfo = value;
    }

    /// <summary>
    /// The category of the imported file.
    /// </summary>
    public ArtifactCategory? GetFormat()
    {
        return m_itemType;
    }

    private void SetFormat(ArtifactCategory? value)
    {
        m_itemType = value;
    }

    /// <summary>
    /// The description of the imported file.
    /// </summary>
    public string GetDescription()
    {
        return m_extension;
    }

    private void SetDescription(string value)
    {
        m_extension = value;
    }

    /// <summary>
    /// <c>true</c> if the imported file exists, <c>false</c> otherwise.
    /// </summary>
    public bool GetExists()
    {
        return m_isOnDisk;
    }

    private void SetExists(bool value)
    {
        m_isOnDisk = value;
    }

    /// <summary>
    /// The content of the added file.
    /// </summary>
    public CaseDataStream GetDataStream()
    {
        return m_stream;
    }

    private void SetDataStream(CaseDataStream value)
    {
        m_stream = value;
    }

    private EvidenceFile()
    { }

    /// <summary>
    /// Imports an additional file from disk.
    /// </summary>
    /// <param name="fileInfo">The file to import.</param>
    /// <param name="format">The category of the imported file.</param>
    /// <param name="description">The description of the imported file.</param>
    /// <param name="exportName">The location used when the file does not exist.</param>
    /// <param name="label">The name of the file as it's shown in the case.</param>
    /// <returns>An EvidenceFile object describing the given file.</returns>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="fileInfo"/> is null</exception>
    internal static EvidenceFile OpenFile(FileInfo fileInfo, ArtifactCategory? format, string description, string exportName, string label = null)
    {
        // A null file is rejected before any instance exists, so no partly built object is ever
        // returned.
        if (fileInfo == null)
            throw new ArgumentNullException(nameof(fileInfo));

        // Existence is read once and reused below, so the stored flag, the location and whether a
        // stream is opened all agree even if the file appears or vanishes meanwhile.
        var isOnDisk = fileInfo.Exists;
        // The file info is kept on the instance and disposed by Dispose, so callers hand over
        // ownership of it here.
        var r = new EvidenceFile();
        r.SetFile(fileInfo);
        r.SetLabel(label);
        r.SetExists(isOnDisk);
        r.SetFormat(format);
        r.SetDescription(description);
        // A missing file has no usable full name, so the export name stands in as its location.
        r.SetLocation(isOnDisk ? fileInfo.FullName : exportName);
        // A missing file gets no stream, so GetDataStream returns null in that case.
        if (isOnDisk)
            r.SetDataStream(CaseDataStream.OpenFile(fileInfo, CaseDataItemType.Data, null));
        return r;
    }

    /// <summary>
    /// Imports an additional file from a path or from some data array.
    /// </summary>
    /// <param name="filePath">The path of the source file.</param>
    /// <param name="format">The category of the imported file.</param>
    /// <param name="description">The description of the imported file.</param>
    /// <param name="data">The data to add; if null, the file at <paramref name="filePath"/> is used.</param>
    /// <param name="itemType">How to display the file in the case's additional files tab.</param>
    /// <param name="extension">The imported data's extension. Determined from the path if not supplied.</param>
    /// <param name="label">The name of the file as it's shown in the case.</param>
    /// <returns>An EvidenceFile object describing the given file or data.</returns>
    /// <exception cref="ArgumentException">Thrown when <paramref name="filePath"/> is null or is empty</exception>
    internal static EvidenceFile OpenPath(string filePath, ArtifactCategory? format, string description, byte[] data, CaseDataItemType itemType = CaseDataItemType.Data, string extension = null, string label = null)
    {
        // Only null and empty are rejected; a whitespace-only path passes this check.
        if (string.IsNullOrEmpty(filePath))
            throw new ArgumentException("filePath is null or empty");

        var r = new EvidenceFile();
        r.SetLocation(filePath);
        r.SetLabel(label);
        r.SetFormat(format);
        r.SetDescription(description);

        // Stays null when the lambda below does not run or throws before assignment; disposing
        // null is skipped by the using statement.
        FileInfo fileInfo = null;
        // The existence check runs only when the resolver accepts the path, and any exception it
        // raises yields false instead of propagating.
        var isOnDisk = FileTypeResolver.IsNetworkPath(filePath)
            && SafeInvoker.GetFiltered<bool>(() =>
            {
                fileInfo = FileInfoModel.Create(filePath, 0ul, 0ul);
                return fileInfo.Exists;
            }, false, ex => true, (Func<Exception, string>)null);

        // The file info is disposed when this block ends and is never stored on the instance, so
        // any stream over it must be opened inside the block.
        using (fileInfo)
        {
            r.SetExists(isOnDisk);
            // Supplied bytes take precedence over the file, even when the file exists.
            if (data != null)
            {
                // The extension is taken from the path only for in-memory data; the file branch
                // passes the raw value and lets the stream resolve it from the file's full name.
                if (string.IsNullOrWhiteSpace(extension))
                    extension = Path.GetExtension(filePath, true);
                r.SetDataStream(CaseDataStream.OpenBytes(data, itemType, extension));
            }
            else if (isOnDisk)
            {
                r.SetDataStream(CaseDataStream.OpenFile(fileInfo, itemType, extension));
            }
        }
        return r;
    }

    #region IDisposable implementation

    /// <summary>
    /// Disposes this EvidenceFile object, freeing up all resources it may use.
    /// </summary>
    public void Dispose()
    {
        using (var fi = GetFile())
        { }
        using (var stream = GetDataStream())
        { }
    }

    #endregion
}
