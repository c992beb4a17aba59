using System;
using System.Text;

/// <summary>
/// The 84-byte header of a prefetch file: format version, "SCCA", file size, the executable's
/// name (60 bytes of UTF-16) and the hash of its path.
/// </summary>
public sealed class FileHeader
{
    public FileHeader(byte[] data)
    {
        Version = BitConverter.ToInt32(data, 0);
        FileSize = BitConverter.ToInt32(data, 12);
        ExecutableName = Encoding.Unicode.GetString(data, 16, 60).TrimEnd('\0');
        Hash = BitConverter.ToUInt32(data, 76);
    }

    public int Version { get; }

    public int FileSize { get; }

    public string ExecutableName { get; }

    public uint Hash { get; }
}
