#region Using Directives

using Fennetor.Core.License.Impl;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using FileAttributes = System.IO.FileAttributes;
using SystemPath = System.IO.Path;
using ExplicitPath = Fennetor.IO.ExplicitPath;


#endregion // Using Directives


namespace Fennetor.IO
{
    using PathHelper = Fennetor.Core.License.Impl.PathHelper;

    public static class Path
    {
        #region Fields

        public const int MaxPathLength = 260;
        public const string NTStylePathFilePrefix = @"\\?\";
        public const string NTStylePathDevicePrefix = @"\\.\";
        public const string NamelessFolderName = "_";
        private const string TempFolderName = "Temp";
        private const String TmpExtension = ".tmp";

        private static readonly ExplicitPath.PathComparer comparer;

        #endregion // Fields 

        #region Methods

        public static String GetSpoonVariable(String name)
        {
            return PathHelper.GetSpoonVariable(name);
        }

        public static String ApplicationFolder
        {
            get { return PathHelper.ApplicationFolder; }
        }

        public static String ApplicationExecutableFolder
        {
            get { return PathHelper.ApplicationExecutableFolder; }
        }

        /// <summary>
        /// Combines two paths together.
        /// </summary>
        /// <param name="fullPath"></param>
        /// <param name="pathPart"></param>
        /// <returns></returns>
        public static string Combine(string fullPath, string pathPart)
        {
            if (string.IsNullOrEmpty(pathPart))
            {
                return fullPath;
            }

            if (Utils.IsCloudPath(fullPath))
            {
                return CombineCloudPath(fullPath, pathPart);
            }
            else if (Utils.IsPathVirtual(fullPath))
            {
                return CombineVirtual(fullPath, pathPart);
            }
            else
            {
                // System.IO.Path.Combine returns pathPart alone when pathPart is rooted.
                return SystemPath.Combine(fullPath, pathPart);
            }
        }	

        /// <summary>
        /// The join is built by hand for non-virtual paths, so characters that System.IO.Path
        /// rejects do not stop it. A rooted child is appended rather than replacing the parent, so
        /// ("a", "\b") gives "a\b".
        /// </summary>
        public static String CombineWithPossibleInvalidChars(String parentPath, String childPath)
        {
            if (string.IsNullOrEmpty(childPath))
            {
                return parentPath;
            }

            if (Utils.IsPathVirtual(parentPath))
            {
                return CombineVirtual(parentPath, childPath);
            }
            else
            {
                return CombinePlain(parentPath, childPath);
            }
        }

