namespace Fennetor.IO
{
    /// <summary>
    /// Base type of the toolkit's file streams; remembers the path it was opened with.
    /// </summary>
    public abstract class FileStream : Stream
    {
        protected FileStream(string path)
        {
            Name = path;
        }

        /// <summary>
        /// The path the stream was opened with.
        /// </summary>
        public string Name { get; }
    }
}
