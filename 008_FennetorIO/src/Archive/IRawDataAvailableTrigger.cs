using System;

namespace Fennetor.IO.Archive
{
	/// <summary>
	/// Source that reports when raw data becomes available
	/// </summary>
	public interface IRawDataAvailableTrigger
	{
		/// <summary>
		/// Handlers receive a window of a shared buffer and should copy any bytes they need to
		/// keep.
		/// </summary>
		event RawDataAvailableHandler DataAvailable;
	}

	/// <summary>
	/// Delegate for DataAvailble event
	/// </summary>
	/// <param name="buffer">Buffer</param>
	/// <param name="offset">Offset inside buffer</param>
	/// <param name="count">Number of bytes to report</param>
    public delegate void RawDataAvailableHandler(byte[] buffer, int offset, int count);
}
