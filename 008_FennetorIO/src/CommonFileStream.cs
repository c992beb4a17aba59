/*
 * Wraps a System.IO.FileStream behind the library's FileStream base class and forwards every
 * stream member to it. The constructor rewrites the path through a Utils helper, opens it with
 * converted mode, access and share values, and probes it with a one-byte read. System.IO
 * exceptions from that work are rethrown as the library's own exception types. Once the inner
 * stream is null, after disposal, the members return false or 0, or do nothing.
 */
using Fennetor.IO.Converters;
using Fennetor.IO.Driver.Interface;
using System.IO;
using SystemFileStream = System.IO.FileStream;

namespace Fennetor.IO
{
    /// <summary>
    /// Represents the common file stream.
    /// </summary>
    public class CommonFileStream : FileStream
    {
        /// <summary>
        /// Set only by the constructor and cleared by Dispose; every override null-checks it, so it
        /// can also be null after disposal.
        /// </summary>
        private SystemFileStream fileStream = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonFileStream"/> class.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="mode">The file mode.</param>
        /// <param name="access">The file access.</param>
        /// <param name="share">The file share.</param>
        public CommonFileStream(string path, FileMode mode, FileAccess access, FileShare share)
            : base(path)
        {
            try
            {
                // Only this rewritten path is opened; the base constructor already got the
                // caller's original path.
                path = Utils.AddNTStylePrefixIfNeeded(path);
                fileStream = new SystemFileStream(path, mode.Convert(), access.Convert(), share.Convert());

                // The boolean result is ignored; an IOException from the probe read lands in the
                // last catch below.
                CheckFileStreamSize();
            }
            catch (System.IO.PathTooLongException ex)
            {
                throw new Fennetor.IO.PathTooLongException(ex);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                throw new Fennetor.IO.FileNotFoundException(ex);
            }
            catch (System.IO.DirectoryNotFoundException ex)
            {
                throw new Fennetor.IO.DirectoryNotFoundException(ex);
            }
            catch (System.IO.IOException ex)
            {
                // The three catches above must come first because their exceptions derive from
                // IOException; only this branch disposes a stream that was already opened, for
                // example by a failing probe.
                fileStream?.Dispose();
                fileStream = null;
                throw new Fennetor.IO.IOException(ex);
            }
        }

        /// <summary>
        /// Occurs some times(e.g. cellebrite camera stream) when a stream was opened as "read" but in fact has a "0" length and cannot be read.
        /// </summary>
        private bool CheckFileStreamSize() {
            if (fileStream == null)
                return false;

            if (!fileStream.CanRead)
                return false;

            // Reading one byte and seeking back to 0 leaves the caller at the start; on an empty
            // file ReadByte returns -1 and the seek still succeeds.
            fileStream.ReadByte();
            fileStream.Seek(0, System.IO.SeekOrigin.Begin);
            return true;
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (fileStream != null)
            {
                // The inner stream is released and nulled before the base disposal, so later calls
                // fall into the null branches.
                fileStream.Dispose();
                fileStream = null;
            }

            base.Dispose(disposing);
        }

        /// <inheritdoc/>
        public override bool CanRead => fileStream?.CanRead ?? false;

        /// <inheritdoc/>
        public override bool CanSeek => fileStream?.CanSeek ?? false;

        /// <inheritdoc/>
        public override bool CanWrite => fileStream?.CanWrite ?? false;

        /// <inheritdoc/>
        public override void Flush()
        {
            fileStream?.Flush();
        }

        /// <inheritdoc/>
        public override long Length => fileStream?.Length ?? 0;

        /// <inheritdoc/>
        public override long Position
        {
            get => fileStream?.Position ?? 0;
            set
            {
                // After disposal a position assignment is ignored silently instead of throwing.
                if (fileStream != null)
                {
                    fileStream.Position = value;
                }
            }
        }

        /// <inheritdoc/>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // Returns 0 after disposal, which callers see the same way as end of stream.
            return fileStream?.Read(buffer, offset, count) ?? 0;
        }

        /// <inheritdoc/>
        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            return fileStream?.Seek(offset, origin) ?? 0;
        }

        /// <inheritdoc/>
        public override void SetLength(long value)
        {
            fileStream?.SetLength(value);
        }

        /// <inheritdoc/>
        public override void Write(byte[] buffer, int offset, int count)
        {
            fileStream?.Write(buffer, offset, count);
        }
    }
}
