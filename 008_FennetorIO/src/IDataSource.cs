using System;
using System.Linq;

namespace Fennetor.IO
{
    /// <summary>
    /// It is an abstraction of an image of forensic evidence
    /// It allows to create a byte-wise stream that reads the data from the image
    /// </summary>
    public interface IDataSource : IDisposable
    {
        /// <summary>
        /// Size of the stream/image/soure, must be computed withing a state (not as a property) 
        /// since we can implement the IDataStream interface wrapping a combining another IDataSource
        /// </summary>
        /// <returns></returns>
        Int64 Size();

        /// <summary>
        /// Creates a and returns a new reader stream
        /// </summary>
        /// <param name="disposeSourceOnClose">Specifies whether the original data stream should be destroyed when this reader stream is closed</param>
        /// <returns></returns>
        IByteProvider CreateReader(Int64 startOffset, Int64 length, bool disposeSourceOnClose = false);
    }
}
