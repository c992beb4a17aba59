using System;

namespace Fennetor.IO
{
    /// <summary>
    /// Represents memory byte provider. That based on byte array.
    /// </summary>
    public class MemoryByteProvider : IByteProvider, IDisposable
    {
        private byte[] _bytes;
        private long _position;

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryByteProvider"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public MemoryByteProvider(byte[] data)
        {
            _bytes = data;
            Position = 0;
        }

        /// <inheritdoc/>
        public long Length => _bytes.Length;

        /// <inheritdoc/>
        public bool CanRead => _bytes != null;

        /// <inheritdoc/>
        public bool CanSeek => _bytes != null;

        /// <inheritdoc/>
        public long Position
        {
            get => _position;
            private set => _position = value;
        }

        /// <inheritdoc/>
        public long Seek(long index)
        {
            long read;

            // An index equal to Length is rejected, so an empty array cannot be positioned at all.
            // Failure returns -1 and leaves Position unchanged.
            if (index >= _bytes.Length || index < 0)
                return -1;

            Position = read = index;
            return read;
        }

        /// <inheritdoc/>
        public int Read(byte[] buffer, int count)
        {
            int read;
            // Clamps to the bytes remaining, for example 10 bytes at position 8 with count 5 reads
            // 2. The copy always lands at buffer offset 0.
            read = (int)Math.Min(count, Length - Position);
            Buffer.BlockCopy(_bytes, (int)Position, buffer, 0, read);
            Position += read;
            return read;
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            _bytes = null;
        }
    }
}
