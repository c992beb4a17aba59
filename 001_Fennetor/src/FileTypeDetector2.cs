/*
 * Classifies a path or file as a DeviceType or AnalyseSourceType by running a fixed sequence of
 * name, header and content checks, and the first check that succeeds decides the result. Name
 * checks compare the file name against texts from ProfileHelper.TransformText through NameMatcher.
 * Header checks hand a byte signature to ArchiveUtils.CheckHeader. Content checks read the start
 * of the file and search it for text. Path-only wrappers take the file name with Path.GetFileName
 * and pass a null FileInfo, so the checks work from the path alone. The static constructor fills
 * the signature arrays before any member runs, and two helpers test an in-memory stream for zlib
 * or gzip headers and then rewind it.
 */
using System;
using System.Globalization;
using System.Text;
using Fennetor.IO;
using Fennetor.IO.Archive;
using Fennetor.IO.Handles;
using Fennetor.IO.Model;
using EvidenceCenter.Base.DataModel.Options;

public static class FileTypeDetector2
{
    /// <summary>
    /// Number of bytes read for the zlib header test: one method byte and one flags byte.
    /// </summary>
    private const int ZlibHeaderLength = 2;
    /// <summary>
    /// Used as a bit mask on the first header byte, and the test passes only when that bit is set.
    /// </summary>
    private const int DeflateMethod = 8;
    /// <summary>
    /// Upper limit for the high four bits of the first header byte; any larger value rejects the
    /// stream.
    /// </summary>
    private const int MaxWindowBits = 7;
    /// <summary>
    /// Filled in the static constructor and compared with the first bytes of a stream by
    /// HasGzipSignature.
    /// </summary>
    private static readonly byte[] GzipSignature;
    /// <summary>
    /// Filled in the static constructor and passed to CheckHeader by MatchesMbdbHeader once the
    /// name check has passed.
    /// </summary>
    private static readonly byte[] MbdbSignature;
    /// <summary>
    /// Built from the same profile text index as ContentPatternSignature, so both arrays hold the
    /// same bytes.
    /// </summary>
    private static readonly byte[] HeaderPatternSignature;
    /// <summary>
    /// Read by NameAndFileCheck.Check when it compares a file's header.
    /// </summary>
    private static readonly byte[] ContentPatternSignature;

    /// <summary>
    /// Path-only form of MatchesFileNamePattern: it strips the directory and forwards the path
    /// unchanged.
    /// </summary>
    public static bool HasStaticNameMatch(string path)
    {
        return MatchesFileNamePattern(Path.GetFileName(path), path);
    }

    /// <summary>
    /// A null or empty name returns false before NameMatcher is called, and the path argument plays
    /// no part in the result.
    /// </summary>
    public static bool MatchesFileNamePattern(string fileName, string path)
    {
        if (!string.IsNullOrEmpty(fileName))
        {
            return NameMatcher.IsMatch(fileName, ProfileHelper.TransformText("", 5));
        }

        return false;
    }

    public static bool HasAlternateNameMatch(string path)
    {
        return MatchesAlternateNamePattern(Path.GetFileName(path), path);
    }

    /// <summary>
    /// Works like MatchesFileNamePattern but uses profile text index 8, and the path is also unused
    /// here.
    /// </summary>
    public static bool MatchesAlternateNamePattern(string fileName, string path)
    {
        if (!string.IsNullOrEmpty(fileName))
        {
            return NameMatcher.IsMatch(fileName, ProfileHelper.TransformText("", 8));
        }

        return false;
    }

    /// <summary>
    /// Passes only the name and path, with no FileInfo, so MatchesByteSignature decides from the
    /// file name suffix.
    /// </summary>
    public static bool MatchesGzipName(string path)
    {
        return MatchesByteSignature(Path.GetFileName(path), path);
    }

    private static bool CheckHeader(string path, FileInfo file, byte[] header)
    {
        return ArchiveUtils.CheckHeader(path, file, header);
    }

    private static bool CheckHeader(FileInfo file, byte[] header)
    {
        return ArchiveUtils.CheckHeader(file, header);
    }

