/*
 * Turns big-endian byte arrays of one to four or eight bytes into int or long values, either from
 * raw arrays or from an IntegerLiteral's GetBytes. Every read goes through one padding helper and
 * reports failure through its return value instead of throwing.
 */
using System;
using System.Linq;

public static class ByteConversions
{
	public static bool TryReadInt32(byte[] data, out int value)
	{
		byte[] buffer = ToLittleEndianBuffer(data, 4, true);

		if (buffer == null)
		{
			value = 0;
			return false;
		}

		value = BitConverter.ToInt32(buffer, 0);
		return true;
	}

	public static bool TryReadInt64(byte[] data, out long value)
	{
		byte[] buffer = ToLittleEndianBuffer(data, 8, true);

		if (buffer == null)
		{
			value = 0L;
			return false;
		}

		value = BitConverter.ToInt64(buffer, 0);
		return true;
	}

	/// <summary>
	/// Reverses the bytes and zero-pads the high end, so {0x01,0x02} at size 4 becomes
	/// {0x02,0x01,0,0}, which reads as 258 on a little-endian host. Short input is never
	/// sign-extended, so {0xFF} gives 255.
	/// </summary>
	private static byte[] ToLittleEndianBuffer(byte[] data, int size, bool reverse)
	{
		if (data == null)
		{
			return null;
		}

		int length = data.Length;

		if (length < 1)
		{
			return null;
		}

		if (length > size)
		{
			return null;
		}

		byte[] buffer = new byte[size];

		if (reverse)
		{
			data = Enumerable.Reverse(data).ToArray();
		}

		Array.Copy(data, buffer, length);
		return buffer;
	}

	public static bool TryReadInt32FromSource(IntegerLiteral source, out int value)
	{
		value = 0;

		if (source == null)
		{
			return false;
		}

		return TryReadInt32(source.GetBytes(), out value);
	}

	public static bool TryReadInt64FromSource(IntegerLiteral source, out long value)
	{
		value = 0L;

		if (source == null)
		{
			return false;
		}

		return TryReadInt64(source.GetBytes(), out value);
	}
}
