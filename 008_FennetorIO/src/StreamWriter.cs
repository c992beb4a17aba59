/*
 * Subclasses the framework's text writer and passes every constructor straight to the base. The
 * namespace's own types become available under the same name.
 */
using System.IO;
using System.Text;

namespace Fennetor.IO
{
    public class StreamWriter : System.IO.StreamWriter
    {
        public StreamWriter(Stream stream) : base(stream) {}

        public StreamWriter(string path) : base(path) {}

        /// <summary>
        /// Here Stream means the namespace's own type, distinct from System.IO.Stream, which is why
        /// this overload and the next can both exist.
        /// </summary>
        public StreamWriter(Stream stream, Encoding encoding) : base(stream, encoding) {}

        public StreamWriter(System.IO.Stream stream, Encoding encoding) : base(stream, encoding) {}

        /// <summary>
        /// Path constructors go directly to the base constructors, unlike the reader, which opens
        /// files through FileStreamModel.
        /// </summary>
        public StreamWriter(string path, bool append) : base(path, append) {}

        public StreamWriter(Stream stream, Encoding encoding, int bufferSize) : base(stream, encoding, bufferSize) {}

        public StreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding) {}

        public StreamWriter(string path, bool append, Encoding encoding, int bufferSize) : base(path, append, encoding, bufferSize) {}
    }
}