    /// <summary>
    /// Accepts either a FileInfo or just a path. When file is null, a FileInfoModel is created for
    /// the path with zero values and disposed when the search ends. A FileInfo the caller supplies
    /// is used as is and is not disposed here.
    /// </summary>
    private static bool ContainsText(string path, FileInfo file, string text, int readLength = 512, Encoding encoding = null)
    {
        using (FileInfo created = file != null ? null : FileInfoModel.Create(path, 0ul, 0ul))
        {
            if (file == null)
            {
                file = created;
            }

            return ContainsText(file, text, readLength, encoding);
        }
    }

    /// <summary>
    /// Packs the arguments into a TextSearchContext so that its Matches method can run as a
    /// Func&lt;bool&gt; under SafeExecutor.
    /// </summary>
    private static bool ContainsText(FileInfo file, string text, int readLength = 512, Encoding encoding = null)
    {
        TextSearchContext context = new TextSearchContext();
        context.File = file;
        context.ReadLength = readLength;
        context.TextEncoding = encoding;
        context.SearchText = text;
        // A null encoding falls back to UTF-8.
        if (context.TextEncoding == null)
        {
            context.TextEncoding = Encoding.UTF8;
        }

        // Read lengths above 524288 bytes (512 KiB) are refused with false, which keeps the buffer
        // allocated in Matches bounded.
        if (context.ReadLength <= 524288)
        {
            // A missing file returns false without opening anything.
            if (context.File.Exists)
            {
                // Runs the read through SafeExecutor, with false handed alongside the delegate,
                // and returns the result it gives.
                return Base.Ui.WPF.SafeExecutor.Execute<bool>(new Func<bool>(context.Matches), false, (Action)null, (Func<Exception, string>)null);
            }

            return false;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Rejects an empty name, then accepts the file when its name ends with the text at profile
    /// index 6. A name that does not end with that text returns false.
    /// </summary>
    public static bool MatchesByteSignature(string fileName, string path, FileInfo file = null)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return false;
        }

        // A suffix match returns true without reading any bytes from the file.
        if (NameMatcher.EndsWith(fileName, ProfileHelper.TransformText("", 6)))
        {
            return true;
        }

        if (!NameMatcher.EndsWith(fileName, ProfileHelper.TransformText("", 6)))
        {
            return false;
        }

        byte[] header = Encoding.ASCII.GetBytes(ProfileHelper.TransformText("", 6));
        return CheckHeader(path, file, header);
    }

