using Fennetor.Core.DataModel.Disk;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Fennetor.IO.Driver.Interface
{
	public static class Utils
	{
		public const int STRING_ARRAY_SIZE = 10;

		///<summary>Max Windows internal Unicode path</summary>
		public const int MAX_UNICODE_PATH = 4096;

		#region EWF constants

		/// <summary>
		/// Maximum number of _component_ in the "AF Volume Set". 2 digits according to the "AV Volume Set" specification
		/// </summary>
		private const int AF_VOLUME_SET_MAX_SIZE = 99;

		/// <summary>
		/// Max number of _componentns_ in the "Encase Volume Set". 3 digits according to the "Encase Volume Set" specification
		/// </summary>
		private const int AV_VOLUME_SET_MAX_SIZE = 999;

		public const string DLLName = "FSDriver.dll";

		public const string DLLPasswareDecryptionEngineName = "PasswareDecryptionEngine.dll";

		#endregion

		/// <summary>
		///   Windows path separator for volumes on UNC shares
		/// </summary>
		public const char UncPathSeparator = '\\';

		/// <summary>
		///   Path separator of the object keys on the Amazon S3 storage
		/// </summary>
		public const char AmazonDirectorySeparator = '/';

		/// <summary>
		///   Root name for the Amazone S3 cloud.
		///   It matches the same value defined in CloudStorage.cpp in fennetor.fs module.
		/// </summary>
		public const string AmazonS3RootName = "Amazon S3";

		/// <summary>
		/// Special name for the virtual free space file located on every logical volume
		/// </summary>
		public const string FreeSpaceFilename = "$FreeSpace";

		/// <summary>
		///   Virtual FS prefix for the file path on the cloud storage. 
		///   Should match the values defined in CloudPath.h file in fennetor.fs submodule.
		/// </summary>
		public const string CloudFilePrefix = @"\\?\UNC\cloud";

		/// <summary>
		///   Delimiter of the components in the file path on the cloud storage. 
		///   Should match the values defined in CloudPath.h file in fennetor.fs submodule.
		/// </summary>
		public const string CloudFileDelimiter = ":::";

		/// <summary>
		/// Prefix for the virtual virtual path to an image
		/// </summary>
		public const string ImageFileSystemPrefix = "image:";

		/// <summary>
		/// Pattern to parse image paths
		/// </summary>
		public static readonly string ImageFilePattern = $@"^{ImageFileSystemPrefix}[/\\]+(?<{GuidGroup}>[0-9a-zA-Z-]+)[/\\](?<{FilepathGroup}>vol_(?<{OffsetGroup}>\d)(_(?<{SnapshotGroup}>\d))?.*)";

		/// <summary>
		/// Guid group header
		/// </summary>
		public const string GuidGroup = "guid";

		/// <summary>
		/// Filepath group header
		/// </summary>
		public const string FilepathGroup = "filepath";

		/// <summary>
		/// File system offset group header
		/// </summary>
		public const string OffsetGroup = "offset";

		/// <summary>
		/// Snapshot group header
		/// </summary>
		public const string SnapshotGroup = "snapshot";

		///<summary>
		///   Wildcard pattern symbol
		///</summary>
		public const string WildCard = "*";

		///<summary>
		///   Dot symbol
		///</summary>
		public const string Dot = ".";

		/// <summary>
		/// Regex start of line anchor
		/// </summary>
		private const char PatternStart = '^';

		/// <summary>
		/// Regex end of line anchor
		/// </summary>
		private const char PatternEnd = '$';

		/// <summary>
		/// Pattern matching all files
		/// </summary>
		public const string AllFilesPattern = "*.*";

		/// <summary>
		/// Regex symbols which are escaped in the pattern
		/// </summary>
		private static readonly char[] PatternSymbols = { Dot[0], PatternStart, PatternEnd, '[', ']', '(', ')', '{', '}', '#', '+', ' ' };

		/// <summary>
		/// Each listed regex metacharacter maps to a backslash-escaped form. Any character missing
		/// from this list, for example "|" or "\\", passes into the regex unescaped.
		/// </summary>
		private static readonly Dictionary<char, string> PatternSymbolsToParse =
			PatternSymbols.ToDictionary(x => x, x => @"\" + x);

		/// <summary>
		/// Convert wildcard symbols to regexp
		/// </summary>
		public static readonly char[] PatternControlSymbols = { WildCard[0], '?' };

		/// <summary>
		/// "*" becomes ".*" and "?" becomes ".?", so "?" matches zero or one character rather than
		/// exactly one.
		/// </summary>
		private static readonly Dictionary<char, string>
			PatternControlSymbolsToParse = PatternControlSymbols.ToDictionary(x => x, x => @"." + x);

		/// <summary>
		/// Numeric segment suffixes of EWF images: 02..99
		/// </summary>
		private static readonly List<string> EwfNumericSegmentSuffixes =
			Enumerable.Range(2, 98).Select(number => number.ToString("00")).ToList();

		/// <summary>
		/// Letters used in the segment suffixes of EWF images
		/// </summary>
		private static readonly char[] EwfSegmentLetters =
		{
			'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M',
			'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z'
		};

		/// <summary>
		/// Letter segment suffixes of EWF images: AA..ZZ
		/// </summary>
		private static readonly List<string> EwfLetterSegmentSuffixes =
			EwfSegmentLetters.SelectMany(first => EwfSegmentLetters.Select(second => string.Format("{0}{1}", first, second))).ToList();

		/// <summary>
		/// Converts wildcard pattern to the regex
		/// </summary>
		/// <param name="pattern"></param>
		/// <returns></returns>
		public static Regex TranslatePatternToRegex(string pattern)
		{
			// The capacity covers the worst case, where every character expands to two, plus the
			// two anchors.
			var stringBuilder = new StringBuilder(2 * pattern.Length + 2);
			stringBuilder.Append('^');

			foreach (var symbol in pattern)
			{
				string symbolToAppend;

				// The two tables share no characters, so at most one of them matches. The matching
				// lookup sets symbolToAppend, and the empty branch leaves it unchanged.
				if (PatternSymbolsToParse.TryGetValue(symbol, out symbolToAppend) ||
				    PatternControlSymbolsToParse.TryGetValue(symbol, out symbolToAppend))
				{
				}
				else
				{
					symbolToAppend = symbol.ToString();
				}

				stringBuilder.Append(symbolToAppend);
			}

			stringBuilder.Append('$');

			// Anchoring at both ends makes the pattern match the whole name only. Matching ignores
			// case, like Windows file names.
			return new Regex(stringBuilder.ToString(), RegexOptions.Compiled | RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Trims ending slashes
		/// </summary>
		public static string TrimEndSlashes(string filepath)
		{
			if (string.IsNullOrEmpty(filepath))
				return filepath;

			filepath = filepath.TrimEnd(new char[] {Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar});

			//check if filepath has drive
			if (filepath.Length == "C:".Length && filepath[1] == Path.VolumeSeparatorChar && Char.IsLetter(filepath[0]))
				filepath += "\\";

			return filepath;
		}

		/// <summary>
		///   Extracts guid and short filepath from full filepath
		/// </summary>
		/// <param name="filepath">full filepath</param>
		/// <param name="guid">guid of disk info</param>
		/// <param name="shortFilepath">short filepath without volume guid</param>
		/// <returns></returns>
		public static bool ParseNativeFilepath(string filepath, out int guid, out string shortFilepath)
		{
			guid = -1;
			shortFilepath = string.Empty;

			if (string.IsNullOrEmpty(filepath))
				return false;

			if (!filepath.StartsWith(ImageFileSystemPrefix, StringComparison.InvariantCultureIgnoreCase))
				return false;

			// Separators are unified first, so that "image:/12/vol_0" and "image:\\12\\vol_0"
			// parse the same way.
			filepath = filepath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

			//get guid and short filepath from filepath
			var slashIdx = filepath.IndexOf("\\", StringComparison.InvariantCultureIgnoreCase);
			if (slashIdx == -1)
				return false;
			// The guid is taken from the text between the first and second backslashes.
			// "image:\\12\\vol_0\\a" gives guid 12 and short path "vol_0\\a".
			var idx = filepath.IndexOf("\\", slashIdx+1, StringComparison.InvariantCultureIgnoreCase);
			if (idx == -1)
				return false;

			// A non-numeric segment such as a GUID string fails here. Because TryParse writes 0 to
			// guid on failure, guid is 0 rather than -1 in that case.
			if (!int.TryParse(filepath.Substring(slashIdx + 1, idx - slashIdx - 1), out guid))
				return false;

			shortFilepath = filepath.Substring(idx + 1);
			return true;
		}

		/// <summary>
		///   Cleans native filepath, removes additional unc and short file name
		/// </summary>
		/// <param name="filepath"></param>
		/// <returns></returns>
		public static string CleanFilepath(string filepath)
		{
			if (string.IsNullOrEmpty(filepath))
				return filepath;

			// Trailing slashes are trimmed before parsing, so the returned short path never ends
			// with a separator.
			filepath = TrimEndSlashes(filepath);

			int guid;
			string shortFilepath;
			if (ParseNativeFilepath(filepath, out guid, out shortFilepath))
				return shortFilepath;

			return filepath;
		}

		public static string NormalizeFilePath(string mountPath)
		{
			return TrimEndSlashes(mountPath);
		}

		public static string AddNTStylePrefixIfNeeded(string path)
		{
			if (string.IsNullOrWhiteSpace(path))
				return path;

			// Virtual "image:" paths never receive a Win32 prefix.
			if (IsPathVirtual(path))
				return path;

			//https://msdn.microsoft.com/en-us/library/aa365247.aspx
			if (path.StartsWith(@"\\?\", StringComparison.InvariantCultureIgnoreCase))
				return path;
			if (path.StartsWith(@"\\.\", StringComparison.InvariantCultureIgnoreCase))
				return path;
			// 260 characters is the classic MAX_PATH. Only longer paths are prefixed, and
			// "\\\\?\\" paths need backslashes because they bypass separator normalization.
			if (path.Length > 260)
			{
				path = path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
				if (path.StartsWith(@"\\", StringComparison.Ordinal))
					return @"\\?\UNC\" + path.Substring(2);
				return @"\\?\" + path;
			}

			return path;
		}

		public static bool IsPathVirtual(string path)
		{
			if (string.IsNullOrEmpty(path))
				return false;
			return path.StartsWith(ImageFileSystemPrefix, StringComparison.InvariantCultureIgnoreCase);
		}

		public static bool IsCloudPath(string path)
		{
			if (string.IsNullOrEmpty(path))
				return false;
			return path.StartsWith(CloudFilePrefix, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		///   Constructs full filepath to connect to remote S3 storage
		/// </summary>
		/// <param name="objectInfo"></param>
		/// <returns></returns>
		public static string ConstructAmazonFilePath(AmazonObjectInfo objectInfo)
		{
			// Produces prefix:::region:::bucket\\:::keyId:::key\\:::objectKey. The object key's
			// backslashes become S3 '/' separators.
			return CloudFilePrefix + CloudFileDelimiter + objectInfo.Region +
			       string.Format("{0}{1}{2}", CloudFileDelimiter, objectInfo.Bucket, UncPathSeparator) +
			       CloudFileDelimiter + objectInfo.AccessKeyId +
			       string.Format("{0}{1}{2}", CloudFileDelimiter, objectInfo.AccessKey, UncPathSeparator) +
			       CloudFileDelimiter + objectInfo.ObjectKey.Replace('\\', '/');
		}

		public static string ConstructAmazonImageDisplayName(AmazonObjectInfo info)
		{
			return Path.Combine(AmazonS3RootName, info.Bucket, info.ObjectKey);
		}

		public static string GetPatchedImagePath(string imagePath, IDiskInformation diskInfo)
		{
			if (diskInfo == null)
				return imagePath;

			var amazonInfo = AmazonObjectInfo.CreateFromDiskInformation(diskInfo);
			if (amazonInfo == null)
				return imagePath;

			if (amazonInfo.IsDecrypted)
				return ConstructAmazonFilePath(amazonInfo);

			Configuration.Logger.LogMessage("AWS credentials are not available, image '{0}' cannot be opened", imagePath);
			// Returns null, not the original path, so the caller cannot open a cloud image without
			// credentials.
			return null;
		}

		/// <summary>
		/// Collects image parts for AFF images
		/// </summary>
		/// <param name="imageFilePath"></param>
		/// <returns></returns>
		public static IReadOnlyList<string> CollectAffImageParts(string imageFilePath)
		{
			var files = new List<string>();
			var path = Path.GetDirectoryName(imageFilePath);
			// This checks the extension of the containing directory. An image inside an ".afd"
			// directory returns that directory as the single part.
			var ext = Path.GetExtension(path, true);

			files.Add(string.Equals(ext, ".afd") ? path : imageFilePath);

			return files;
		}

		/// <summary>
		///   Collects image parts for EWF images
		/// </summary>
		/// <param name="imageFilePath"></param>
		/// <returns></returns>
		public static IReadOnlyList<string> CollectEncaseImageParts(string imageFilePath)
		{
			var files = new List<string>() {imageFilePath};
			var extension = Path.GetFileNameWithoutExtension(imageFilePath);
			var directoryName = Path.GetDirectoryNameWithSeparator(imageFilePath);
			var extensionPrefixes = GetEwfExtensionPrefixes(imageFilePath);

			// Segments are probed in order 02..99 and then AA..ZZ; the first missing segment ends
			// the scan, so a gap in the set drops every later segment.
			foreach (var suffix in EwfNumericSegmentSuffixes.Concat(EwfLetterSegmentSuffixes))
			{
				// The "{0}" slot receives each extension prefix in turn, so "image.E01" yields
				// candidates such as "image.E02" and, after 99, "image.EAA".
				var filePathWithExt = CombineAndCheckVolumeFileExists((directoryName + extension).Replace("{", "{{").Replace("}", "}}") + ".{0}" + suffix, extensionPrefixes);
				if (string.IsNullOrEmpty(filePathWithExt))
					break;
				files.Add(filePathWithExt);
			}
			
			return files;
		}

		/// <summary>
		///   Gets the possible leading parts of the EWF segment extensions for the image
		/// </summary>
		/// <param name="imageFilePath">Path of the first image segment</param>
		/// <returns>Extension prefixes; both cases are included for cloud images</returns>
		private static List<string> GetEwfExtensionPrefixes(string imageFilePath)
		{
			var result = new List<string>();
			var text = Path.GetExtension(imageFilePath, true).TrimStart(new char[]
			{
				'.'
			});

			// With no extension there is no prefix, and every segment lookup then finds nothing.
			if (string.IsNullOrEmpty(text))
				return result;

			var isCloud = IsCloudPath(imageFilePath);

			// Two-letter families are checked before the single-letter fallback so that "Ex01" is
			// not treated as prefix "e".
			if (text.StartsWith("Ex", StringComparison.InvariantCultureIgnoreCase))
			{
				result.Add("Ex");
				// All case variants are added only for cloud paths, because local file lookups are
				// expected to ignore case.
				if (isCloud)
				{
					result.Add("ex");
					result.Add("eX");
					result.Add("EX");
				}
				return result;
			}

			if (text.StartsWith("Lx", StringComparison.InvariantCultureIgnoreCase))
			{
				result.Add("Lx");
				if (isCloud)
				{
					result.Add("lx");
					result.Add("lX");
					result.Add("LX");
				}
				return result;
			}

			// The fallback takes only the first letter, lower-cased, so "E01" gives "e", and "E"
			// as well for cloud paths.
			var firstSymbol = text.Substring(0, 1);
			result.Add(firstSymbol.ToLowerInvariant());
			if (isCloud)
				result.Add(firstSymbol.ToUpperInvariant());

			return result;
		}

		/// <summary>
		/// Combines file path and checks is if it exists
		/// </summary>
		/// <param name="fileNameFormat">Format for the whole full or cloud file name</param>
		/// <param name="extensions">All possible extensions</param>
		/// <returns>Volume name if it exists otherwise null</returns>
		private static string CombineAndCheckVolumeFileExists(string fileNameFormat,
			IEnumerable < string > extensions)
		{
			foreach (var ext in extensions)
			{
				var filepath = string.Format(fileNameFormat, ext);
				if (!File.Exists(filepath))
					continue;

				// The two-letter prefixes "Ex" and "Lx" are accepted on file existence alone, with
				// no signature check.
				if (ext.Equals("Ex", StringComparison.InvariantCultureIgnoreCase) ||
				    ext.Equals("Lx", StringComparison.InvariantCultureIgnoreCase))
					return filepath;

				// Only the first existing candidate is checked. For single-letter prefixes, a
				// failed signature check returns null instead of trying the next case variant,
				// which ends the segment scan.
				return Model.EwfImageModel.CheckFileSignatureSafe(filepath) ? filepath : null;
			}

			return null;
		}

		/// <summary>
		///   Collects image parts for raw images
		/// </summary>
		/// <param name="imageFilePath"></param>
		/// <returns></returns>
		public static IReadOnlyList<string> CollectRawImageParts(string imageFilePath)
		{
			var files = new List<string>();
			files.Add(imageFilePath);

			var ext = Path.GetExtension(imageFilePath, true);
			if (string.IsNullOrEmpty(ext))
				return files;

			// Removes the leading dot so the remaining extension text can be parsed as a number.
			ext = ext.Remove(0, 1);
			var fileName = Path.GetFileNameWithoutExtension(imageFilePath);
			var directoryName = Path.GetDirectoryNameWithSeparator(imageFilePath);

			if (int.TryParse(ext, out int extNumber))
			{
				// Numbered extensions keep counting from the current number, formatted as three
				// digits, so "disk.001" looks for "disk.002", "disk.003" and so on up to 998.
				for (var number = extNumber + 1; number < AV_VOLUME_SET_MAX_SIZE; number++)
				{
					var nextFilePath = string.Format("{0}{1}.{2:000}", directoryName, fileName, number);
					if (!File.Exists(nextFilePath))
						break;
					files.Add(nextFilePath);
				}
			}
			else
			{
				// Non-numeric extensions use the "name(2).ext" form, starting from 2 because the
				// given file counts as the first part.
				for (var number = 2; number < AV_VOLUME_SET_MAX_SIZE; number++)
				{
					var nextFilePath = string.Format("{0}{1}({2}).{3}", directoryName, fileName, number, ext);
					if (!File.Exists(nextFilePath))
						break;
					files.Add(nextFilePath);
				}
			}

			return files;
		}

		/// <summary>
		/// Time value used for missing attribute times
		/// </summary>
		public static DateTime EmptyAttrTime
		{
			get { return default(DateTime); }
		}

		/// <summary>
		/// Converts Unix timestamp (seconds) to the date time
		/// </summary>
		/// <param name="unixTimestamp">Seconds since the Unix epoch</param>
		/// <returns>Date time or <see cref="EmptyAttrTime"/> if the value is out of range</returns>
		public static DateTime UnixTimestampToDateTime(long unixTimestamp)
		{
			// Ticks are 100 ns, so one second is 10,000,000 ticks. The range checks below measure
			// whole seconds from the epoch, so no tick product is formed.
			var originTicks = EvidenceCenter.Base.Time.TimeFormatHelper.OriginUtc.Ticks;

			if (unixTimestamp < (DateTime.MinValue.Ticks - originTicks) / 10000000L)
				return EmptyAttrTime;

			if (unixTimestamp > (DateTime.MaxValue.Ticks - originTicks) / 10000000L)
				return EmptyAttrTime;

			// The checks above keep the epoch plus the offset inside the DateTime range.
			return EvidenceCenter.Base.Time.TimeFormatHelper.OriginUtc.AddSeconds(unixTimestamp);
		}
	}
}
