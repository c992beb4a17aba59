/*
 * Carries one chunk of read data: the buffer, the number of valid bytes, the stream position and
 * whether it is the final chunk.
 */
using System;

public sealed class DataChunkEventArgs : EventArgs
{
	[NonSerialized]
	internal string Tag;

	public byte[] Buffer { get; private set; }

	public int Count { get; private set; }

	public bool IsLast { get; private set; }

	public long Position { get; private set; }

	public DataChunkEventArgs(byte[] buffer, int count, long position, bool isLast = false)
	{
		// A null buffer leaves all properties at their defaults instead of throwing.
		if (buffer == null)
		{
			return;
		}
		Buffer = buffer;
		Count = count;
		Position = position;
		IsLast = isLast;
	}
}
