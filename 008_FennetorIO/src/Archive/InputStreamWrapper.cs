/*
 * Wraps a readable stream so that each chunk it returns is also passed to DataAvailable
 * subscribers, letting callers watch raw bytes as they are consumed. Reads forward to the inner
 * stream. After a read that yields bytes, the event gets the caller's buffer, offset and byte
 * count. Disposing clears and disposes the inner stream, after which reads return 0 and CanRead is
 * false; writing, seeking and flushing throw.
 */
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Fennetor.IO.Archive
{
    public class InputStreamWrapper : Stream, IRawDataAvailableTrigger
    {
        private System.IO.Stream _reader;

        public event RawDataAvailableHandler DataAvailable;

        public InputStreamWrapper(System.IO.Stream reader)
        {
            _reader = reader;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The field is cleared before the stream is disposed, so a later read sees null
                // and returns 0 instead of touching a disposed stream.
                var disposable = _reader;
                try
                {
                    _reader = null;
                }
                finally
                {
                    disposable?.Dispose();
                }
            }
        }
        public override void Flush() => throw new System.NotSupportedException();
        public sealed override long Seek(long offset, SeekOrigin origin) => throw new System.NotSupportedException();
        public sealed override void SetLength(long value) { }

        public sealed override int Read(byte[] buffer, int offset, int count)
        {
            int readLength = 0;
            if (_reader == null)
            {
                readLength = 0;
            }
            else
            {
                try
                {
                    readLength = _reader.Read(buffer, offset, count);
                }
                finally
                {
                    // The event is raised only when bytes arrived. If the inner read throws,
                    // readLength stays 0, and end of stream returns 0, so neither case raises it.
                    // Handlers should read only buffer[offset..offset+readLength).
                    if (readLength > 0)
                    {
                        DataAvailable?.Invoke(buffer, offset, readLength);
                    }
                }
            }
            return readLength;
        }
        public sealed override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            int readLength = 0;
            try
            {
                // Because of ConfigureAwait(false), DataAvailable may be raised on whichever
                // thread completes the inner read.
                readLength = _reader != null
                    ? await _reader.ReadAsync(buffer, offset, count, cancellationToken).ConfigureAwait(false)
                    : 0;
            }
            finally
            {
                if (readLength > 0)
                {
                    DataAvailable?.Invoke(buffer, offset, readLength);
                }
            }
            return readLength;
        }
        public sealed override void Write(byte[] buffer, int offset, int count) => throw new System.NotSupportedException();
        public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) => throw new System.NotSupportedException();
        public sealed override bool CanRead => _reader?.CanRead ?? false;
        public sealed override bool CanSeek => false;
        public sealed override bool CanWrite => false;
        public sealed override long Length => 0;

        public sealed override long Position
        {
            get => _position;
            // The value is only stored here; reads do not advance it.
            set => _position = value;
        }
        private long _position;
    }
}
