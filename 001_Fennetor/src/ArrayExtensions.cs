/*
 * Byte-array helpers that copy a range out of any Array, or join two arrays into a new byte[]; the
 * inputs are left unchanged.
 */
using System;

public static class ArrayExtensions
{
	/// <summary>
	/// Same as Slice(0, count), so count must be between 1 and source.Length.
	/// </summary>
	public static byte[] Take(this Array source, int count)
	{
		return source.Slice(0, count);
	}

	public static byte[] Slice(this Array source, int offset, int count)
	{
		Guard.ThrowIfFalse<ArgumentNullException>(source != null);
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(source.Length > 0);
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(offset >= 0);
		// For a 5-element source at offset 2, count may be 1 to 3; a count of zero is rejected.
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(count > 0 && count <= source.Length - offset);
		byte[] result = new byte[count];
		Array.Copy(source, offset, result, 0, count);
		return result;
	}

	public static byte[] Append(this Array source, byte[] bytes)
	{
		Guard.ThrowIfFalse<ArgumentNullException>(source != null);
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(source.Length > 0);
		Guard.ThrowIfFalse<ArgumentNullException>(bytes != null);
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(bytes.Length != 0);
		// Both inputs must be non-empty: 3 source elements plus 2 bytes give length 5, and the
		// bytes land at indices 3 and 4.
		byte[] result = new byte[source.Length + bytes.Length];
		Array.Copy(source, result, source.Length);
		Array.Copy(bytes, 0, result, source.Length, bytes.Length);
		return result;
	}
}