        /// <summary>
        /// Combines multiple paths together.
        /// </summary>
        /// <returns></returns>
        public static string Combine(params string[] pathParts)
        {
            if (pathParts.Length == 0) 
            {
                return string.Empty;
            }
            else if (pathParts.Length == 1)
            {
                return pathParts[0];
            }
            else if (pathParts.Length == 2)
            {
                return Combine(pathParts[0], pathParts[1]);
            }
            else
            {
                if (Utils.IsCloudPath(pathParts[0]))
                {
                    return CombineCloudPath(pathParts);
                }

                // The capacity is only a starting size. Separators added later may make the
                // builder grow.
                var result = new StringBuilder(pathParts.Sum(p => p.Length));

                result.Append(pathParts[0]);

                for (int i = 1; i < pathParts.Length; i++)
                {
                    string part = pathParts[i];

                    // Leading separators on each later part are skipped, and one separator is
                    // added only when the text so far does not already end in one. For example,
                    // ("a", "\b", "c\") gives "a\b\c\" on Windows.
                    int skipLength = CountLeadingSeparators(part);
                    char lastChar = result.Length > 0 ? result[result.Length - 1] : DirectorySeparatorChar;
                    if (lastChar != DirectorySeparatorChar  &&  lastChar != AltDirectorySeparatorChar)
                    {
                        result.Append(DirectorySeparatorChar);
                    }
                    result.Append(part, skipLength, part.Length - skipLength);
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// Counts the directory separators at the beginning of the <paramref name="path"/>.
        /// </summary>
        private static Int32 CountLeadingSeparators(String path)
        {
            int count = 0;
            foreach (var c in path)
            {
                if (c != DirectorySeparatorChar && c != AltDirectorySeparatorChar)
                {
                    break;
                }
                count++;
            }
            return count;
        }

        private static String CombineCloudPath(params String[] pathParts)
        {
            if (pathParts.Length == 0)
            {
                return string.Empty;
            }

            var result = new StringBuilder(pathParts[0].TrimEnd(DirectorySeparatorChar, AltDirectorySeparatorChar, '/'));

            using (var enumerator = pathParts.Skip(1).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var tmpPart = enumerator.Current.TrimStart(DirectorySeparatorChar, AltDirectorySeparatorChar, '/')
                                                    .TrimEnd(DirectorySeparatorChar, AltDirectorySeparatorChar, '/')
                                                    .Replace(DirectorySeparatorChar, '/')
                                                    .Replace(AltDirectorySeparatorChar, '/');

                    result.Append('/')
                          .Append(tmpPart);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns the extension with or without the dot.
        /// </summary>
        public static String GetExtension(String path, Boolean isDotRequired = true)
        {
            int i;
            int length;
            int start;
            if (path == null)
            {
                return null;
            }
            length = path.Length;
            // The scan runs from the end and stops at the first separator or volume char. A dot in
            // a folder name is therefore never taken as the extension: "C:\d.x\file" gives an
            // empty string.
            for (i = length - 1; i >= 0; i--)
            {
                char currentchar = path[i];
                if(currentchar == DirectorySeparatorChar || currentchar == AltDirectorySeparatorChar || currentchar == VolumeSeparatorChar)
                {
                    return string.Empty;
                }
                if(currentchar == '.')
                {
                    break;
                }
            }
            if (i < 0)
            {
                return string.Empty;
            }
            // Without the dot the start moves one place right. A name ending in '.' then gives an
            // empty string, while with the dot it gives ".".
            i = isDotRequired ? i : i + 1;
            start = i;
            if (start >= length)
            {
                return string.Empty;
            }
            return path.Substring(start, length - start);
        }

        public static String GetFileNameWithoutExtension(String fullPath)
        {
            fullPath = GetFileName(fullPath);
            if (fullPath == null)
            {
                return null;
            }

            var extensionPos = fullPath.LastIndexOf('.');
            if (extensionPos == -1)
            {
                return fullPath;
            }

            return fullPath.Substring(0, extensionPos);
        }

        /// <summary>
        /// Gets the path of a file, without its drive lettering.
        /// </summary>
        /// <param name="fullPath">
        /// The path from which to remove the drive lettering before returning the path.
        /// </param>
        /// <returns>
        /// The <paramref name="fullPath" /> without a leading drive letter with colon and without any
        /// leading <see cref="DirectorySeparatorChar"/>/<see cref="AltDirectorySeparatorChar"/>.
        /// Paths shorter than two characters are returned as they are. NULL is returned for a NULL
        /// <paramref name="fullPath" />.
        /// </returns>
        public static String GetFilePathWithoutVolumePrefix(String fullPath)
        {
            if (fullPath == null)
                return null;

            int skipChars;

            Int32 minimumPrefixedLength = "C:".Length;

            if (fullPath.Length < minimumPrefixedLength)
                return fullPath;

            // Only a single letter followed by the volume separator counts as a drive prefix.
            // After it, every leading separator is skipped, so "C:\\a\b" gives "a\b" and "\\srv\x"
            // gives "srv\x".
            if (char.IsLetter(fullPath[0]) &&
                fullPath[1] == VolumeSeparatorChar)
                skipChars = 2;
            else
                skipChars = 0;

            while (skipChars < fullPath.Length &&
                   (fullPath[skipChars] == DirectorySeparatorChar || fullPath[skipChars] == AltDirectorySeparatorChar))
                skipChars++; // Skip over any other unnecessary opening delimiters.

            return fullPath.Substring(skipChars); // Return what is left.
        }

        /// <summary>
        /// Returns directory separator for the current platform
        /// </summary>
        public static char DirectorySeparatorChar
        {
            get
            {
                return SystemPath.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Returns alternative directory separator for the current platform
        /// </summary>
        public static char AltDirectorySeparatorChar
        {
            get
            {
                return SystemPath.AltDirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Returns volume separator for the current platform
        /// </summary>
        public static char VolumeSeparatorChar
        {
            get
            {
                return SystemPath.VolumeSeparatorChar;
            }
        }

        /// <summary>
        /// Returns filename from path (including file extension).
        /// </summary>
        public static String GetFileName(String fullFilePath)
        {
            if (fullFilePath == null)
            {
                return null;
            }

            var end = fullFilePath.Length;

            for (var i = fullFilePath.Length - 1; i >= 0; i--)
            {
                var c = fullFilePath[i];
                // The volume separator also ends the name, so "C:file" gives "file".
                if(c == DirectorySeparatorChar || c == AltDirectorySeparatorChar || c == VolumeSeparatorChar)
                {
                    return fullFilePath.Substring(i + 1, end - i - 1);
                }
            }

            return fullFilePath; // No separators found; the path is most likely just the filename as is.
        }

        public static string GetDirectoryName(String fullDirectoryPath)
        {
            return GetDirectoryName(fullDirectoryPath, false);
        }

        public static string GetDirectoryNameWithSeparator(String fullDirectoryPath)
        {
            return GetDirectoryName(fullDirectoryPath, true);
        }

        private static string GetDirectoryName(String fullDirectoryPath, bool withSeparator)
        {
            String directoryName;
            if (String.IsNullOrEmpty(fullDirectoryPath))
                return String.Empty;

            Char[] delimiters = new Char[] {AltDirectorySeparatorChar, DirectorySeparatorChar};

            // A bare volume such as "C:" or "C:\" has no parent directory, so it gives an empty
            // string.
            if (fullDirectoryPath.TrimEnd(delimiters).EndsWith(":"))
                return String.Empty;

            int endNoFileNamePos = fullDirectoryPath.LastIndexOfAny(delimiters);
            if (endNoFileNamePos == -1)
                return String.Empty;

            directoryName = fullDirectoryPath.Substring(0, endNoFileNamePos + (withSeparator ? 1 : 0));

            // A parent that is only a volume gets its separator back, so "C:\a" gives "C:\" and
            // not the drive-relative "C:".
            if (directoryName.EndsWith(":"))
                return directoryName + DirectorySeparatorChar;

            return directoryName;
        }

        /// <summary>
        /// Returns full path
        /// </summary>
        public static String GetFullPath(String fullPath)
        {
            if (Utils.IsPathVirtual(fullPath))
            {
                return fullPath;
            }
                
            try
            {
                return SystemPath.GetFullPath(fullPath);
            }
            catch (System.IO.PathTooLongException e)
            {
                throw new PathTooLongException(e);
            }
            
        }

        /// <summary>
        /// Return path to the system temp directory
        /// </summary>
        public static String GetTempPath()
        {
            // The Temp folder is created on each call if it is missing. Separators are normalised
            // to the platform form.
            return Directory
                .EnsureExistence(Combine(Configuration.AppDataRootDir, TempFolderName))
                .Replace(AltDirectorySeparatorChar, DirectorySeparatorChar);
        }

        ///<summary>
        /// Returns true if all chsracters in the path are Latin
        ///</summary>
        public static Boolean IsLatinBasedWindowsPath(String path)
        {
            return IsValidAsciiWindowsPath(path);
        }

        ///<summary>
        /// Returns true if all chsracters in the path are Latin, excluding characters which are not allowed to be used according to Windows filesystem specification
        ///</summary>
        public static Boolean IsValidAsciiWindowsPath(String path)
        {
            var invalidChars = GetInvalidPathChars();

            // An empty string returns true because All has no element to reject.
            return path.All(c => 
                c > 31 &&
                c < 128 &&
                (!invalidChars.Contains(c)));
        }

        public static String GetTempFileName(String extension = null)
        {
            return Combine(
                GetTempPath(),
                Guid.NewGuid().ToString("N") + (string.IsNullOrEmpty(extension) ? TmpExtension : extension)
                );
        }
        
        /// <summary>
        /// Returns a set of all chars that cannot be in file names
        /// </summary>
        public static char[] GetInvalidFileNameChars()
        {
            return SystemPath.GetInvalidFileNameChars();
        }

        /// <summary>
        /// Returns a set of all chars that cannot be in file path (including names)
        /// </summary>
        public static char[] GetInvalidPathChars()
        {
            return SystemPath.GetInvalidPathChars();
        }
        
        /// <summary>
        /// Checks if the path conatins invalid path chars
        /// </summary>
        public static Boolean HasInvalidPathChars(String path)
        {
            // http://blogs.msdn.com/b/deploy/archive/2007/06/05/paths-don-t-always-map-to-a-file.aspx
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }

            var invalidPathChars = GetInvalidPathChars();
            // An empty or null path always counts as having no invalid characters.
            return path.Any(c => (c >= 1 && c <= 31) || invalidPathChars.Contains(c));
        }

        /// <summary>
        /// Replaces unsupported chars in the filename part of the path (i.e. not for the whole path)
        /// </summary>
        public static String CleanupFileName(String filename)
        {
            var chars = GetInvalidFileNameChars();

            // The name is cut to 255 characters before replacement. Replacement maps one character
            // to one character, so the result never exceeds 255.
            if (filename.Length > 255)
                filename = filename.Substring(0, 255);

            // Control characters 1 to 31 are replaced even if the platform list does not include
            // them.
            var clean = filename.Select(c => ((c >= 1 && c <= 31) || chars.Contains(c)) ? '_' : c).ToArray();

            if(clean.Length > 0)
                return new String(clean);

            // nothing is left after filtering - return string empty
            return string.Empty;
        }

        /// <summary>
        /// Replaces unsupported chars in the path (including file name)
        /// </summary>
        public static String CleanupFilePath(String filepath)
        {
            if (string.IsNullOrEmpty(filepath))
                return filepath;
            
            var chars = GetInvalidPathChars();

            var clean = filepath.Select(c => ((c >= 1 && c <= 31) || chars.Contains(c)) ? '_' : c).ToArray();

            if (clean.Length > 0)
                return new String(clean);

            return string.Empty;
        }

        /// <summary>
        /// Strips leading chars until the path has a root; returns the original path if no root is found
        /// and the default path if the path is invalid
        /// </summary>
        public static String CleanupPathRoot(string filePath, string defaultFilePath)
        {
            try
            {
                var path = filePath;
                // Leading characters are dropped one at a time until GetPathRoot reports a root.
                // If nothing rooted remains, the input comes back as it was. If GetPathRoot throws
                // ArgumentException, the default path is returned instead.
                while (path.Length > 0 && string.IsNullOrWhiteSpace(System.IO.Path.GetPathRoot(path)))
                {
                    path = path.Substring(1);
                }

                return path.Length > 0 ? path : filePath;
            }
            catch (ArgumentException)
            {
                return defaultFilePath;
            }           
        }

        /// <summary>
        /// Changes the extension of a path. The extension may or may not begin with a dot.
		/// </summary>
		public static string ChangeExtension(string path, string extension)
		{
            if (path == null)
            {
                return null;
            }
            string result = path;
            // Only a dot that comes after the last separator is taken as the extension start. A
            // dot in a directory name leaves the path unchanged before the new extension is
            // appended.
            for (int i = path.Length - 1; i >= 0; i--)
            {
                char c = path[i];
                if (c == '.')
                {
                    result = path.Substring(0, i);
                    break;
                }
                if (c == DirectorySeparatorChar || c == AltDirectorySeparatorChar || c == VolumeSeparatorChar)
                {
                    break;
                }
            }
            // A null extension removes the extension. An empty one leaves a trailing dot, so
            // ("a.txt", "") gives "a.". An empty path always stays empty. For example, ("a.txt",
            // "bin") gives "a.bin".
            if (extension != null && path.Length != 0)
            {
                if (extension.Length == 0 || extension[0] != '.')
                {
                    result += ".";
                }
                result += extension;
            }
            return result;
		}

        /// <summary>
        /// Strips Root Dir form path string, culture defines case sensitivity.
        /// </summary>
        public static Boolean StripRootDir(String path, String rootDir, StringComparison culture, out String result)
        {
            // The test runs on a normalised copy, but the cut is taken from the original path.
            // This works because Replace keeps the length and TrimEnd only shortens the end. For
            // example, ("C:\root\sub\", "C:/root/") gives "sub" and true.
            var trimmedPath = path.Replace(AltDirectorySeparatorChar, DirectorySeparatorChar).TrimEnd(DirectorySeparatorChar);
            rootDir = rootDir.Replace(AltDirectorySeparatorChar, DirectorySeparatorChar).TrimEnd(DirectorySeparatorChar);

            if (trimmedPath.StartsWith(rootDir, culture) &&
                (rootDir.Length == 0 || trimmedPath.Length <= rootDir.Length || trimmedPath[rootDir.Length] == DirectorySeparatorChar))
            {
                result = path.Remove(0, rootDir.Length);
                result = result.Trim(AltDirectorySeparatorChar, DirectorySeparatorChar);
                return true;
            }

            result = String.Empty;
            return false;
        }

        /// <summary>
        /// Substitutes the disk drive lettering on raw physical images with regular navigation and the "RAW" *nix-like root
        /// </summary>
        /// <remarks>
        /// E.g.: C:\Dir\Subdir\File.txt => /raw/Dir/Subdir/File.txt
        /// </remarks>
        public static String SubstituteDriveLetterWithRawAccess(String filepath, IFileSystem fs)
        {
            if (string.IsNullOrEmpty(filepath))
            {
                throw new ArgumentNullException("filepath");
            }

            if (Utils.IsPathVirtual(filepath))
            {
                return filepath;
            }

            return Combine(fs.RootRawDirectory, filepath.Substring(3));
        }

        public static Boolean IsSmartOrEncase(String imagePath)
        {
            if (Utils.IsPathVirtual(imagePath))
            {
                return false;
            }

            var ext = GetExtension(imagePath, false).ToUpper();
            if (string.IsNullOrEmpty(ext))
            {
                return false;
            }

            // Only extensions starting with E, S or L go on to further checks. Any "EX…" extension
            // is accepted by name alone, and the rest need a file signature check.
            if (ext[0] != 'E' && ext[0] != 'S' && ext[0] != 'L')
            {
                return false;
            }

            if (ext.StartsWith("EX"))
            {
                return true;
            }

            return EwfImageModel.CheckFileSignatureSafe(imagePath);
        }

        /// <summary>
        /// Checks weather path points to Logical or Raw Physical drive (\\.\G:) including G:
        /// </summary>
        public static Boolean IsLogicalOrPhysicalDisk(String path)
        {
            // The pattern accepts "G:", "\\.\G:" and names such as "PhysicalDrive0". Trailing
            // separators and spaces are trimmed first, so "G:\" matches as well.
            var regex = new Regex(@"^(\\\\\.\\)?[A-Za-z0-9]+:?$", RegexOptions.Compiled);
            return regex.Match(path.TrimEnd(AltDirectorySeparatorChar, DirectorySeparatorChar, ' ')).Success;
        }

        public static Boolean IsItunes(String path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            return path.EndsWith("Manifest.mbdb", StringComparison.InvariantCultureIgnoreCase);
        }

        public static Boolean IsItunes10(String path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            return path.EndsWith("Manifest.db", StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsAndroidAbBackup(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            return path.EndsWith(".ab", StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsMiuiBackup(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (path.EndsWith(".bak", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            // The whole file name must match, not just its end.
            return GetFileName(path).Equals("descript.xml", StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsBlackberryBackup(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (path.EndsWith(".bbb", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return path.EndsWith(".ipd", StringComparison.InvariantCultureIgnoreCase);

        }

        public static Boolean IsOfbArchive(String path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            return path.EndsWith(".ofb", StringComparison.InvariantCultureIgnoreCase);
        }

        public static Boolean IsZipArchive(String path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            return path.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase);
        }

        public static Boolean IsUncPath(String path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            // Both backslash and forward-slash double prefixes count as UNC.
            if (path.StartsWith(@"\\"))
            {
                return true;
            }
            return path.StartsWith(@"//");
        }

        public static DateTime FixFileDate(DateTime fileDate)
        {
            // Earlier dates are raised to one second past the Windows FILETIME epoch, in UTC.
            // Later dates pass through unchanged.
            DateTime date = new DateTime(1601, 1, 1, 0, 0, 1, DateTimeKind.Utc);
            if (fileDate < date)
            {
                return date;
            }
            else
            {
                return fileDate;
            }
        }

        #endregion // Methods 

        #region Additions From Girl
        public static ExplicitPath.PathComparer Comparer { get { return comparer; } }

        /// <summary>
        /// Determines if the specified string paths are the same according to <see cref="Path.Comparer" />
        /// </summary>
        /// <param name="x">The first string path to compare.</param>
        /// <param name="y">The second string path to compare.</param>
        public static bool Equals(string x, string y)
        {
            return Comparer.Equals(x, y);
        }

        /// <summary>
        /// Compares the specified string paths according to <see cref="Path.Comparer" />
        /// </summary>
        /// <param name="x">The first string path to compare.</param>
        /// <param name="y">The second string path to compare.</param>
        public static int Compare(string x, string y)
        {
            return Comparer.Compare(x, y);
        }

        /// <summary>
        /// Extract a relative path starting after the first "vol_" path segment.
        /// </summary>
        /// <returns>The path after the "vol_" segment, or the unchanged path if there is none.</returns>
        public static string ExtractRelativePath(string fullpath)
        {
            // "vol_" is matched case-insensitively anywhere in the string. Only
            // DirectorySeparatorChar ends that segment. When nothing follows the separator, the
            // full path is returned. For example, "X\vol_1\a\b" gives "a\b".
            var volumePosition = fullpath.IndexOf("vol_", StringComparison.InvariantCultureIgnoreCase);
            if (volumePosition >= 0)
            {
                var firstSeparatorAfterVolume = fullpath.IndexOf(DirectorySeparatorChar, volumePosition);

                if (firstSeparatorAfterVolume < 0 || firstSeparatorAfterVolume + 1 == fullpath.Length)
                {
                    return fullpath;
                }

                return fullpath.Substring(firstSeparatorAfterVolume + 1);
            }

            return fullpath;
        }

        /// <summary>
        /// The comparer is set here, before Equals and Compare can use it.
        /// </summary>
        static Path()
        {
            comparer = ExplicitPath.PathComparer.Instance;
        }

        private static string CombineVirtual(string parentPath, string childPath)
        {
            // Last throws on an empty parent, so callers must pass a non-empty parentPath.
            char lastChar = parentPath.Last<char>();
            childPath = childPath.TrimStart(DirectorySeparatorChar, AltDirectorySeparatorChar);
            if ((lastChar == DirectorySeparatorChar) || (lastChar == AltDirectorySeparatorChar))
            {
                return parentPath + childPath;
            }
            return string.Format("{0}{1}{2}", parentPath, DirectorySeparatorChar, childPath);
        }

        private static string CombinePlain(string parentPath, string childPath)
        {
            string child = childPath.TrimStart(DirectorySeparatorChar, AltDirectorySeparatorChar);
            // An empty parent gives only the child, with its leading separators removed.
            if (string.IsNullOrEmpty(parentPath))
            {
                return child;
            }
            char lastChar = parentPath[parentPath.Length - 1];
            if ((lastChar == DirectorySeparatorChar) || (lastChar == AltDirectorySeparatorChar))
            {
                return parentPath + child;
            }
            return string.Format("{0}{1}{2}", parentPath, DirectorySeparatorChar, child);
        }
        #endregion

        #region From Fennetor-CORE

        /// <summary>
        /// Checks if the given path is an AFF container path
        /// </summary>
        public static bool IsAff(string imagePath)
        {
            // The match ignores case, so "x.AFF" also counts.
            var ext = Path.GetExtension(imagePath).TrimStart('.');

            if (!string.IsNullOrEmpty(ext))
            {
                return ext.Equals("aff", StringComparison.InvariantCultureIgnoreCase);
            }
            return false;
        }

        /// <summary>
        /// Checks if the given path is an Manifest Fennetor container path
        /// </summary>
        public static bool IsManifestBelkaml(string imagePath)
        {
            var ext = Path.GetExtension(imagePath).TrimStart('.');

            if (!string.IsNullOrEmpty(ext))
            {
                return ext.Equals("belkaml", StringComparison.InvariantCultureIgnoreCase);
            }
            return false;
        }

        /// <summary>
        /// Checks if the given path is an Logical image Load File
        /// </summary>
        public static bool IsLoadFile(string imagePath)
        {
            var ext = Path.GetExtension(imagePath).TrimStart('.');

            if (!string.IsNullOrEmpty(ext))
            {
                return ext.Equals("dat", StringComparison.InvariantCultureIgnoreCase);
            }
            return false;
        }

        /// <summary>
        /// Checks if the given path is an Logical image UFD File
        /// </summary>
        public static bool IsUfd(string imagePath)
        {
            var ext = Path.GetExtension(imagePath).TrimStart('.');

            if (!string.IsNullOrEmpty(ext))
            {
                return ext.Equals("ufd", StringComparison.InvariantCultureIgnoreCase);
            }
            return false;
        }
        #endregion
    }
}
