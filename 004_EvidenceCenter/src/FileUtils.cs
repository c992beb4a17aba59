/*
 * Gathers static helpers that read files into bytes, text or filtered lines, recognise gzip data
 * and file signatures, build and compare paths, reserve unique file and directory names on disk,
 * delete or copy files, and stream byte ranges from an IByteProvider into a file. The unique-name
 * helpers share the length constants: GetUniqueFilePath truncates the directory, tries the plain
 * name, and otherwise goes through GenerateUniqueName and ReserveUniqueName, which probe the disk
 * with a rising counter. Both file paths end in CreateFileOrDirectory, which creates an empty file
 * so the chosen name is taken. ArePathsEqual, built on TrySplitExtension, backs IsSameDirectory
 * and CleanupTempData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Handles;
using Fennetor.IO.ExplicitPath;
using Fennetor.IO.Model;
using Directory = System.IO.Directory;
using File = System.IO.File;

public static class FileUtils
{
    /// <summary>
    /// Length caps used for truncation: the directory cap limits EnsureMaxPathLength,
    /// GetUniqueDirectoryName and IsPathTooLong, the file cap limits GetUniqueFilePath and
    /// GenerateUniqueName, and the parent cap is checked only by IsPathTooLong.
    /// </summary>
    private const int MaxDirectoryPathLength = 247;
    private const int MaxFilePathLength = 259;
    private const int MaxParentPathLength = 217;
    /// <summary>
    /// Chunk size for CopyProviderToStream: 1048576 bytes is 1 MiB read per iteration.
    /// </summary>
    private const int BufferSize = 1048576;

    private static readonly string[] ArchiveExtensions = { "", "", "" };
    /// <summary>
    /// Both separator characters, so that splitting, trailing-trim and character comparison treat
    /// '/' and '\' alike.
    /// </summary>
    private static readonly char[] PathDelimiters = { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar };

    public static byte[] ReadFileBytes(string filepath)
    {
        // The file wrapper is disposed once the bytes have been read.
        using(var fileInfo = FileInfoModel.Create(filepath, 0UL, 0UL))
            return ReadAllBytes(fileInfo);
    }

    public static byte[] ReadAllBytes(FileInfo fileInfo)
    {
        // A missing file yields null rather than an exception, so callers must check the result.
        if (fileInfo == null || !fileInfo.Exists)
        {
            return null;
        }

        byte[] buffer;
        using (var stream = fileInfo.OpenRead())
        {
            buffer = new byte[fileInfo.Length];
            // The buffer is returned only when Read reports at least one byte, so an empty file
            // also gives null.
            if (stream.Read(buffer, 0, buffer.Length) > 0)
            {
                return buffer;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads contents.Length bytes from the stream's current position and compares them; a short
    /// read, a mismatch, a null stream or any exception (including a null contents array) gives
    /// false.
    /// </summary>
    private static bool StreamStartsWith(FileStream source, byte[] contents)
    {
        try
        {
            if (source == null)
            {
                return false;
            }
            var b = new byte[contents.Length];
            return source.Read(b, 0, contents.Length) == contents.Length && ByteArrayHelper.MemCmp(b, contents, contents.Length) == 0;
        }
        catch
        {
            return false;
        }
    }

    public static bool FileStartsWith(FileInfo fileInfo, byte[] contents)
    {
        if (fileInfo == null || !fileInfo.Exists)
        {
            return false;
        }
        using (var stream = fileInfo.OpenRead())
        {
            return StreamStartsWith(stream, contents);
        }
    }

    public static string GetFileExtension(string path)
    {
        return Path.GetExtension(path, true);
    }

    /// <summary>
    /// Matches the gzip ID bytes 1F 8B, compression method 8 (deflate) and a zero flags byte, so a
    /// gzip header with any flag set is not recognised; arrays under four bytes give false.
    /// </summary>
    public static bool IsGzip(byte[] source)
    {
        if (source.Length < 4)
            return false;

        return source[0] == 0x1f && source[1] == 0x8b && source[2] == 0x08 && source[3] == 0;
    }

    /// <summary>
    /// Inflates a whole gzip buffer in memory, reading in steps of the compressed length and
    /// returning an array trimmed to exactly the bytes produced.
    /// </summary>
    public static byte[] Decompress(byte[] source)
    {
        using (var fs = new MemoryStream(source))
            using(var inStream = new System.IO.Compression.GZipStream(fs, System.IO.Compression.CompressionMode.Decompress))
            {
                var size = source.Length;
                int read, total = 0;
                // The initial guess is ten times the input, computed as long; e.g. a 100-byte
                // input starts with a 1000-byte buffer.
                var buffer = new byte[source.Length*10L];

                while ((read = inStream.Read(buffer, total, size)) > 0)
                {
                    total += read;
                    // Grows the buffer whenever the next full-size read would not fit: with
                    // 100-byte steps and a 1000-byte buffer, a total of 950 gives 950 + 100 >
                    // 1000, so the buffer becomes 1100 bytes.
                    if (total + size > buffer.Length)
                    {
                        var buffer2 = new byte[buffer.Length + size];
                        Array.Copy(buffer, 0, buffer2, 0, total);
                        buffer = buffer2;
                    }
                }
                source = new byte[total];
                Array.Copy(buffer, 0, source, 0, total);
                return source;

            }
    }



    #region Paths

    public static string GetAppDataPath(string path)
    {
        return Path.Combine(Path.ApplicationFolder, path);
    }

    public static string GetAppDataSubPath(string path1, string path2)
    {
        return Path.Combine(Path.Combine(Path.ApplicationFolder, path1), path2);
    }

    public static string GetExecutablePath(string path)
    {
        return Path.Combine(Path.ApplicationExecutableFolder, path);
    }

    public static string GetExecutableSubPath(string path1, string path2)
    {
        return Path.Combine(Path.Combine(Path.ApplicationExecutableFolder, path1), path2);
    }

    public static string GetTempFilePath(string filePath)
    {
        return Path.Combine(Path.GetTempPath(), filePath);
    }

    /// <summary>
    /// The suffix is appended to the name with no separator, so "log" and "_a" give "log_a" inside
    /// the temp folder.
    /// </summary>
    public static string GetTempSubPath(string filePath, string personality)
    {
        return Path.Combine(Path.GetTempPath(), filePath + personality);
    }

    public static string GetTempDirectory()
    {
        return Path.GetTempPath();
    }

    /// <summary>
    /// Reads the whole file eagerly into a list: lines for which the mapper returns null are
    /// dropped, and a null mapper keeps every line. A missing file gives an empty list; an
    /// IOException is logged and the lines collected so far are returned.
    /// </summary>
    public static IEnumerable<string> ReadLinesFiltered(string filepath, Func<string, string> mapper, IBasicLogger logger)
    {
        var result = new List<string>();

        try
        {
            using(var fileInfo = FileInfoModel.Create(filepath, 0UL, 0UL))
            {
                if (fileInfo != null && fileInfo.Exists)
                {
                    using (var fs = fileInfo.OpenRead())
                        using (var sr = new StreamReader(fs))
                        {
                            string line;

                            while (null != (line = sr.ReadLine()))
                            {
                                if (mapper != null)
                                {
                                    var mappedLine = mapper(line);
                                    if (mappedLine != null)
                                    {
                                        result.Add(mappedLine);
                                    }
                                }
                                else
                                {
                                    result.Add(line);
                                }
                            }
                        }
                }
            }
        }
        catch (IOException ioException)
        {
            logger.LogMessage("Failed to read an external file", filepath);
            logger.LogMessage(ioException.ToString());
        }

        return result;
    }

    /// <summary>
    /// For a virtual path the parsed native path is used, and a failed parse returns false. The
    /// result is the text after the first separator, e.g. "C:\a\b" gives "a\b"; a path with no
    /// separator gives an empty string but still returns true.
    /// </summary>
    public static bool TrySplitExtension(string path, out string filename)
    {
        var result = path;
        if (Utils.IsPathVirtual(path) && !Utils.ParseNativeFilepath(path, out _, out result))
        {
            filename = string.Empty;
            return false;
        }

        var index = result.IndexOfAny(PathDelimiters);
        if (index == -1)
        {
            filename = string.Empty;
            return true;
        }
        filename = result.Substring(index + 1);
        return true;
    }

    /// <summary>
    /// Compares case-insensitively, treating any separator as equal to any other. By default both
    /// paths are first reduced by TrySplitExtension and trailing separators are trimmed, so
    /// "C:\Data\" and "c:/data" both become "Data"/"data" and match. With firstContainsSecond the
    /// raw strings are compared, and the result is true when the first is no longer than the
    /// second.
    /// </summary>
    public static bool ArePathsEqual(string dirPath1, string dirPath2, bool firstContainsSecond = false)
    {
        if (string.IsNullOrEmpty(dirPath1) || string.IsNullOrEmpty(dirPath2))
        {
            return false;
        }
        string trimmedPath1;
        string trimmedPath2;
        if (firstContainsSecond)
        {
            trimmedPath1 = dirPath1;
            trimmedPath2 = dirPath2;
        }
        else
        {
            if (!TrySplitExtension(dirPath1, out trimmedPath1) || !TrySplitExtension(dirPath2, out trimmedPath2))
            {
                return false;
            }
            trimmedPath1 = trimmedPath1.TrimEnd(PathDelimiters);
            trimmedPath2 = trimmedPath2.TrimEnd(PathDelimiters);
        }
        // Putting the shorter string first keeps the shared index inside both strings; the loop
        // then checks the shorter string against the start of the longer one, walking back from
        // its last character.
        if (trimmedPath1.Length > trimmedPath2.Length)
        {
            var swap = trimmedPath1;
            trimmedPath1 = trimmedPath2;
            trimmedPath2 = swap;
        }
        for (var i = trimmedPath1.Length - 1; i >= 0; i--)
        {
            var ch1 = char.ToUpperInvariant(trimmedPath1[i]);
            var ch2 = char.ToUpperInvariant(trimmedPath2[i]);
            if (PathDelimiters.Contains(ch2) && PathDelimiters.Contains(ch1))
            {
                continue;
            }
            if (ch1 != ch2)
            {
                return false;
            }
        }
        return firstContainsSecond ? dirPath1.Length <= dirPath2.Length : trimmedPath1.Length == trimmedPath2.Length;
    }

    /// <summary>
    /// Uses the default stripped comparison, and passes both paths and the result to a trace call
    /// before returning.
    /// </summary>
    public static bool IsSameDirectory(string dirPath, DirectoryInfo comparedDir)
    {
        var result = ArePathsEqual(dirPath, comparedDir.FullName, false);
        AppServices.SecondaryStore.Trace("", dirPath, comparedDir.FullName, result);
        return result;
    }

    /// <summary>
    /// Blank input gives null; otherwise both strings are converted to FullPath and the relative
    /// path is computed inside SafeInvoker.Get.
    /// </summary>
    public static string GetRelativePath(string fileFullPath, string dirFullPath)
    {
        if (string.IsNullOrWhiteSpace(fileFullPath))
        {
            return null;
        }

        return SafeInvoker.Get<string>(() => (string)((FullPath)fileFullPath).GetRelativePathOver((FullPath)dirFullPath), null, null, null);
    }

    /// <summary>
    /// Blank input gives null, and a path that is already full is returned unchanged; only relative
    /// paths are combined onto basePath.
    /// </summary>
    public static string ResolvePath(string path, string basePath)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return null;
        }
        if (FullPath.IsFullPath(path))
        {
            return path;
        }
        return (string)SafeInvoker.Get<FullPath>(() => ((FullPath)basePath).Combine(path), null, null, null);
    }

    /// <summary>
    /// A VFS volume joins the device name with the path minus its leading separators. Otherwise the
    /// path's file system is looked up, and a path with no file system is returned as is. Either
    /// the raw root or the plain root directory is stripped, and the rest is re-rooted under the
    /// raw root, so both forms of input end up under the same prefix.
    /// </summary>
    public static string ResolveDevicePath(IVolume volume, string path)
    {
        if (volume.DeviceType() == DeviceType.VFS)
            return Path.Combine(volume.DeviceName(), path.TrimStart(Path.DirectorySeparatorChar));

        var fs = PathHelper.GetFileSystem(path);
        if (fs == null)
            return path;

        var prefix = fs.RootRawDirectory;
        if (path.StartsWith(prefix))
            path = TextUtil.RemovePrefix(path, prefix, StringComparison.InvariantCulture);
        else
            path = TextUtil.RemovePrefix(path, fs.RootDirectory, StringComparison.InvariantCulture);

        return Path.Combine(prefix, path.TrimStart(Path.DirectorySeparatorChar));
    }

    /// <summary>
    /// Truncates to the directory cap, then, while something exists at the candidate, appends
    /// "_(n)" and shortens the base so the result stays within the cap; e.g. if "D:\out" and
    /// "D:\out_(1)" both exist, "D:\out_(2)" is returned. Nothing is created.
    /// </summary>
    public static string EnsureMaxPathLength(string path)
    {
        if (path.Length > MaxDirectoryPathLength)
        {
            path = path.Substring(0, MaxDirectoryPathLength);
        }
        var dirPath = path;
        var i = 1;
        while (Directory.Exists(dirPath) || File.Exists(dirPath))
        {
            var insertion = string.Format("_({0})", i++);
            var maxRestOfFileName = MaxDirectoryPathLength - insertion.Length;
            if (path.Length > maxRestOfFileName)
            {
                path = path.Substring(0, maxRestOfFileName);
            }
            dirPath = path + insertion;
        }
        return dirPath;
    }

    /// <summary>
    /// nameFormat takes the counter as {0}, e.g. "Case{0}" tries "Case1", "Case2" and so on. The
    /// parent is cut so that parent, separator and name fit the directory cap, and the first
    /// combination with no file or directory on disk is returned without being created.
    /// </summary>
    public static string GetUniqueDirectoryName(string parent, string nameFormat)
    {
        var i = 1;
        string parentWay;
        do
        {
            var name = string.Format(nameFormat, i++);
            var maxParentLength = MaxDirectoryPathLength - name.Length - 1;
            if (parent.Length > maxParentLength)
            {
                parent = parent.Substring(0, maxParentLength);
            }
            parentWay = Path.Combine(parent, name);
        }
        while (Directory.Exists(parentWay) || File.Exists(parentWay));
        return parentWay;
    }

    private static string EscapeForFormat(string value)
    {
        return new StringBuilder(value).Replace("", "").Replace("", "").ToString();
    }

    /// <summary>
    /// Concatenates local year, month, day, hour, minute and second without zero padding, two GUID
    /// characters and up to 15 cleaned characters of the name. The unpadded fields keep the result
    /// short but not fixed-width. GetUniqueFilePath then creates the file.
    /// </summary>
    public static string BuildUniqueFileName(string name, string directory)
    {
        var uid = Guid.NewGuid();
        var now = DateTime.Now;
        var fileName = string.Format(
            CultureInfo.InvariantCulture,
            "{0}{1}{2}{3}{4}{5}{6}{7}{8}",
            now.Year,
            now.Month,
            now.Day,
            now.Hour,
            now.Minute,
            now.Second,
            uid.ToString().Substring(0, 2),
            Path.CleanupFileName(name.Substring(0, Math.Min(name.Length, 15))),
            "");

        return GetUniqueFilePath(directory, fileName);
    }

    /// <summary>
    /// The whole argument is cleaned as a single file name, and the local time is appended as
    /// yyyyMMddHHmmss with no separator.
    /// </summary>
    public static string AppendTimestamp(string filePath)
    {
        var filename = Path.CleanupFileName(filePath);
        var now = DateTime.Now;
        filename = filename + now.ToString("yyyyMMddHHmmss");
        return filename;
    }

    /// <summary>
    /// Returns null when the inputs already reach the cap or the uniquified result does. For a
    /// directory the name is only computed by EnsureMaxPathLength, while for a file
    /// GetUniqueFilePath also creates the empty file.
    /// </summary>
    public static string GetAvailablePath(string directory, string name, bool isDirectory)
    {
        var maxLength = isDirectory ? MaxDirectoryPathLength : MaxFilePathLength;
        if (directory.Length + name.Length >= maxLength)
        {
            return null;
        }

        var result = isDirectory
            ? EnsureMaxPathLength(Path.Combine(directory, name))
            : GetUniqueFilePath(directory, name);

        return result.Length < maxLength ? result : null;
    }

    public static string GetUniqueTempPath(string fileName)
    {
        return GetUniqueFilePath(Path.GetTempPath(), fileName);
    }

    /// <summary>
    /// Cuts the directory so directory, separator and name fit the file cap, and cleans both parts.
    /// If the plain name is free it is created at once; otherwise the name is split into stem and
    /// extension for the counter-based search.
    /// </summary>
    public static string GetUniqueFilePath(string directory, string fileName)
    {
        var maxDirectoryLength = MaxFilePathLength - fileName.Length - 1;
        if (directory.Length > maxDirectoryLength)
        {
            directory = directory.Substring(0, maxDirectoryLength);
        }
        directory = Path.CleanupFilePath(directory);
        fileName = Path.CleanupFileName(fileName);
        var filePath = Path.Combine(directory, fileName);
        if (!Directory.Exists(filePath) && !File.Exists(filePath))
        {
            return CreateFileOrDirectory(filePath);
        }

        fileName = EscapeForFormat(fileName);
        var extension = Path.GetExtension(fileName, true);
        var nameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
        return GenerateUniqueName(directory, nameWithoutExtension + "", extension, false);
    }

    /// <summary>
    /// Truncates again, this time accounting for stem and extension separately, before the
    /// reserving step.
    /// </summary>
    public static string GenerateUniqueName(string directoryName, string filename, string extension, bool keepFilenameInside = false)
    {
        var maxDirectoryLength = MaxFilePathLength - filename.Length - extension.Length - 1;
        if (directoryName.Length > maxDirectoryLength)
        {
            directoryName = directoryName.Substring(0, maxDirectoryLength);
        }
        return ReserveUniqueName(directoryName, filename + extension, keepFilenameInside);
    }

    /// <summary>
    /// The file name is treated as a format string with a counter slot. Only the part before the
    /// matched index is cleaned, so the slot after it survives cleanup. The first try uses 1, or an
    /// empty counter when keepFilenameInside is set; later tries use 2, 3 and so on until nothing
    /// exists at the path.
    /// </summary>
    private static string ReserveUniqueName(string directoryName, string filename, bool keepFilenameInside)
    {
        var indx = NameMatcher.IndexOf(filename, "", 0);
        if (indx < 0)
        {
            indx = NameMatcher.IndexOf(filename, "", 0);
        }
        directoryName = Path.CleanupFilePath(directoryName);
        filename = Path.CleanupFileName(filename.Substring(0, indx)) + filename.Substring(indx);
        var i = 1;
        var newFilenameOnDisk = string.Format(filename, keepFilenameInside ? string.Empty : i.ToString());
        var filepath = Path.Combine(directoryName, newFilenameOnDisk);
        while (Directory.Exists(filepath) || File.Exists(filepath))
        {
            i++;
            newFilenameOnDisk = string.Format(filename, i);
            filepath = Path.Combine(directoryName, newFilenameOnDisk);
        }
        // Creating the file claims the name, so a later call no longer sees it as free.
        return CreateFileOrDirectory(filepath);
    }

    /// <summary>
    /// Creates missing parent directories, then an empty file with FileMode.CreateNew, which throws
    /// IOException if the file already exists, so a name taken in between fails rather than being
    /// overwritten.
    /// </summary>
    public static string CreateFileOrDirectory(string filePath)
    {
        var directory = Path.GetDirectoryName(filePath);
        if (!Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        using (File.Open(filePath, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write))
        {
        }
        return filePath;
    }

    /// <summary>
    /// Empty input or a missing file gives an empty string; otherwise StreamReader's default UTF-8
    /// decoding with byte-order-mark detection is used.
    /// </summary>
    public static string ReadTextFile(string filepath)
    {
        if (string.IsNullOrEmpty(filepath))
        {
            return string.Empty;
        }

        using (var fileInfo = FileInfoModel.Create(filepath, 0UL, 0UL))
        {
            if (fileInfo == null || !fileInfo.Exists)
            {
                return string.Empty;
            }
            using (var fs = fileInfo.OpenRead())
                using (var sr = new StreamReader(fs))
                {
                    return sr.ReadToEnd();
                }
        }
    }

    /// <summary>
    /// Does nothing for empty input or a missing file; exceptions from the delete itself reach the
    /// caller, unlike TryDeleteFile.
    /// </summary>
    public static void DeleteFile(string filePath)
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
    }

    /// <summary>
    /// Deletes only files directly inside the directory; subdirectories and their contents stay.
    /// </summary>
    public static void DeleteFilesInDirectory(string directoryPath)
    {
        if (!Directory.Exists(directoryPath))
        {
            return;
        }
        Directory.GetFiles(directoryPath, "", System.IO.SearchOption.TopDirectoryOnly).ToList().ForEach(File.Delete);
    }

    /// <summary>
    /// With no case data root configured it traces and returns. When ArePathsEqual in containment
    /// mode matches the temp folder against that root, it logs and returns without deleting.
    /// Otherwise the contents of the temp folder are deleted.
    /// </summary>
    public static void CleanupTempData(IBasicLogger log = null)
    {
        var caseDataRootDir = Configuration.CaseDataRootDir;
        var tempFolder = Path.GetTempPath();
        if (string.IsNullOrEmpty(caseDataRootDir))
        {
            if (log != null)
            {
                log.Trace("");
            }
            return;
        }
        if (ArePathsEqual(tempFolder, caseDataRootDir, true))
        {
            if (log != null)
            {
                log.LogMessage("Deleting temp files: '{0}', '{1}'", caseDataRootDir, tempFolder);
            }
            return;
        }
        DeleteDirectoryWithRetry(tempFolder, log);
    }

    /// <summary>
    /// Any exception from the existence check or the delete is caught, traced if a logger is given,
    /// and not rethrown.
    /// </summary>
    public static void TryDeleteFile(string filepath, IBasicLogger logger = null)
    {
        if (string.IsNullOrEmpty(filepath))
        {
            return;
        }
        try
        {
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
        }
        catch (Exception ex) { if (logger != null) logger.Trace("", filepath, SafeInvoker.FormatError(ex)); return; }
    }

    /// <summary>
    /// Only the children of the directory are removed; the directory itself stays in place.
    /// </summary>
    public static void DeleteDirectoryWithRetry(string directoryPath, IBasicLogger logger = null)
    {
        SafeInvoker.RunFilteredWithLogger(logger, () => DeleteChildren(directoryPath, logger), ex => true, null, false);
    }

    /// <summary>
    /// Lists subdirectories first and deletes each recursively, then deletes the top-level files,
    /// each deletion in its own SafeInvoker call.
    /// </summary>
    private static void DeleteChildren(string directoryPath, IBasicLogger logger)
    {
        if (!Directory.Exists(directoryPath))
        {
            return;
        }
        foreach (var directory in Directory.GetDirectories(directoryPath).ToList())
        {
            SafeInvoker.RunFilteredWithLogger(logger, () => Directory.Delete(directory, true), ex => true, null, false);
        }
        foreach (var file in Directory.GetFiles(directoryPath).ToList())
        {
            SafeInvoker.RunFilteredWithLogger(logger, () => File.Delete(file), ex => true, null, false);
        }
    }

    /// <summary>
    /// True when the parent alone exceeds the parent cap, or when parent plus name exceeds the
    /// directory cap.
    /// </summary>
    public static bool IsPathTooLong(string directoryName, string filename)
    {
        if (directoryName.Length > MaxParentPathLength)
        {
            return true;
        }
        return Path.Combine(directoryName, filename).Length > MaxDirectoryPathLength;
    }

    /// <summary>
    /// Copies the top-level files, then recurses into subdirectories when subDirs is set, and every
    /// recursive call copies its whole subtree. With overwrite false, FileInfo.CopyTo throws when a
    /// target file exists.
    /// </summary>
    public static void CopyDirectory(string sourceDir, string targetDir, bool overwrite, bool subDirs)
    {
        var dirInfo = new System.IO.DirectoryInfo(sourceDir);

        if (!dirInfo.Exists)
            throw new DirectoryNotFoundException("" + sourceDir);

        // Subdirectories are listed before the target is created, so a target inside the source is
        // not itself copied at this level.
        var dirs = dirInfo.GetDirectories();

        if (!Directory.Exists(targetDir))
            Directory.CreateDirectory(targetDir);

        var files = dirInfo.GetFiles();
        for (var i = 0; i < files.Length; i++)
        {
            var file = files[i];
            var tempPath = Path.Combine(targetDir, file.Name);
            file.CopyTo(tempPath, overwrite);
        }

        if (!subDirs)
            return;

        for (var i = 0; i < dirs.Length; i++)
        {
            var dir = dirs[i];
            var tempPath = Path.Combine(targetDir, dir.Name);
            CopyDirectory(dir.FullName, tempPath, overwrite, true);
        }
    }

    /// <summary>
    /// Walks up with GetDirectoryName until an existing directory is found, returning the input
    /// unchanged if it already exists, or an empty or null value when the walk runs out.
    /// </summary>
    public static string GetParentDirectory(string path)
    {
        while (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
        {
            path = Path.GetDirectoryName(path);
        }
        return path;
    }

    /// <summary>
    /// A name with no extension gives false; otherwise the extension is matched case-insensitively
    /// against ArchiveExtensions.
    /// </summary>
    public static bool HasArchiveExtension(string filename)
    {
        var extension = Path.GetExtension(filename, true);
        if (string.IsNullOrEmpty(extension))
        {
            return false;
        }
        return ArchiveExtensions.Any(candidate => TextUtil.EqualsIgnoreCase(extension, candidate));
    }

    /// <summary>
    /// Returns the file times when the object implements IImageAnalysis, otherwise null.
    /// </summary>
    public static IFileTimes ConvertToIp(object fileInfoBase)
    {
        return (fileInfoBase as IImageAnalysis)?.GetFileTimes();
    }

    /// <summary>
    /// Returns the attributes when the object implements IDetectionResult, otherwise null.
    /// </summary>
    public static IFileAttributes ConvertToXn(object fileInfoBase)
    {
        return (fileInfoBase as IDetectionResult)?.GetFileAttributes();
    }

    /// <summary>
    /// Returns the record metadata when the object implements IAnalyzableMedia, otherwise null.
    /// </summary>
    public static IRecordMetadata ConvertToM8(object fileInfoBase)
    {
        return (fileInfoBase as IAnalyzableMedia)?.GetRecordMetadata();
    }

    /// <summary>
    /// Exports the whole provider, from offset 0 for its full length.
    /// </summary>
    public static void ExportBytes(string name, IByteProvider fi, Action<int> callback, Func<bool> func)
    {
        ExportBytesRange(name, fi, callback, func, 0, fi.Length);
    }

    public static void ExportBytesRange(string name, IByteProvider fi, Action<int> callback, Func<bool> func, long start, long length)
    {
        // FileMode.Create truncates an existing file, and FileShare.Read lets other readers open
        // it while it is being written.
        using (var outputStream = new System.IO.FileStream(name, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read))
        {
            CopyProviderToStream(outputStream, fi, callback, func, start, length);
        }
    }

    /// <summary>
    /// Copies up to length bytes from start in 1 MiB chunks, trimming the last chunk to what
    /// remains. After each chunk the callback gets the percentage done, and func returning true
    /// stops the copy. A 2.5 MiB length reports 40, 80 and 100. A zero length never enters the
    /// loop, so no percentage is divided by zero.
    /// </summary>
    public static void CopyProviderToStream(System.IO.Stream outputStream, IByteProvider fi, Action<int> callback, Func<bool> func, long start, long length)
    {
        long num2, num;
        num = 0L;
        // The length is clamped to between zero and the provider's length, and a negative start is
        // treated as zero.
        length = Math.Max(0L, Math.Min(length, fi.Length));
        var buffer = new byte[BufferSize];
        fi.Seek(Math.Max(start, 0L));
        while (num < length && ((num2 = fi.Read(buffer, buffer.Length)) > 0L))
        {
            var num3 = Math.Min(num2, length - num);
            outputStream.Write(buffer, 0, (int)num3);
            num += num3;
            callback((int)Math.Floor(num * 100d / length));
            if (func())
            {
                return;
            }
        }
    }
    #endregion
}
