using System;

namespace Fennetor.IO
{
    /// <summary>
    ///     Interface for byte provider if the object that implements
    ///     this interface can abstract the source of data
    /// </summary>
    public interface IByteProvider : IDisposable
    {
        /// <summary>
        /// Position
        /// </summary>
        long Position { get; }

        /// <summary>
        /// seek stream to given offset
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        long Seek(long index);

        /// <summary>
        /// reads data into the buffer up to the count bytes
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns>number of bytes </returns>
        int Read(byte[] buffer, Int32 count);

        /// <summary>
        /// Base image length
        /// </summary>
        /// <returns>length of the stream</returns>
        Int64 Length { get; }
    }
}
