using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Fennetor.Core.Logging;
using Fennetor.IO.Model;

namespace Fennetor.IO.Archive
{
	public static class ArchiveUtils
	{
		#region Headers
		/// <summary>	Tar 'ustar' signature, located at offset 0x101. </summary>
		private static readonly byte[] ix = new byte[] { 0x75, 0x73, 0x74, 0x61, 0x72 }; //ustar

		/// <summary>	ZIP 'PK' signature. </summary>
		private static readonly byte[] iy = new byte[] { 0x50, 0x4B }; //PK

		/// <summary>	PKLITE signature. </summary>
		private static readonly byte[] p = new byte[] { 0x50, 0x4B, 0x4C, 0x49, 0x54, 0x45 }; //PKLITE

		/// <summary>	PKSpX signature. </summary>
		private static readonly byte[] e = new byte[] { 0x50, 0x4B, 0x53, 0x70, 0x58 }; //PKSpX

		/// <summary>	WinZip signature. </summary>
		private static readonly byte[] t = new byte[] { 0x57, 0x69, 0x6E, 0x5A, 0x69, 0x70 }; //WinZip

		/// <summary>	7z '7' 'z' or ‭(0x37 0x7A 0xBC 0xAF 0x27 0x1C). </summary>
		private static readonly byte[] i = new byte[] { 0x37, 0x7A, 0xBC, 0xAF, 0x27, 0x1C }; //7z

		/// <summary>	GZIP (0x1F 0x8B 0x08). </summary>
		private static readonly byte[] x = new byte[] { 0x1F, 0x8B, 0x08 }; //GZIP

		/// <summary>	bzip2 signature (0x42 0x5A 0x68). </summary>
		private static readonly byte[] m = new byte[] { 0x42, 0x5A, 0x68 }; //BZh

		/// <summary>	RAR signature (0x52 0x61 0x72 0x21 0x1A 0x07). </summary>
		private static readonly byte[] b = new byte[] { 0x52, 0x61, 0x72, 0x21, 0x1A, 0x07 }; //Rar!

		/// <summary>	ISO 9660 'CD001' signature. </summary>
		private static readonly byte[] q = new byte[] { 0x43, 0x44, 0x30, 0x30, 0x31 }; //CD001

		/// <summary>	MSCF. </summary>
		private static readonly byte[] f = new byte[] { 0x4D, 0x53, 0x43, 0x46 }; //MSCF

		/// <summary>	cpio ASCII signature. </summary>
		private static readonly byte[] u = new byte[] { 0x30, 0x37, 0x30, 0x37, 0x30 }; //07070

		/// <summary>	cpio binary signature. <br />
		/// NOTE: BigEndian Version! </summary>
		private static readonly byte[] j = new byte[] { 0xC7, 0x71 };

		/// <summary>	cpio binary signature. <br />
		/// NOTE: LittleEndian Version! </summary>
		private static readonly byte[] y = new byte[] { 0x71, 0xC7 };

		/// <summary>	DAR signature. </summary>
		private static readonly byte[] n = new byte[] { 0x00, 0x00, 0x00, 0x7B };
		#endregion Headers

		#region Extensions

		/// <summary>	The tar file extension. </summary>
		private const string c = ".tar";

		/// <summary>	The DAR file extension. </summary>
		private const string r = ".dar";

		/// <summary>	The ZIP file extension. </summary>
		private const string g = ".zip";

		/// <summary>	The 7 Zip file extension. </summary>
		private const string v = ".7z";

		/// <summary>	The TGZip/Tar Gzip file extension. </summary>
		private const string k = ".tgz";

		/// <summary>	The Gnu Zip file extension. </summary>
		private const string z = ".gz";

		/// <summary>	The Rar file extension. </summary>
		private const string o = ".rar";

		/// <summary>	The iSO file extension. </summary>
		private const string d = ".iso";

		/// <summary>	The Microsoft Cabinet file extension. </summary>
		private const string s = ".cab";

		/// <summary>	The cpio file extension. </summary>
		private const string h = ".cpio";

		/// <summary>	The bzip2 file extension. </summary>
		private const string w = ".bz2";
		#endregion Extensions

		/// <summary>
		/// Returns the files to open for a data source: an empty list for a null or empty path,
		/// every split part for a ".zip", or the path alone for any other extension.
		/// </summary>
		public static IReadOnlyList<string> CollectDataSourceArchiveImageParts(string imageFilePath)
		{
			if (string.IsNullOrEmpty(imageFilePath))
			{
				return new List<string>();
			}

			// Only ".zip" paths are treated as possibly split; other multi-volume formats are
			// returned as a single file.
			if (imageFilePath.EndsWith(g, StringComparison.InvariantCultureIgnoreCase))
			{
				return CollectMultipartFileParts(imageFilePath);
			}

			return new[] { imageFilePath };
		}

