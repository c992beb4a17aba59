/*
 * Decides whether a stream holds plist data by reading its start. The first eight bytes are
 * compared with BinaryPlistSignature, and a match returns true at once. Otherwise, if the first
 * five bytes match XmlSignature, the next block read from the stream is searched for
 * PlistSignature. The file overloads open a read-only stream, pass it to the stream check and
 * dispose it afterwards. The stream check seeks to the start, so the stream must be seekable.
 */
using Fennetor.IO;

public static class PlistSignatureDetector
{
    private static byte[] XmlSignature = new byte[]
    {
        60,
        63,
        120,
        109,
        108
    };

    /// <summary>
    /// Its length, eight, sets how many header bytes IsPlistStream reads.
    /// </summary>
    private static readonly byte[] BinaryPlistSignature = new byte[]
    {
        98,
        112,
        108,
        105,
        115,
        116,
        48,
        48
    };

    private static readonly byte[] PlistSignature = new byte[]
    {
        112,
        108,
        105,
        115,
        116
    };

    /// <summary>
    /// Returns the shared array itself, so a caller that writes into it changes every later
    /// detection.
    /// </summary>
    public static byte[] GetBinaryPlistSignature()
    {
        return PlistSignatureDetector.BinaryPlistSignature;
    }

    public static byte[] GetPlistSignature()
    {
        return PlistSignatureDetector.PlistSignature;
    }

    public static bool IsPlistFile(string path)
    {
        // FileShare.ReadWrite lets the check run while other handles still read or write the file.
        using (FileStream filestream = FileStreamModel.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            return PlistSignatureDetector.IsPlistStream(filestream);
        }
    }

    public static bool IsPlistFile(FileInfo fileInfo)
    {
        using (FileStream filestream = fileInfo.OpenRead())
        {
            return PlistSignatureDetector.IsPlistStream(filestream);
        }
    }

    public static bool IsPlistStream(Stream stream)
    {
        if (stream == null)
        {
            return false;
        }
        // Rewinding makes the result independent of the caller's position. On a stream that cannot
        // seek, Seek throws NotSupportedException.
        stream.Seek(0L, System.IO.SeekOrigin.Begin);
        byte[] array = new byte[PlistSignatureDetector.GetBinaryPlistSignature().Length];
        // A stream shorter than eight bytes returns false here, even if its first five bytes would
        // match XmlSignature. A single Read that returns fewer bytes than asked also gives false.
        if (stream.Read(array, 0, PlistSignatureDetector.GetBinaryPlistSignature().Length) != PlistSignatureDetector.GetBinaryPlistSignature().Length)
        {
            return false;
        }
        if (ByteArrayHelper.MemCmp(PlistSignatureDetector.GetBinaryPlistSignature(), array, (long)PlistSignatureDetector.GetBinaryPlistSignature().Length) == 0)
        {
            return true;
        }
        // The stream is now just past byte 7, so the marker search continues from there.
        return PlistSignatureDetector.ContainsPlistMarker(stream, array);
    }

    private static bool ContainsPlistMarker(Stream stream, byte[] header)
    {
        // Only the first five of the eight header bytes take part; bytes 5 to 7 are ignored.
        if (ByteArrayHelper.MemCmp(PlistSignatureDetector.XmlSignature, header, (long)PlistSignatureDetector.XmlSignature.Length) != 0)
        {
            return false;
        }
        // This window covers stream bytes 8 to 263 at most. A marker inside the header, or one
        // that straddles byte 8, is not found.
        byte[] array = new byte[256];
        if (stream.Read(array, 0, 256) <= 0)
        {
            return false;
        }
        // A return of -1 from IndexOf means the marker is absent.
        return ByteArrayHelper.IndexOf(array, PlistSignatureDetector.GetPlistSignature(), 0, false) != -1;
    }
}
