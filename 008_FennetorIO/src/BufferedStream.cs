/*
 * Wraps a Fennetor stream in a System.IO.BufferedStream and forwards each Stream member to it, so
 * reads and writes pass through the buffer before reaching the wrapped stream. The constructor
 * sets both references, and disposal clears both of them. After that, every member falls back to a
 * default value through null-conditional access instead of throwing.
 */
using System.IO;

namespace Fennetor.IO {
    /// <summary>
    /// Implements a buffering stream using System.IO.BufferedStream
    /// </summary>
    public class BufferedStream : Stream {
        /// <summary>
        /// Kept separately so disposal can reach the wrapped stream directly.
        /// </summary>
        private Stream? _underlyingStream = null;
        private System.IO.BufferedStream? _bufferedStream = null;
        /// <summary>
        /// Inside this namespace, Stream resolves to Fennetor.IO.Stream, so only streams built on
        /// that base can be wrapped.
        /// </summary>
        public BufferedStream(Stream stream, int bufferSize = 4096) {
            _underlyingStream = stream;
            // System.IO.BufferedStream throws ArgumentOutOfRangeException for a non-positive
            // bufferSize, and its capability flags come from the wrapped stream.
            _bufferedStream = new System.IO.BufferedStream(stream, bufferSize);
        }

        #region Stream Members

        public override bool CanRead => _bufferedStream?.CanRead ?? false;

        public override bool CanSeek => _bufferedStream?.CanSeek ?? false;

        public override bool CanWrite => _bufferedStream?.CanWrite ?? false;

        public override void Flush() => this._bufferedStream?.Flush();

        public override long Length => _bufferedStream?.Length ?? 0;

        public override long Position {
            // Position is read through the buffer, so bytes still held in it are accounted for.
            get => _bufferedStream?.Position ?? 0;
            set {
                if (_bufferedStream != null) {
                    _bufferedStream.Position = value;
                }
            }
        }

        public override int Read(byte[] buffer, int offset, int count) => _bufferedStream?.Read(buffer, offset, count) ?? 0;
        public override int ReadByte() => _bufferedStream?.ReadByte() ?? 0;

        public override long Seek(long offset, SeekOrigin origin) => _bufferedStream?.Seek(offset, origin) ?? 0;
        public override void SetLength(long value) => _bufferedStream?.SetLength(value);

        public override void Write(byte[] buffer, int offset, int count) => _bufferedStream?.Write(buffer, offset, count);

        public override void WriteByte(byte value) => _bufferedStream?.WriteByte(value);

        #endregion

        /// <summary>
        /// Nulling both fields makes repeated Dispose calls harmless.
        /// </summary>
        protected override void Dispose(bool disposing) {
            _underlyingStream?.Dispose();
            _underlyingStream = null;
            _bufferedStream?.Dispose();
            _bufferedStream = null;
        }
    }
}