		private static IReadOnlyList<string> CollectMultipartFileParts(string imageFilePath)
		{
			List<string> multipartFileParts = new List<string>();
			using (FileInfo fileInfo = FileInfoModel.Create(imageFilePath, 0, 0))
			{
				if (fileInfo != null && fileInfo.Exists)
				{
					// GetFileNameWithoutExtension strips only ".zip", so "case.zip" gives the mask
					// "case.z"; parts are matched in the same directory as the ".zip".
					string fileMask = Path.GetFileNameWithoutExtension(imageFilePath) + ".z";
					string fileMaskSearch = fileMask + '*';
					using (DirectoryInfo directoryInfo = fileInfo.Directory)
					{
						// The directory listing is held in a case-insensitive set so each probe is
						// a lookup rather than a fresh disk search.
						HashSet<string> names = new HashSet<string>(directoryInfo.GetFileNames(fileMaskSearch)
							.Select(Path.GetFileName), StringComparer.InvariantCultureIgnoreCase);

						string name;
						// Probes ".z01" upward and stops at the first missing number, so a gap
						// drops every later part; at most ".z98" is checked.
						for (int i = 1; i < 99; i++)
						{
							name = string.Format("{0}{1:00}", fileMask, i);
							if (!names.Contains(name))
							{
								break;
							}

							multipartFileParts.Add(Path.Combine(directoryInfo.FullName, name));
						}

						// The ".zip" file always goes last, after the numbered parts in ascending
						// order, e.g. "case.z01", "case.z02", "case.zip".
						multipartFileParts.Add(imageFilePath);
					}

					// When the ".zip" file is missing, the list comes back empty rather than
					// holding the path that was passed in.
					return multipartFileParts;
				}
			}

			return multipartFileParts;
		}

