using System.IO;

namespace Fennetor.IO.Archive
{
    /// <summary>
    /// Write-only, forward-only pass-through that raises DataAvailable with each chunk written, so
    /// a hash can be taken of what goes into the stream; owns the inner stream and disposes it.
    /// </summary>
    public class OutputStreamWrapper : Stream, IRawDataAvailableTrigger
    {
        private System.IO.Stream _writer;

        private long _position;

        public event RawDataAvailableHandler DataAvailable;

        public OutputStreamWrapper(System.IO.Stream writer)
        {
            _writer = writer;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var disposable = _writer;
                _writer = null;
                disposable?.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _writer.Write(buffer, offset, count);
            _position += count;
            // Raised only after the inner write succeeded, so subscribers see the bytes that are
            // in the stream.
            DataAvailable?.Invoke(buffer, offset, count);
        }

        public override void Flush() => _writer?.Flush();
        public override int Read(byte[] buffer, int offset, int count) => throw new System.NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new System.NotSupportedException();
        public override void SetLength(long value) => throw new System.NotSupportedException();
        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => _writer?.CanWrite ?? false;
        public override long Length => _position;

        public override long Position
        {
            get => _position;
            set => throw new System.NotSupportedException();
        }
    }
}
