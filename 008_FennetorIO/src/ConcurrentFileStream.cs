using System;
using System.IO;
using System.Threading;

namespace Fennetor.IO
{
	public class ConcurrentFileStream : IDisposable
	{
		private FileStream _fileStream;
		private readonly object _lock;
		private readonly long _length;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConcurrentFileStream"/> class.
		/// </summary>
		/// <param name="fileStream">The file stream.</param>
		public ConcurrentFileStream(FileStream fileStream)
		{
			// Takes ownership: Dispose disposes this stream.
			_fileStream = fileStream;
			_lock = new object();
			// Length is captured once here, so growth or truncation of the file later is not
			// reflected.
			_length = _fileStream.Length;
		}

		/// <summary>
		/// Gets the length.
		/// </summary>
		/// <value>
		/// The length.
		/// </value>
		public long Length { get { return _length; } }

		/// <summary>
		/// Reads the specified stream offset.
		/// </summary>
		/// <param name="streamOffset">The stream offset.</param>
		/// <param name="buffer">The buffer.</param>
		/// <param name="bufferOffset">The buffer offset.</param>
		/// <param name="count">The count.</param>
		public int Read(long streamOffset, byte[] buffer, int bufferOffset, int count)
		{
			var count1 = -1;
			// Seek and Read must happen as one step under the lock, or another thread could move
			// the shared position between them.
			lock (_lock)
			{
				if (_fileStream != null)
				{
					_fileStream.Seek(streamOffset, System.IO.SeekOrigin.Begin);
					count1 = _fileStream.Read(buffer, bufferOffset, count);
				}
			}
			// Returns -1 once disposed, and 0 at end of file.
			return count1;
		}

		/// <summary>
		/// Exchange makes sure only one caller gets the stream to dispose, even when Dispose runs
		/// concurrently.
		/// </summary>
		public void Dispose() => Interlocked.Exchange(ref _fileStream, null)?.Dispose();
	}
}
