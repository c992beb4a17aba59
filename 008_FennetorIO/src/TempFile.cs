using System;
using System.IO;

namespace Fennetor.IO;

/// <summary>
/// A temporary <see cref="IDisposable">disposable</see> file accessor. On disposal, the file is
/// deleted from the file system.
/// </summary>
public sealed class TempFile : IDisposable
{
    private readonly string path;

    /// <summary>
    /// Gets the path to the temporary file.
    /// </summary>
    public string FilePath => path;

    private TempFile(string filePath)
    {
        path = filePath;
    }

    /// <summary>
    /// Creates a new temporary <see cref="IDisposable">disposable</see> file.
    /// </summary>
    /// <param name="fileInfo">
    /// The information of the file from which to create a temporary copy.
    /// </param>
    /// <returns>A new <see cref="TempFile" /> instance.</returns>
    public static TempFile Create(FileInfo fileInfo)
    {
        // This TempFile is only a reference to the copy. The source stream opened below is closed
        // when the method returns, before the caller gets the result.
        TempFile result = default(TempFile);
        using FileStream fileStream = fileInfo.OpenRead();
        if (fileStream == null)
        {
            throw new FileNotFoundException(fileInfo.FullName);
        }

        // The copy is made while the source stream is open. If copying throws, no TempFile is
        // returned, so nothing will delete a partly written file.
        result = new TempFile(Fennetor.IO.Model.FileInfoModel.CopyContentIntoTheTemporaryFile(fileStream, null));
        return result;
    }

    /// <summary>
    /// Deletes the temporary file if it exists.
    /// </summary>
    public void Dispose()
    {
        // Failures are swallowed, so disposal never throws and a locked or missing file is simply
        // left as it is. File.Delete does not fail for a path that no longer exists, so repeated
        // disposal is harmless.
        try
        {
            File.Delete(FilePath);
        }
        catch
        {
        }
    }
}
