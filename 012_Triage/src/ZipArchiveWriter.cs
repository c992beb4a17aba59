/*
 * Packs export output into one ZIP file, encrypted when a password is given. Each save method
 * builds a path from a directory and a name, opens or fills a stream, and passes it to
 * WriteStream. WriteStream cuts the root prefix from the path, turns the rest into a relative name
 * with forward slashes, and copies the stream in as one entry. The file and ZIP streams opened in
 * the constructor are shared by every write, and Dispose must run last to finish the archive.
 */
using System;
using System.Drawing;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using EvidenceCenter.Base;
using EvidenceCenter.PersistentOptions.Export;

/// <summary>Creates ZIP archive for saving export results. Supports password encryption.</summary>
public class ZipArchiveWriter
	: IExportStorage, IDisposable
{
	/// <summary>Returns full path to output file.</summary>
	public string OutputDirectory() => filePath;
	readonly string filePath;

	readonly FileStream fileStream;

	readonly ZipOutputStream zipStream;

	/// <summary>
	/// Count of leading characters cut from each written path: the root's length plus one for a
	/// trailing separator the root lacks.
	/// </summary>
	readonly int rootLength;

	/// <summary>Creates new object.</summary>
	/// <param name="filePath">Path to output file.</param>
	/// <param name="rootPath">Common root that is cut from the paths of written files.</param>
	/// <param name="password">Password for encrypting archive. Null or empty password
	/// means that no encryption will be used.</param>
	public ZipArchiveWriter(string filePath, string rootPath, string password = null)
	{
		this.filePath = filePath;
		fileStream = File.Create(filePath);
		zipStream = new ZipOutputStream(fileStream);
		// Compression level 3 on SharpZipLib's 0–9 scale.
		zipStream.SetLevel(3);
		zipStream.Password = password;
		// Example: "C:\out" (6 chars) gives 7, so "C:\out\a\b.txt" becomes "a\b.txt"; "C:\out\" (7
		// chars) also gives 7.
		rootLength = rootPath.Length + (!rootPath.EndsWith("\\") ? 1 : 0);
	}

	/// <summary>Creates empty stream.</summary>
	/// <param name="name">Output file name in archive.</param>
	/// <returns>New stream.</returns>
	public Stream OpenStream(string name)
	{
		return new MemoryStream();
	}

	/// <summary>Writes file to archiver.</summary>
	/// <param name="stream">Input stream.</param>
	/// <param name="path">Path for file in archive.</param>
	/// <param name="dateTime">Last modification date.</param>
	public void WriteStream(Stream stream, string path, DateTime dateTime)
	{
		// Unreadable or non-seekable streams are skipped without error, because the entry size
		// comes from Length and the copy rewinds to the start.
		if (stream == null || !stream.CanRead || !stream.CanSeek)
		{
			return;
		}
		// If the path is shorter than rootLength, Substring throws ArgumentOutOfRangeException.
		string name = path.Substring(rootLength);
		name = NormalizePath(name);
		ZipEntry entry = new ZipEntry(name)
		{
			IsUnicodeText = true,
			DateTime = dateTime,
			Size = stream.Length
		};
		zipStream.PutNextEntry(entry);
		// Rewinds because a stream that was just filled, as in SaveImage, has its position at the
		// end.
		stream.Seek(0L, SeekOrigin.Begin);
		StreamUtils.Copy(stream, zipStream, new byte[4096]);
		zipStream.CloseEntry();
	}

	public string GetUniqueName(string name)
	{
		return name;
	}

	public string ResolveFileName(string name)
	{
		return name;
	}

	public string SaveDbFile(string directory, string name, IDbFile dbFile)
	{
		// The directory must begin with the constructor's root for WriteStream to cut the right
		// prefix.
		string path = Fennetor.IO.Path.CombineWithPossibleInvalidChars(directory, name);
		using (Fennetor.IO.FileInfo fileInfo = dbFile.FileInfo)
		using (Fennetor.IO.FileStream stream = fileInfo.OpenRead())
		{
			WriteStream(stream, path, dbFile.FileModificationTime);
		}
		return path;
	}

	public string WriteFile(string directory, string name, Fennetor.IO.FileInfo fileInfo)
	{
		// Missing files or arguments give null, and no entry is written.
		if (fileInfo == null || !fileInfo.Exists || directory == null || string.IsNullOrEmpty(name))
		{
			return null;
		}
		string path = Fennetor.IO.Path.CombineWithPossibleInvalidChars(directory, name);
		using (Fennetor.IO.FileStream stream = fileInfo.OpenRead())
		{
			WriteStream(stream, path, fileInfo.LastWriteTimeUtc);
		}
		return path;
	}

	public string SaveImage(string directory, string name, Image image)
	{
		string path = Fennetor.IO.Path.CombineWithPossibleInvalidChars(directory, name);
		using (MemoryStream stream = new MemoryStream())
		{
			image.Save(stream, ReportExporter.PngFormat);
			WriteStream(stream, path, DateTime.Now);
		}
		return path;
	}

	public string SaveStyles(StyleOptions options, string directory)
	{
		string logoPath = LogoExporter.ResolveLogoPath(options);
		if (string.IsNullOrEmpty(logoPath))
		{
			// With no logo, no entry is written and an empty string is returned.
			return string.Empty;
		}
		string path = Path.Combine(directory, Path.GetFileName(logoPath));
		using (FileStream stream = File.OpenRead(logoPath))
		{
			WriteStream(stream, path, DateTime.Now);
		}
		return path;
	}

	private string NormalizePath(string path)
	{
		if (path == null)
		{
			return string.Empty;
		}
		// Example: a leftover "D:\x\y.txt" loses "D:\" and becomes "x/y.txt"; "\a\b" loses "\" and
		// becomes "a/b".
		if (IsRooted(path))
		{
			path = path.Substring(Path.GetPathRoot(path).Length);
		}
		path = path.Replace('\\', '/').TrimStart('/');
		return path;
	}

	private static bool IsRooted(string path)
	{
		if (path == null)
		{
			return false;
		}
		return IsRooted(path.AsSpan());
	}

	private static bool IsRooted(ReadOnlySpan<char> path)
	{
		int length = path.Length;
		if (length >= 1 && IsDirectorySeparator(path[0]))
		{
			return true;
		}
		if (length < 2 || !IsAsciiLetter(path[0]))
		{
			return false;
		}
		// A letter followed by the volume separator, as in "C:", counts as rooted.
		return path[1] == Fennetor.IO.Path.VolumeSeparatorChar;
	}

	private static bool IsAsciiLetter(char character)
	{
		if (character >= 'A')
		{
			if (character <= 'Z')
			{
				return true;
			}
			if (character >= 'a' && character <= 'z')
			{
				return true;
			}
		}
		return false;
	}

	private static bool IsDirectorySeparator(char character)
	{
		if (character != Fennetor.IO.Path.DirectorySeparatorChar)
		{
			return character == Fennetor.IO.Path.AltDirectorySeparatorChar;
		}
		return true;
	}

	/// <summary>Releases resources.</summary>
	public void Dispose()
	{
		// With IsStreamOwner set, Close finishes the archive by writing its central directory and
		// then closes the file.
		using (fileStream)
		using (zipStream)
		{
			zipStream.IsStreamOwner = true;
			zipStream.Close();
		}
	}
}
