using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Reads fixed-layout records from the current position of a stream, and checks the header of a
/// legacy (.evt) event log.
/// </summary>
internal static class RecycleBinReader
{
    private const int LegacyHeaderSize = 0x30;
    private const uint LegacySignature = 0x654C664C; // "LfLe"

    /// <summary>The next <paramref name="size"/> bytes laid onto T; default(T) when fewer remain.</summary>
    public static T EnumerateEntries<T>(Stream stream, uint size) where T : struct
    {
        byte[] buffer = new byte[Math.Max(size, (uint)Marshal.SizeOf(typeof(T)))];
        if (stream.Read(buffer, 0, (int)size) != size)
        {
            return default(T);
        }
        GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
        try
        {
            return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
        }
        finally
        {
            handle.Free();
        }
    }

    /// <summary>
    /// True when the stream starts with a legacy event log header: its size (0x30), "LfLe" and
    /// version 1.1.
    /// </summary>
    public static bool HasValidHeader(Stream stream)
    {
        if (stream == null || !stream.CanRead || stream.Seek(0L, SeekOrigin.Begin) != 0L)
        {
            return false;
        }
        byte[] header = new byte[16];
        if (stream.Read(header, 0, header.Length) != header.Length)
        {
            return false;
        }
        return BitConverter.ToUInt32(header, 0) == LegacyHeaderSize
            && BitConverter.ToUInt32(header, 4) == LegacySignature
            && BitConverter.ToUInt32(header, 8) == 1
            && BitConverter.ToUInt32(header, 12) == 1;
    }
}
