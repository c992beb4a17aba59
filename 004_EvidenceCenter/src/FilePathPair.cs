/*
 * Immutable pairing of a full path with its relative path that rejects null for either part and
 * offers a shared Empty pair.
 */
using System;
using Fennetor.IO.ExplicitPath;

public struct FilePathPair
{
    public readonly FullPath FullFilePath;
    public readonly RelativePath RelativeFilePath;

    /// <summary>
    /// Built once from both types' empty values, so every Empty read returns a copy of this pair.
    /// </summary>
    private static readonly FilePathPair _empty = new FilePathPair(FullPath.Empty, RelativePath.Empty);

    public static FilePathPair Empty => _empty;

    /// <summary>
    /// A default FilePathPair skips this constructor and holds null in both fields.
    /// </summary>
    public FilePathPair(FullPath fullFilePath, RelativePath relativeFilePath)
    {
        if (fullFilePath == null)
        {
            throw new ArgumentNullException(nameof(fullFilePath));
        }
        if (relativeFilePath == null)
        {
            throw new ArgumentNullException(nameof(relativeFilePath));
        }
        FullFilePath = fullFilePath;
        RelativeFilePath = relativeFilePath;
    }
}
