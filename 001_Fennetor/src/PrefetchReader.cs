/*
 * Detects and opens prefetch-style files whose content is either plain or wrapped in a compressed
 * container. Read opens the file's byte stream and checks a 3-byte marker. Without the marker, it
 * rewinds and passes the stream to the plain callback. With the marker, it reads a 4-byte size and
 * passes the stream and size to the compressed callback. IsPrefetchFile and ReadPrefetchFile share
 * this path with different callbacks: the first only validates version and signature, and the
 * second builds a reader chosen by version.
 */
using System;
using System.Linq;
using Fennetor.A;

public static class PrefetchReader
{
	private const int Signature = 1094927187;

	private const int MinimumLength = 8;

	/// <summary>
	/// A declared size above this limit (1 MiB) makes ReadDecompressed return null before any
	/// buffer is allocated.
	/// </summary>
	private const int MaxDecompressedSize = 1048576;

	private static readonly byte[] CompressedSignature;

	public static IRecordSource OpenPrefetchFile(string path)
	{
		using (Fennetor.IO.FileInfo file = Fennetor.IO.Model.FileInfoModel.Create(path, 0ul, 0ul))
		{
			return ReadPrefetchFile(file);
		}
	}

	public static bool IsPrefetchFile(Fennetor.IO.FileInfo file)
	{
		// For compressed files, the marker and a non-zero size are enough, and the payload is not
		// decompressed.
		return Read(file, (Fennetor.IO.Stream stream) => TryReadVersion(stream, out Prefetch.Version _), (Fennetor.IO.Stream stream, uint size) => true);
	}

	public static IRecordSource ReadPrefetchFile(Fennetor.IO.FileInfo file)
	{
		return Read(file, ParseStream, ReadDecompressed);
	}

	private static IRecordSource ReadDecompressed(Fennetor.IO.Stream stream, uint size)
	{
		if (size > MaxDecompressedSize)
		{
			return null;
		}
		Fennetor.IO.Stream output = new Fennetor.IO.MemoryStream((int)size);
		HuffmanStreamDecoder.Decompress(stream, size, output);
		return ParseStream(output);
	}

	private static T Read<T>(Fennetor.IO.FileInfo file, Func<Fennetor.IO.Stream, T> readPlain, Func<Fennetor.IO.Stream, uint, T> readCompressed)
	{
		if (file == null || !file.Exists)
		{
			return default(T);
		}
		using (Fennetor.IO.Stream stream = file.CreateByteStream())
		{
			if (!TryReadHeader(stream, out byte[] header))
			{
				return default(T);
			}
			if (!header.SequenceEqual(CompressedSignature))
			{
				// Undoes the marker read so the plain callback starts at offset 0 with the version
				// field.
				stream.Position -= 3L;
				return readPlain(stream);
			}
			if (TryReadSize(stream, out uint size))
			{
				return readCompressed(stream, size);
			}
			return default(T);
		}
	}

	private static bool TryReadHeader(Fennetor.IO.Stream stream, out byte[] header)
	{
		header = null;
		// Eight bytes covers the version and signature that a plain file must contain.
		if (stream.Length >= MinimumLength)
		{
			return ReadBytes(stream, 3, out header);
		}
		return false;
	}

	private static bool TryReadSize(Fennetor.IO.Stream stream, out uint size)
	{
		// Skips the byte after the marker, so the size occupies bytes 4 to 7. A size of 0 counts
		// as failure.
		stream.Position += 1L;
		if (ReadBytes(stream, 4, out byte[] sizeBytes))
		{
			size = BitConverter.ToUInt32(sizeBytes, 0);
			return size != 0;
		}
		size = 0u;
		return false;
	}

	private static bool TryReadVersion(Fennetor.IO.Stream stream, out Prefetch.Version version)
	{
		if (!ReadBytes(stream, 4, out byte[] versionBytes))
		{
			version = default(Prefetch.Version);
			return false;
		}
		version = (Prefetch.Version)BitConverter.ToInt32(versionBytes, 0);
		// An unknown version value is rejected before the signature is read.
		if (!Enum.IsDefined(typeof(Prefetch.Version), version))
		{
			return false;
		}
		if (!ReadBytes(stream, 4, out byte[] signatureBytes))
		{
			return false;
		}
		return BitConverter.ToInt32(signatureBytes, 0) == Signature;
	}

	private static IRecordSource ParseStream(Fennetor.IO.Stream stream)
	{
		if (!TryReadVersion(stream, out Prefetch.Version version))
		{
			return null;
		}
		PrefetchReader2 reader;
		switch (version)
		{
		case Prefetch.Version.VistaOrWin7:
			reader = new VistaPrefetchFile();
			break;
		case Prefetch.Version.Win8xOrWin2012x:
			reader = new Win8PrefetchFile();
			break;
		case Prefetch.Version.Win10:
			reader = new Win10PrefetchFile();
			break;
		case Prefetch.Version.WinXpOrWin2K3:
			reader = new XpPrefetchFile();
			break;
		default:
			return null;
		}
		// The reader is returned whatever TryParse reports.
		reader.TryParse(stream);
		return reader;
	}

	private static bool ReadBytes(Fennetor.IO.Stream stream, int count, out byte[] buffer)
	{
		buffer = new byte[count];
		// A short read near the end of the stream returns false.
		return stream.Read(buffer, 0, count) == count;
	}

	static PrefetchReader()
	{
		CompressedSignature = new byte[3] { 77, 65, 77 };
	}
}
