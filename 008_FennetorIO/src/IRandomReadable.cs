using System;
using System.Linq;

namespace Fennetor.IO
{
    /// <summary>
    /// Random readable memory
    /// </summary>
    public interface IRandomReadable : IDisposable
    {
        /// <summary>
        /// Reads count bytes from the effective stream
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        int Read(Int64 address, byte[] buffer, int count);

        /// <summary>
        /// Size of the effective stream
        /// </summary>
        /// <returns></returns>
        Int64 Size();
    }
}
