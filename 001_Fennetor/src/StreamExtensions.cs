/*
 * Stream helpers that read a bounded number of bytes into a new array and write a byte array from
 * an offset to its end.
 */
using System;
using System.IO;

public static class StreamExtensions
{
    public static byte[] ReadBytes(this Stream stream, int count)
    {
        Guard.ThrowIfFalse<ArgumentNullException>(stream != null);
        Guard.ThrowIfFalse<ArgumentException>(stream.CanRead);
        long length;
        // Clamps the request to what remains before the end, so Length 10, Position 7 and count 5
        // allocate 3 bytes.
        if (stream.Position + count > stream.Length)
        {
            length = stream.Length - stream.Position;
        }
        else
        {
            length = count;
        }
        byte[] array = new byte[length];
        int read = stream.Read(array, 0, array.Length);
        // Read can return fewer bytes than asked for, so the array is trimmed to the count
        // actually read.
        Array.Resize<byte>(ref array, read);
        return array;
    }

    public static void WriteBytes(this Stream stream, byte[] buffer, int offset = 0)
    {
        Guard.ThrowIfFalse<ArgumentNullException>(stream != null);
        Guard.ThrowIfFalse<ArgumentException>(stream.CanWrite);
        Guard.ThrowIfFalse<ArgumentNullException>(buffer != null);
        stream.Write(buffer, offset, buffer.Length - offset);
    }
}