    /// <summary>
    /// Two-stage test. The name must end with the text at profile index 5, and only then is the
    /// file header compared with MbdbSignature, so files with other names are not opened.
    /// </summary>
    public static bool MatchesMbdbHeader(string fileName, string path, FileInfo file = null)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return false;
        }

        if (!NameMatcher.EndsWith(fileName, ProfileHelper.TransformText("", 5)))
        {
            return false;
        }

        return CheckHeader(path, file, MbdbSignature);
    }

    /// <summary>
    /// The name must equal the text at profile index 0. The same text is then used as a table name
    /// to look for in the SQLite database, through the FileInfo when one is given or through the
    /// path otherwise.
    /// </summary>
    public static bool MatchesExistingFile(string fileName, string path, FileInfo file)
    {
        if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 0), fileName))
        {
            return false;
        }

        bool found;
        // With a FileInfo, both the existence test and the table lookup go through that object;
        // without one, they use the plain path.
        if (file != null)
        {
            found = file.Exists && SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 0), AppServices.PrimaryStore);
        }
        else
        {
            found = File.Exists(path) && SqliteDatabase.DatabaseContainsTable(path, ProfileHelper.TransformText("", 0), AppServices.PrimaryStore);
        }

        if (found)
        {
            return true;
        }

        // When the table is not found, including when the file does not exist,
        // FallbackDetector.Check on the path makes the decision.
        return FallbackDetector.Check(path);
    }

    public static bool IsNamedArchive(string path)
    {
        return MatchesLeadingPattern(Path.GetFileName(path), path);
    }

    /// <summary>
    /// True when the name ends with the text at profile index 2; the path is not used.
    /// </summary>
    public static bool MatchesLeadingPattern(string fileName, string path)
    {
        if (!string.IsNullOrEmpty(fileName))
        {
            return NameMatcher.EndsWith(fileName, ProfileHelper.TransformText("", 2));
        }

        return false;
    }

    public static bool MatchesMbdbByName(string path)
    {
        return MatchesMbdbHeader(Path.GetFileName(path), path);
    }

    /// <summary>
    /// Passes null for the file so that MatchesExistingFile takes its path-based branch.
    /// </summary>
    public static bool MatchesExistingFileByName(string path)
    {
        return MatchesExistingFile(Path.GetFileName(path), path, null);
    }

    public static bool MatchesTextByName(string path)
    {
        return MatchesContentPattern(Path.GetFileName(path), path);
    }

    public static bool MatchesPathByName(string path)
    {
        return MatchesParentDirectory(Path.GetFileName(path), path);
    }

    /// <summary>
    /// A name suffix from profile index 18 gates the header comparison with HeaderPatternSignature,
    /// which is built from that same profile text.
    /// </summary>
    public static bool MatchesHeaderPattern(string fileName, string path, FileInfo file = null)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return false;
        }
        else
        {
            if (!NameMatcher.EndsWith(fileName, ProfileHelper.TransformText("", 18)))
            {
                return false;
            }
            else
            {
                return CheckHeader(path, file, HeaderPatternSignature);
            }
        }
    }

    /// <summary>
    /// The loop body returns on its first pass, so this is a single check: an empty name gives
    /// false, and otherwise MatchesNamedText decides.
    /// </summary>
    public static bool MatchesContentPattern(string fileName, string path, FileInfo file = null)
    {
        while (!string.IsNullOrEmpty(fileName))
        {
            return MatchesNamedText(fileName, path, file);
        }

        return false;
    }

    /// <summary>
    /// Wraps the header check in a NameAndFileCheck so it can run under SafeExecutor. The header is
    /// read only when the name ends with the text at profile index 12. Name holds the full path,
    /// which CheckHeader receives as its path argument.
    /// </summary>
    private static bool MatchesNamedSignature(string fileName, string path, FileInfo file = null)
    {
        NameAndFileCheck check = new NameAndFileCheck();
        check.Name = path;
        check.File = file;
        if (NameMatcher.EndsWith(fileName, ProfileHelper.TransformText("", 12)))
        {
            return Base.Ui.WPF.SafeExecutor.Execute<bool>(new Func<bool>(check.Check), false, (Action)null, (Func<Exception, string>)null);
        }

        return false;
    }

    /// <summary>
    /// The file name must equal the text at profile index 13. The first 512 bytes of the file are
    /// then searched for that same text, decoded as UTF-8.
    /// </summary>
    private static bool MatchesNamedText(string fileName, string path, FileInfo file = null)
    {
        if (NameMatcher.AreEqual(fileName, ProfileHelper.TransformText("", 13)))
        {
            return ContainsText(path, file, ProfileHelper.TransformText("", 13), 512, (Encoding)null);
        }

        return false;
    }

    /// <summary>
    /// Accepts a file whose name and content pass MatchesAlternateText, unless IsInKnownDirectory
    /// excludes it or a newer dated sibling exists. If the containing directory's name parses as a
    /// date, each sibling in the parent that matches the profile pattern is parsed too, and any
    /// later date makes the result false. For example, a file in a directory dated D1 is rejected
    /// when the parent also holds one dated D2 later than D1. A directory without a parseable date,
    /// or with no reachable parent, passes.
    /// </summary>
    public static bool MatchesParentDirectory(string fileName, string path, FileInfo file = null)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return false;
        }

        if (!MatchesAlternateText(fileName, path, file))
        {
            return false;
        }

        if (IsInKnownDirectory(path))
        {
            return false;
        }

        // Any exception while walking the directories turns into false.
        try
        {
            string directoryPath = Path.GetDirectoryName(path);
            string directoryName = Path.GetFileName(directoryPath);
            // A file with no directory name above it, such as one at a root, is accepted without
            // the date comparison.
            if (string.IsNullOrWhiteSpace(directoryName))
            {
                return true;
            }

            DateTime directoryDate;
            if (!TryParseDirectoryDate(directoryName, out directoryDate))
            {
                return true;
            }

            DirectoryInfo parent;
            // For virtual paths, the parent comes from the FileInfo instead of
            // Directory.GetParent. With a null file the parent stays null, and the method returns
            // true.
            if (Fennetor.IO.Driver.Interface.Utils.IsPathVirtual(path))
            {
                using (DirectoryInfo directory = file != null ? file.Directory : null)
                {
                    parent = directory != null ? directory.Parent : null;
                }
            }
            else
            {
                parent = Directory.GetParent(directoryPath);
            }

            if (parent == null)
            {
                return true;
            }

            using (DirectoryInfo parentDirectory = parent)
            {
                // Only sibling names that also parse with the date format take part. The test is
                // strictly greater, so equal dates, including the directory's own, do not reject
                // the file.
                foreach (string siblingName in parentDirectory.GetDirectoryNames(ProfileHelper.TransformText("", 16)))
                {
                    DateTime siblingDate;
                    if (TryParseDirectoryDate(Path.GetFileName(siblingName), out siblingDate))
                    {
                        if (siblingDate > directoryDate)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Looks two levels up. For a path A/B/C/file it takes the name B, the parent of the containing
    /// directory, and compares it with the text at profile index 9. An exception or an empty
    /// directory part leaves the result false.
    /// </summary>
    private static bool IsInKnownDirectory(string path)
    {
        bool result = false;
        try
        {
            string directoryPath = Path.GetDirectoryName(path);
            if (!string.IsNullOrWhiteSpace(directoryPath))
            {
                result = NameMatcher.AreEqual(Path.GetFileName(Path.GetDirectoryName(directoryPath)), ProfileHelper.TransformText("", 9));
            }
        }
        catch (Exception)
        {
        }

        return result;
    }

    /// <summary>
    /// Parses exactly, with the invariant culture, using the text at profile index 6 as the format;
    /// MatchesByteSignature takes its suffix from that same index.
    /// </summary>
    private static bool TryParseDirectoryDate(string name, out DateTime date)
    {
        return DateTime.TryParseExact(name, ProfileHelper.TransformText("", 6), CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
    }

    /// <summary>
    /// Works like MatchesNamedText but with profile index 19: the name must equal the text, and the
    /// file's first 512 bytes must contain it.
    /// </summary>
    private static bool MatchesAlternateText(string fileName, string path, FileInfo file = null)
    {
        if (NameMatcher.AreEqual(fileName, ProfileHelper.TransformText("", 19)))
        {
            return ContainsText(path, file, ProfileHelper.TransformText("", 19), 512, (Encoding)null);
        }

        return false;
    }

    public static bool MatchesDirectoryPattern(string path)
    {
        return MatchesHeaderPattern(Path.GetFileName(path), path);
    }

    public static bool IsDataSourceArchive(string path)
    {
        return ArchiveUtils.IsDataSourceArchive(path);
    }

    public static bool IsDataSourceArchiveFile(string path, FileInfo file)
    {
        return ArchiveUtils.IsDataSourceArchive(path, file);
    }

    public static bool MatchesAff4Name(string path)
    {
        return IsAff4Container(Path.GetFileName(path), path);
    }

    public static bool IsAff4Container(string fileName, string path, FileInfo file = null)
    {
        return ArchiveUtils.IsAFF4Container(fileName, path, file);
    }

    /// <summary>
    /// Reads two bytes from the stream's current position, then seeks to offset zero rather than
    /// back to where it started. The first byte must have the DeflateMethod bit set and a high
    /// nibble of at most 7. The low five bits of the second byte must equal 31 minus ((first byte
    /// times 256 plus the second byte's top three bits) modulo 31).
    /// </summary>
    public static bool HasZlibHeader(System.IO.MemoryStream stream)
    {
        byte first = default;
        byte second = default;
        byte[] header;
        int remainder;
        header = new byte[ZlibHeaderLength];
        int read = stream.Read(header, 0, ZlibHeaderLength);
        stream.Seek(0L, System.IO.SeekOrigin.Begin);
        // Fewer than two readable bytes, as with an empty stream, give false.
        if (read != ZlibHeaderLength)
        {
            return false;
        }

        if (header.Length >= ZlibHeaderLength)
        {
            first = header[0];
            second = header[1];
            if ((byte)(first & DeflateMethod) != DeflateMethod)
            {
                return false;
            }

            if ((byte)(first >> 4) > MaxWindowBits)
            {
                return false;
            }

            // Worked example with bytes 0x78 and 0x9C. They pass the earlier tests, since 0x78 & 8
            // is 8 and 0x78 >> 4 is 7. Then 0x78 << 8 is 30720 and 0x9C & 224 is 128, so the sum
            // is 30848. 30848 % 31 is 3, and 31 - 3 = 28 equals 0x9C & 31, so the method returns
            // true.
            remainder = ((first << 8) + (second & 224)) %
                31;
            return 31 - remainder == (second & 31);
        }

        return false;
    }

    /// <summary>
    /// Reads as many bytes as GzipSignature holds, rewinds to offset zero and compares them with
    /// MemCmp. The loop runs once, and a short read breaks out to return false.
    /// </summary>
    public static bool HasGzipSignature(System.IO.MemoryStream stream)
    {
        while (true)
        {
            byte[] header = new byte[GzipSignature.Length];
            int read = stream.Read(header, 0, GzipSignature.Length);
            stream.Seek(0L, System.IO.SeekOrigin.Begin);
            if (read != GzipSignature.Length)
            {
                break;
            }

            return Fennetor.IO.ByteArrayHelper.MemCmp(header, GzipSignature, GzipSignature.Length) == 0;
        }

        return false;
    }

    /// <summary>
    /// Runs path-only checks in order and stops at the first that succeeds. The checks are those of
    /// GetDeviceTypeForPath without the AFF4 and IsNamedArchive tests, and the tar and data-source
    /// archive tests come last.
    /// </summary>
    public static bool IsKnownArchive(string path)
    {
        if (MatchesDirectoryPattern(path))
        {
            return true;
        }

        if (MatchesTextByName(path))
        {
            return true;
        }

        if (MatchesPathByName(path))
        {
            return true;
        }

        if (MatchesMbdbByName(path))
        {
            return true;
        }

        if (MatchesExistingFileByName(path))
        {
            return true;
        }

        if (ArchiveUtils.IsTar(path))
        {
            return true;
        }

        return IsDataSourceArchive(path);
    }

    /// <summary>
    /// The order decides the result when several checks could match. The texts at profile indexes 8
    /// and 5 are tested first and the tar and data-source tests last, and a file that matches none
    /// gets DeviceType 5. The FileInfo is passed through so the checks that read the file can use
    /// it.
    /// </summary>
    public static DeviceType GetDeviceTypeForFile(FileInfo file)
    {
        string name = file.Name;
        string fullName = file.FullName;
        if (MatchesAlternateNamePattern(name, fullName))
        {
            return (DeviceType)9;
        }

        if (MatchesFileNamePattern(name, fullName))
        {
            return (DeviceType)10;
        }

        if (MatchesByteSignature(name, fullName, file))
        {
            return (DeviceType)13;
        }

        if (MatchesMbdbHeader(name, fullName, file))
        {
            return (DeviceType)22;
        }

        if (MatchesExistingFile(name, fullName, file))
        {
            return (DeviceType)33;
        }

        // IsNamedArchive receives the bare name, which Path.GetFileName leaves unchanged, so the
        // suffix test is the same.
        if (IsNamedArchive(name))
        {
            return (DeviceType)14;
        }

        if (MatchesHeaderPattern(name, fullName, file))
        {
            return (DeviceType)29;
        }

        if (MatchesContentPattern(name, fullName, file))
        {
            return (DeviceType)51;
        }

        if (MatchesParentDirectory(name, fullName, file))
        {
            return (DeviceType)53;
        }

        if (IsAff4Container(name, fullName, file))
        {
            return (DeviceType)56;
        }

        if (ArchiveUtils.IsTar(fullName, file))
        {
            return (DeviceType)45;
        }

        if (IsDataSourceArchiveFile(fullName, file))
        {
            return (DeviceType)55;
        }

        return (DeviceType)5;
    }

    /// <summary>
    /// Path-only variant. Here the AFF4 name test runs first and yields 58, while
    /// GetDeviceTypeForFile tests AFF4 late and yields 56. The first four name checks of the file
    /// variant are not part of this sequence.
    /// </summary>
    public static DeviceType GetDeviceTypeForPath(string path)
    {
        if (MatchesAff4Name(path))
        {
            return (DeviceType)58;
        }

        if (MatchesDirectoryPattern(path))
        {
            return (DeviceType)29;
        }

        if (MatchesTextByName(path))
        {
            return (DeviceType)51;
        }

        if (MatchesPathByName(path))
        {
            return (DeviceType)53;
        }

        if (MatchesMbdbByName(path))
        {
            return (DeviceType)22;
        }

        if (MatchesExistingFileByName(path))
        {
            return (DeviceType)33;
        }

        if (IsNamedArchive(path))
        {
            return (DeviceType)14;
        }

        if (ArchiveUtils.IsTar(path))
        {
            return (DeviceType)45;
        }

        if (IsDataSourceArchive(path))
        {
            return (DeviceType)55;
        }

        return (DeviceType)5;
    }

    /// <summary>
    /// The first match wins. Every check from MatchesDirectoryPattern onward yields 6, so the order
    /// among them does not change the result. A path that matches nothing gives 5.
    /// </summary>
    public static AnalyseSourceType GetAnalyseSourceTypeForPath(string path)
    {
        if (HasStaticNameMatch(path))
        {
            return (AnalyseSourceType)3;
        }

        if (HasAlternateNameMatch(path))
        {
            return (AnalyseSourceType)3;
        }

        if (MatchesGzipName(path))
        {
            return (AnalyseSourceType)2;
        }

        if (MatchesAff4Name(path))
        {
            return (AnalyseSourceType)2;
        }

        if (MatchesDirectoryPattern(path))
        {
            return (AnalyseSourceType)6;
        }

        if (MatchesTextByName(path))
        {
            return (AnalyseSourceType)6;
        }

        if (MatchesPathByName(path))
        {
            return (AnalyseSourceType)6;
        }

        if (MatchesMbdbByName(path))
        {
            return (AnalyseSourceType)6;
        }

        if (MatchesExistingFileByName(path))
        {
            return (AnalyseSourceType)6;
        }

        if (IsNamedArchive(path))
        {
            return (AnalyseSourceType)6;
        }

        if (ArchiveUtils.IsTar(path))
        {
            return (AnalyseSourceType)6;
        }

        if (IsDataSourceArchive(path))
        {
            return (AnalyseSourceType)6;
        }

        return (AnalyseSourceType)5;
    }

    /// <summary>
    /// Maps each DeviceType to an AnalyseSourceType by grouping cases. Any value not listed falls
    /// to the default and gives 5, as the values listed in the last group also do.
    /// </summary>
    public static AnalyseSourceType GetAnalyseSourceType(DeviceType deviceType)
    {
        switch (deviceType)
        {
            case (DeviceType)6:
            case (DeviceType)48:
                return (AnalyseSourceType)4;
            case (DeviceType)2:
            case (DeviceType)4:
            case (DeviceType)7:
            case (DeviceType)13:
            case (DeviceType)14:
            case (DeviceType)15:
            case (DeviceType)24:
            case (DeviceType)25:
            case (DeviceType)35:
            case (DeviceType)36:
            case (DeviceType)37:
            case (DeviceType)42:
            case (DeviceType)45:
            case (DeviceType)55:
            case (DeviceType)56:
            case (DeviceType)58:
                return (AnalyseSourceType)2;
            case (DeviceType)11:
                return (AnalyseSourceType)1;
            case (DeviceType)3:
            case (DeviceType)9:
            case (DeviceType)10:
            case (DeviceType)16:
            case (DeviceType)17:
            case (DeviceType)18:
            case (DeviceType)19:
            case (DeviceType)20:
            case (DeviceType)21:
            case (DeviceType)38:
            case (DeviceType)39:
            case (DeviceType)40:
            case (DeviceType)41:
            case (DeviceType)46:
            case (DeviceType)64:
                return (AnalyseSourceType)3;
            case (DeviceType)8:
            case (DeviceType)22:
            case (DeviceType)26:
            case (DeviceType)28:
            case (DeviceType)29:
            case (DeviceType)30:
            case (DeviceType)31:
            case (DeviceType)32:
            case (DeviceType)33:
            case (DeviceType)34:
            case (DeviceType)43:
            case (DeviceType)47:
            case (DeviceType)49:
            case (DeviceType)50:
            case (DeviceType)51:
            case (DeviceType)52:
            case (DeviceType)53:
            case (DeviceType)54:
            case (DeviceType)60:
                return (AnalyseSourceType)6;
            case (DeviceType)0:
            case (DeviceType)1:
            case (DeviceType)12:
                return (AnalyseSourceType)0;
            case (DeviceType)5:
            case (DeviceType)23:
            case (DeviceType)27:
            case (DeviceType)44:
            case (DeviceType)57:
            case (DeviceType)59:
            case (DeviceType)61:
            case (DeviceType)62:
            case (DeviceType)63:
            default:
                return (AnalyseSourceType)5;
        }
    }

    /// <summary>
    /// Runs once before the class is first used; both pattern signatures are encoded as ASCII from
    /// profile index 18.
    /// </summary>
    static FileTypeDetector2()
    {
        int signatureIndex = 18;
        GzipSignature = new byte[]
        {
            31,
            139,
            8
        };
        MbdbSignature = new byte[]
        {
            109,
            98,
            100,
            98,
            5,
            0
        };
        HeaderPatternSignature = Encoding.ASCII.GetBytes(ProfileHelper.TransformText("", signatureIndex));
        ContentPatternSignature = Encoding.ASCII.GetBytes(ProfileHelper.TransformText("", signatureIndex));
    }

    /// <summary>
    /// Holds the arguments of one text search so that Matches can be passed as a parameterless
    /// delegate.
    /// </summary>
    private sealed class TextSearchContext
    {
        public FileInfo File;
        public int ReadLength;
        public Encoding TextEncoding;
        public string SearchText;

        public TextSearchContext()
        {
        }

        /// <summary>
        /// Opens the file, makes a single Read of up to ReadLength bytes, decodes only the bytes
        /// read and looks for SearchText with NameMatcher.IndexOf. An empty file gives false. If
        /// the Read returns fewer bytes than requested, only that prefix is searched.
        /// </summary>
        internal bool Matches()
        {
            bool found;
            using (FileStream stream = File.OpenRead())
            {
                byte[] buffer = new byte[ReadLength];
                int read = stream.Read(buffer, 0, ReadLength);
                found = read <= 0 ? false : NameMatcher.IndexOf(TextEncoding.GetString(buffer, 0, read), SearchText, 0) >= 0;
            }

            return found;
        }
    }

    /// <summary>
    /// Carries the path and the optional FileInfo so the ContentPatternSignature header test can
    /// run as a Func&lt;bool&gt; under SafeExecutor.
    /// </summary>
    private sealed class NameAndFileCheck
    {
        public string Name;
        public FileInfo File;

        public NameAndFileCheck()
        {
        }

        internal bool Check()
        {
            return FileTypeDetector2.CheckHeader(Name, File, FileTypeDetector2.ContentPatternSignature);
        }
    }
}
