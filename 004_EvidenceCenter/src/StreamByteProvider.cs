/*
 * Adapts a Stream to the IByteProvider interface, and instances come only from FromStream or
 * FromPath. Each reading member catches exceptions and returns a fixed value instead: -1 for
 * Position, Seek and Read, 0 for Length, and false for the capability checks. The same values come
 * back once Dispose has cleared the stream.
 */
using System;
using System.IO;
using System.Threading;

public class StreamByteProvider : Fennetor.IO.IByteProvider, IDisposable {
	private Stream stream;

	private readonly string filePath;

	[NonSerialized]
	internal string displayName;

	private StreamByteProvider(Stream stream, string filePath = null) {
		this.filePath = filePath;
		this.stream = stream;
	}

	public string FilePath() {
		return filePath;
	}

	public long Position {
		get {
			try {
				return stream?.Position ?? -1L;
			} catch {
				return -1L;
			}
		}
	}

	public bool CanRead() {
		return stream?.CanRead ?? false;
	}

	public bool CanSeek() {
		return stream?.CanSeek ?? false;
	}

	public long Seek(long index) {
		try {
			// The seek is always absolute from the start of the stream.
			return stream?.Seek(index, SeekOrigin.Begin) ?? -1L;
		} catch {
			return -1L;
		}
	}

	public int Read(byte[] buffer, int count) {
		try {
			// Data always goes into the buffer from index 0.
			return stream?.Read(buffer, 0, count) ?? -1;
		} catch {
			return -1;
		}
	}

	public long Length {
		get {
			try {
				return stream?.Length ?? 0L;
			} catch {
				return 0L;
			}
		}
	}

	public void Dispose() {
		GC.SuppressFinalize(this);
		// The atomic swap hands the stream to only one caller, so repeated or concurrent Dispose
		// calls dispose it at most once.
		Stream current = Interlocked.Exchange(ref stream, null);
		if (current == null) {
			return;
		}
		try {
			current.Dispose();
		} catch {
		}
	}

	public static StreamByteProvider FromStream(Stream stream) {
		if (stream == null) {
			return null;
		}
		return new StreamByteProvider(stream, null);
	}

	public static StreamByteProvider FromPath(string path) {
		Fennetor.IO.FileStream fileStream = Fennetor.IO.File.OpenRead(path);
		if (fileStream == null) {
			return null;
		}
		return new StreamByteProvider(fileStream, path);
	}
}
