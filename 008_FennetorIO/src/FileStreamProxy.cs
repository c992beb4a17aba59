using System;

namespace Fennetor.IO
{
    /// <summary>
    /// Read-only stream over a byte range of a provider, such as a file carved from an image.
    /// The provider comes from the generator when the stream opens and is disposed with it.
    /// </summary>
    public sealed class FileStreamProxy : FileStream
    {
        private IByteProvider provider;
        private readonly long offset;
        private readonly long length;
        private long position;

        public FileStreamProxy(Func<IByteProvider> byteProviderGenerator, string name, long offset, long length)
            : base(name)
        {
            provider = byteProviderGenerator();
            this.offset = offset;
            this.length = length;
        }

        public override bool CanRead => provider != null;

        public override bool CanSeek => provider != null;

        public override bool CanWrite => false;

        public override long Length => length;

        public override long Position
        {
            get => position;
            set => position = value;
        }

        public override void Flush()
        {
        }

        public override int Read(byte[] buffer, int bufferOffset, int count)
        {
            if (provider == null)
                throw new ObjectDisposedException(Name);

            int wanted = (int)Math.Max(0, Math.Min(count, length - position));
            if (wanted == 0 || provider.Seek(offset + position) < 0)
                return 0;

            // The provider fills from the start of the array it is given.
            byte[] chunk = bufferOffset == 0 ? buffer : new byte[wanted];
            int total = Math.Max(0, provider.Read(chunk, wanted));
            if (chunk != buffer)
                Buffer.BlockCopy(chunk, 0, buffer, bufferOffset, total);
            position += total;
            return total;
        }

        public override long Seek(long seekOffset, System.IO.SeekOrigin origin)
        {
            switch (origin)
            {
                case System.IO.SeekOrigin.Begin:
                    position = seekOffset;
                    break;
                case System.IO.SeekOrigin.Current:
                    position += seekOffset;
                    break;
                default:
                    position = length + seekOffset;
                    break;
            }
            return position;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException("The stream is read-only.");
        }

        public override void Write(byte[] buffer, int bufferOffset, int count)
        {
            throw new NotSupportedException("The stream is read-only.");
        }

        protected override void Dispose(bool disposing)
        {
            provider?.Dispose();
            provider = null;
            base.Dispose(disposing);
        }
    }
}
