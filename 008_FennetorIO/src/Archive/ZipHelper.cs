/*
 * Writes entries of a zip archive to disk, or passes one entry's contents to a callback, using
 * SharpZipLib's ZipFile. The public Extract, ExtractSubFolder and ExtractFile methods open a
 * ZipFile from a path or stream, optionally set a password, and send each chosen entry through the
 * path-building ExtractSingleEntry overload. That overload checks with IsInsideFolder that the
 * output path stays under the target folder before the copying overload writes the file. The
 * UseFileStream overloads wrap ZipFile creation in a factory so that UseStream can share the entry
 * lookup, the optional in-memory buffering and disposal. No state is shared, since each call opens
 * and disposes its own ZipFile.
 */
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Fennetor.IO.Archive
{
    using Stream = System.IO.Stream;

	public static class ZipHelper
	{
		#region Extract single file

		/// <summary>
		/// Copies the entry's decompressed bytes to outputFilePath in 8 KB chunks, opening it with
		/// FileMode.Create. The finally block disposes both streams even if the copy throws, the
		/// output stream first.
		/// </summary>
		private static void ExtractSingleEntry(ZipFile zipFile, ZipEntry zipEntry, string outputFilePath)
		{
			Stream zipStream = null;
			FileStream outputFileStream = null;

			try
			{
				zipStream = zipFile.GetInputStream(zipEntry);
				outputFileStream = FileStreamModel.Create(outputFilePath, FileMode.Create, FileAccess.Write, FileShare.Read);

				var buffer = new byte[8192];
				StreamUtils.Copy(zipStream, outputFileStream, buffer);
			}
			finally
			{
				outputFileStream?.Dispose();
				zipStream?.Dispose();
			}
		}

		/// <summary>
		/// Both paths are made absolute and the folder gets a trailing separator, so folder
		/// "/data/out" does not match "/data/output/x". A null or empty folder means the current
		/// directory, and a name holding ".." that climbs out returns false.
		/// </summary>
		private static bool IsInsideFolder(string folderPath, string filePath)
		{
			var fullFolderPath = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
			if (!fullFolderPath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
				fullFolderPath += Path.DirectorySeparatorChar;
			var fullFilePath = Path.GetFullPath(filePath);
			return fullFilePath.StartsWith(fullFolderPath, StringComparison.Ordinal);
		}

		#endregion

		#region File inside zip
		/// <summary>
		/// Keeps any subfolders in the entry name. Returns null when the entry is absent or its
		/// path would leave targetFolderPath.
		/// </summary>
		public static string ExtractFile(string zipFilePath, string fileName, string targetFolderPath)
		{
			string targetFilePath = null;

			using (var zipFile = new ZipFile(zipFilePath))
			{
				var zipEntry = zipFile.GetEntry(fileName);
				if (zipEntry != null)
				{
					var tempPath = Path.Combine(targetFolderPath, fileName);
					if (IsInsideFolder(targetFolderPath, tempPath))
					{
						ExtractSingleEntry(zipFile, zipEntry, tempPath);

						targetFilePath = tempPath;
					}
				}
			}

			return targetFilePath;
		}

		#region Static read methods

		/// <summary>
		/// Ugly frame for the Static methods where a stream is the input
		/// </summary>
		public static void UseFileStream(FileStream zipStream, string filenameInZip, Action<Stream> onStream, bool randomSeekRequired, bool throwOnNotFoundEntry = true)
		{
			// The factory defers opening until UseStream's using block, which then owns and
			// disposes the ZipFile.
			Func<ZipFile> zipFileFactory = () => new ZipFile(zipStream);
			UseStream(zipFileFactory, filenameInZip, onStream, randomSeekRequired, throwOnNotFoundEntry);
		}

		/// <summary>
		/// Ugly frame for the Static methods where a full path is the input
		/// </summary>
		public static void UseFileStream(string zipPath, string filenameInZip, Action<Stream> onStream, bool randomSeekRequired, bool throwOnNotFoundEntry = true)
		{
			Func<ZipFile> zipFileFactory = () => new ZipFile(zipPath);
			UseStream(zipFileFactory, filenameInZip, onStream, randomSeekRequired, throwOnNotFoundEntry);
		}

		/// <summary>
		/// A missing entry throws or returns quietly, depending on throwOnNotFoundEntry. Either
		/// stream is disposed once onStream returns, so the callback must not keep it.
		/// </summary>
		private static void UseStream(Func<ZipFile> zipFileFactory, string filenameInZip, Action<Stream> onStream, bool randomSeekRequired, bool throwOnNotFoundEntry)
		{
			using (var zf = zipFileFactory())
			{
				ZipEntry ze = zf.GetEntry(filenameInZip);

				if (ze == null)
				{
					if (throwOnNotFoundEntry)
						throw new Exception("Error opening zip stream for file " + filenameInZip);
					return;
				}

				// Random seek required? Have to copy the data to a memory stream
				if (randomSeekRequired)
				{
					// The capacity is preset from the entry's uncompressed size. After CopyTo the
					// position sits at the end, so onStream must seek back to 0 before reading.
					using (var readbleStreamWhichCanSeek = new MemoryStream((int)ze.Size))
					{
						using (var inputStream = zf.GetInputStream(ze))
						{
							inputStream.CopyTo(readbleStreamWhichCanSeek);
						}
						onStream(readbleStreamWhichCanSeek);
					}
					return;
				}

				using (var stream = zf.GetInputStream(ze))
					onStream(stream);
			}
		}
		#endregion

		#endregion 

		#region Extract Archive


		/// <summary>
		/// For "docs/a/b.txt" with isCopyRecursive this writes parent/docs/a/b.txt. Without
		/// isCopyRecursive the entry is skipped. "b.txt" always goes to parent/b.txt, and a path
		/// made only of separators writes nothing.
		/// </summary>
		private static void ExtractSingleEntry(ZipFile zipFile, ZipEntry zipEntry, string parentFolderPath, string fullFilePath, bool isCopyRecursive = false)
		{
			IList<string> fileNamesFromRoot = fullFilePath.Split(new[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
			if (fileNamesFromRoot.Count == 0)
			{
				// invalid file path
			}
			else if (fileNamesFromRoot.Count == 1)
			{
				// at target folder
				var outputFilePath = Path.Combine(parentFolderPath, fileNamesFromRoot[0]);
				if (IsInsideFolder(parentFolderPath, outputFilePath))
					ExtractSingleEntry(zipFile, zipEntry, outputFilePath);
			}
			else if (isCopyRecursive)
			{
				// at target sub folder
				var outputFolderPath = Path.Combine(new[] { parentFolderPath }.Concat(fileNamesFromRoot.Take(fileNamesFromRoot.Count - 1)).ToArray());
				var outputFilePath = Path.Combine(outputFolderPath, fileNamesFromRoot[fileNamesFromRoot.Count - 1]);
				if (!IsInsideFolder(parentFolderPath, outputFilePath))
					return;

				// The folder must exist before the output file is created in it.
				Directory.EnsureExistence(outputFolderPath);

				ExtractSingleEntry(zipFile, zipEntry, outputFilePath);
			}
		}

		public static void Extract(string zipFilePath, string archiveSubFolder, string targetFolderPath, bool isCopyRecursive = false)
		{
			using (var zipFile = new ZipFile(zipFilePath))
				ExtractSubFolder(zipFile, archiveSubFolder, targetFolderPath, isCopyRecursive);
		}

		public static void ExtractSubFolder(Stream zipFileStream, string archiveSubFolder, string targetFolderPath, bool isCopyRecursive = false, string password = "")
		{
			using (var zipFile = new ZipFile(zipFileStream))
			{
				if (!string.IsNullOrEmpty(password))
				{
					zipFile.Password = password;
				}
				ExtractSubFolder(zipFile, archiveSubFolder, targetFolderPath, isCopyRecursive);
			}
		}

		/// <summary>
		/// When archiveSubFolder is set, only names starting with it (ordinal, so case-sensitive)
		/// are kept, and the prefix is cut off. Subfolder "data/" turns "data/x/y.txt" into
		/// "x/y.txt". With "data" and no slash the result is "/x/y.txt", whose leading separator
		/// the split in ExtractSingleEntry drops.
		/// </summary>
		private static void ExtractSubFolder(ZipFile zipFile, string archiveSubFolder, string targetFolderPath, bool isCopyRecursive = false)
		{
			bool hasSubFolderPath = !string.IsNullOrEmpty(archiveSubFolder);

			var zipFileEntries = zipFile.OfType<ZipEntry>().Where(p => !p.IsDirectory);
			foreach (var zipEntry in zipFileEntries)
			{
				var zipEntryFilePath = zipEntry.Name;
				if (hasSubFolderPath && !zipEntryFilePath.StartsWith(archiveSubFolder, StringComparison.Ordinal))
					continue;

				string zipEntrySubFilePath;

				if (!hasSubFolderPath)
				{
					zipEntrySubFilePath = zipEntryFilePath;
				}
				else
				{
					zipEntrySubFilePath = zipEntryFilePath.Substring(archiveSubFolder.Length);
				}
				ExtractSingleEntry(zipFile, zipEntry, targetFolderPath, zipEntrySubFilePath, isCopyRecursive);
			}
		}

		/// <summary>
		/// Works from the archive root; without isCopyRecursive only top-level files are written.
		/// </summary>
		public static void Extract(Stream zipFileStream, string targetFolderPath, string password = "", bool isCopyRecursive = false)
		{
			using (var zipFile = new ZipFile(zipFileStream))
			{
				if (!string.IsNullOrEmpty(password))
				{
					zipFile.Password = password;
				}

				var zipFileEntries = zipFile.OfType<ZipEntry>().Where(p => !p.IsDirectory);
				foreach (var zipEntry in zipFileEntries)
				{
					var zipEntryFilePath = zipEntry.Name;
					ExtractSingleEntry(zipFile, zipEntry, targetFolderPath, zipEntryFilePath, isCopyRecursive);
				}
			}
		}
		#endregion

		/// <summary>
		/// Combine with forward slash
		/// </summary>
		public static string PathCombine(string parentFolderName, string folderName)
		{
			// Joins with "/" as zip entry names do, without removing duplicates, so "a/" and "b"
			// give "a//b".
			return parentFolderName + "/" + folderName;
		}
	}
}