		/// <summary>
		/// True when the extension is one that IsDataSourceArchive can accept; ".tar", ".tgz" and
		/// ".gz" are not in this list.
		/// </summary>
		private static bool IsAppWinZip(string diskPath)
		{
			if (string.IsNullOrEmpty(diskPath))
			{
				return false;
			}

			if (diskPath.EndsWith(g, StringComparison.InvariantCultureIgnoreCase) ||
				diskPath.EndsWith(d, StringComparison.InvariantCultureIgnoreCase) ||
				diskPath.EndsWith(s, StringComparison.InvariantCultureIgnoreCase) ||
				diskPath.EndsWith(h, StringComparison.InvariantCultureIgnoreCase) ||
				diskPath.EndsWith(w, StringComparison.InvariantCultureIgnoreCase) ||
				diskPath.EndsWith(o, StringComparison.InvariantCultureIgnoreCase) ||
				diskPath.EndsWith(r, StringComparison.InvariantCultureIgnoreCase) ||
				diskPath.EndsWith(v, StringComparison.InvariantCultureIgnoreCase))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Determines whether the specified file is tar file.
		/// </summary>
		public static bool IsTar(string filepath)
		{
			if (string.IsNullOrEmpty(filepath))
			{
				return false;
			}

			if (!filepath.EndsWith(c, StringComparison.InvariantCultureIgnoreCase))
			{
				return false;
			}

			using (FileInfo fileInfo = FileInfoModel.Create(filepath, 0, 0))
			{
				return IsTar(filepath, fileInfo);
			}
		}

		public static bool IsTar(string filepath, FileInfo file)
		{
			if (string.IsNullOrEmpty(filepath))
			{
				return false;
			}

			if (!filepath.EndsWith(c, StringComparison.InvariantCultureIgnoreCase))
			{
				return false;
			}

			if (file != null && file.Exists)
			{
				byte[] buffer = new byte[256];
				using (FileStream stream = file.OpenRead())
				{
					// The "ustar" magic sits at 0x101 in the tar header, so a file shorter than
					// 0x101 plus 5 bytes is never reported as tar.
					return ReadHeader(stream, 0x101, buffer, ix);
				}
			}

			return false;
		}

		public static bool IsDataSourceArchive(string filepath)
		{
			if (!IsAppWinZip(filepath))
			{
				return false;
			}

			using (FileInfo fileInfo = FileInfoModel.Create(filepath, 0, 0))
			{
				if (fileInfo == null || !fileInfo.Exists)
				{
					return false;
				}

				return IsDataSourceArchive(filepath, fileInfo);
			}
		}

		public static bool IsDataSourceArchive(string diskPath, FileInfo file)
		{
			if (!IsAppWinZip(diskPath))
			{
				return false;
			}

			if (file == null || !file.Exists)
			{
				return false;
			}

			byte[] buffer = new byte[256];
			using (FileStream stream = file.OpenRead())
			{
				// A ".zip" is accepted by extension alone; its leading bytes are never compared.
				if (diskPath.EndsWith(g, StringComparison.InvariantCultureIgnoreCase))
				{
					return true;
				}

				if (diskPath.EndsWith(v, StringComparison.InvariantCultureIgnoreCase))
				{
					return ReadHeader(stream, 0, buffer, i);
				}

				if (diskPath.EndsWith(o, StringComparison.InvariantCultureIgnoreCase))
				{
					return ReadHeader(stream, 0, buffer, b);
				}

				if (diskPath.EndsWith(d, StringComparison.InvariantCultureIgnoreCase))
				{
					return ReadHeader(stream, 0x8001, buffer, q);
				}

				if (diskPath.EndsWith(s, StringComparison.InvariantCultureIgnoreCase))
				{
					return ReadHeader(stream, 0, buffer, f);
				}

				if (diskPath.EndsWith(h, StringComparison.InvariantCultureIgnoreCase))
				{
					// cpio has an ASCII form and a binary form in either byte order; each attempt
					// seeks back to offset 0 before reading.
					return ReadHeader(stream, 0, buffer, u) ||
						ReadHeader(stream, 0, buffer, j) ||
						ReadHeader(stream, 0, buffer, y);
				}

				if (diskPath.EndsWith(w, StringComparison.InvariantCultureIgnoreCase))
				{
					return ReadHeader(stream, 0, buffer, m);
				}

				if (diskPath.EndsWith(r, StringComparison.InvariantCultureIgnoreCase))
				{
					return ReadHeader(stream, 0, buffer, n);
				}

				return false;
			}
		}

		/// <summary>
		/// Determines whether the specified filename is aff4 container.
		/// </summary>
		/// <param name="fileInfo">Uses it if it is not null.</param>
		public static bool IsAFF4Container(string fileName, string filePath, FileInfo fileInfo = null)
		{
			// Both the "aff4" and "af4" endings are compared against the ZIP "PK" signature.
			if (fileName.EndsWithIgnoreCase("aff4"))
			{
				return CheckHeader(filePath, fileInfo, iy);
			}

			if (fileName.EndsWithIgnoreCase("af4"))
			{
				return CheckHeader(filePath, fileInfo, iy);
			}

			return false;
		}

		private static bool EndsWithIgnoreCase(this string str, string value)
		{
			return str.EndsWith(value, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// When a FileInfo is given it is used and left open; one created here from the path is
		/// disposed before returning.
		/// </summary>
		public static bool CheckHeader(string filePath, FileInfo fileInfo, byte[] header)
		{
			if (fileInfo != null)
			{
				return CheckHeader(fileInfo, header);
			}

			using (fileInfo = FileInfoModel.Create(filePath, 0, 0))
			{
				return fileInfo != null && CheckHeader(fileInfo, header);
			}
		}

		public static bool CheckHeader(FileInfo fileInfo, byte[] header)
		{
			// Any exception thrown while opening or reading is logged and turned into false.
			return ExceptionHelper.SafeLoggedHandler(Configuration.Logger, () =>
			{
				bool valueFalse;

				using (Stream stream = fileInfo.OpenRead())
				{
					// The buffer is sized to the signature, so it compares exactly header.Length
					// bytes from offset 0.
					byte[] buffer = new byte[header.Length];
					valueFalse = ReadHeader(stream, 0, buffer, header);
				}

				return valueFalse;
			}, false);
		}

		/// <summary>
		/// The buffer must hold at least header.Length bytes. A short read, such as a file smaller
		/// than the signature, gives false, and so does an unreadable stream.
		/// </summary>
		private static bool ReadHeader(Stream stream, long offset, byte[] buffer, byte[] header)
		{
			if (stream == null || stream.CanRead == false)
				return false;

			// Seeks to an absolute position on every call, so repeated checks on one stream do not
			// depend on where the previous read ended.
			stream.Seek(offset, SeekOrigin.Begin);
			return (stream.Read(buffer, 0, header.Length) == header.Length) && ReadHeader(buffer, header);
		}

		private static bool ReadHeader(ReadOnlySpan<byte> buffer, ReadOnlySpan<byte> header)
		{
			// Only the first header.Length bytes are compared; the rest of the buffer is ignored.
			bool result = (buffer.Length >= header.Length) && buffer.Slice(0, header.Length).SequenceEqual(header);
			return result;
		}
	}
}
