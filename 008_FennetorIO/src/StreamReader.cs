/*
 * Wraps the framework's text reader so path-based construction opens files with shared read/write
 * access. It rethrows read errors as the namespace's IOException. It also adds a byte position
 * that accounts for characters still buffered, and a line reader that keeps line terminators.
 * ActualPosition reads the base class's private buffer fields through reflection, cached once in
 * the static constructor.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Fennetor.IO
{
    public class StreamReader : System.IO.StreamReader
    {
        private static readonly FieldInfo CharPosFi;
        private static readonly FieldInfo CharLenFi;
        private static readonly FieldInfo CharBufferFi;

        static StreamReader()
        {
            // These private field names belong to the framework's StreamReader. GetField returns
            // null if a runtime does not declare them.
            CharPosFi = typeof(System.IO.StreamReader).GetField("charPos", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            CharLenFi = typeof(System.IO.StreamReader).GetField("charLen", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            CharBufferFi = typeof(System.IO.StreamReader).GetField("charBuffer", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        }

        public StreamReader(System.IO.Stream stream) : base(stream) {}

        /// <summary>
        /// FileShare.ReadWrite lets other handles keep reading and writing the file while this
        /// reader has it open.
        /// </summary>
        public StreamReader(string path) : this(FileStreamModel.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {}

        public StreamReader(System.IO.Stream stream, bool detectEncodingFromByteOrderMarks) : base(stream, detectEncodingFromByteOrderMarks) {}

        public StreamReader(System.IO.Stream stream, Encoding encoding) : base(stream, encoding) {}

        public StreamReader(string path, bool detectEncodingFromByteOrderMarks) : this(FileStreamModel.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), detectEncodingFromByteOrderMarks) {}

        public StreamReader(string path, Encoding encoding) : this(FileStreamModel.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encoding) {}

        public StreamReader(System.IO.Stream stream, Encoding encoding, bool detectEncodingFromByteOrderMarks) : base(stream, encoding, detectEncodingFromByteOrderMarks) {}

        public StreamReader(string path, Encoding encoding, bool detectEncodingFromByteOrderMarks) : this(FileStreamModel.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encoding, detectEncodingFromByteOrderMarks) {}

        public StreamReader(System.IO.Stream stream, Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize) : base(stream, encoding, detectEncodingFromByteOrderMarks, bufferSize) {}

        public StreamReader(string path, Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize) : this(FileStreamModel.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encoding, detectEncodingFromByteOrderMarks, bufferSize) {}

        public override int Peek()
        {
            try {
                return base.Peek();
            }
            catch (System.IO.IOException ioEx) {
                // Only the message and the caught exception's own InnerException are carried over,
                // not the caught exception itself.
                throw new IOException(ioEx.Message, ioEx.InnerException);
            }
        }

        public override int Read() {
            try {
                return base.Read();
            }
            catch (System.IO.IOException ioEx) {
                throw new IOException(ioEx.Message, ioEx.InnerException);
            }
        }

        public override int Read(char[] buffer, int index, int count) {
            try {
                return base.Read(buffer, index, count);
            }
            catch (System.IO.IOException ioEx) {
                throw new IOException(ioEx.Message, ioEx.InnerException);
            }
        }

        /// <summary>
        /// Gives the byte offset of the next character the caller will get, not the point the
        /// buffer has filled to.
        /// </summary>
        public long ActualPosition
        {
            get
            {
                var charBuffer = (char[]) CharBufferFi.GetValue(this);
                var charLen = (int) CharLenFi.GetValue(this);
                var charPos = (int) CharPosFi.GetValue(this);
                // Subtracts the bytes of characters decoded but not yet handed out. For example, a
                // base position of 4096 with 100 pending ASCII characters in UTF-8 gives 3996.
                return BaseStream.Position - CurrentEncoding.GetByteCount(charBuffer, charPos, charLen - charPos);
            }
        }

        public override string ReadLine() {
            try {
                return base.ReadLine();
            }
            catch (System.IO.IOException ioEx) {
                throw new IOException(ioEx.Message, ioEx.InnerException);
            }
        }

        public override string ReadToEnd() {
            try {
                return base.ReadToEnd();
            }
            catch (System.IO.IOException ioEx) {
                throw new IOException(ioEx.Message, ioEx.InnerException);
            }
        }

        /// <summary>
        /// Reads lazily, one line per enumeration step, and stops when ReadLineFull returns null.
        /// </summary>
        public IEnumerable<string> ReadFullLines()
        {
            string line;
            while ((line = ReadLineFull()) != null) yield return line;
        }

        /// <summary>
        /// Unlike ReadLine, the terminator stays in the returned text, so "ab\r\ncd" yields
        /// "ab\r\n" then "cd".
        /// </summary>
        private string ReadLineFull()
        {
            var sb = new StringBuilder();
            var c = Read();
            while (true)
            {
                switch (c)
                {
                    case -1:
                        // Text at end of stream with no terminator is still returned; null appears
                        // only when nothing was read.
                        if (sb.Length > 0) return sb.ToString();
                        return null;
                    case 10:
                        sb.Append('\n');
                        return sb.ToString();
                    case 13:
                        sb.Append('\r');
                        // Peek checks for a following LF without consuming it. A lone CR ends the
                        // line by itself, and the next character is left for the next call.
                        if (Peek() == 10)
                        {
                            Read();
                            sb.Append('\n');
                            return sb.ToString();
                        }
                        return sb.ToString();
                    default:
                        sb.Append((char)c);
                        // Only this branch loops; every terminator or end-of-stream case returns.
                        c = Read();
                        break;
                }
            }
        }
    }
}
