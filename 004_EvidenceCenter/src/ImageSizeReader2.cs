/*
 * Reads the pixel width and height of a BMP, GIF, PNG or JPEG image from its header bytes without
 * decoding the picture. TryGetImageSize wraps the input in the toolkit's BinaryReader, copying it
 * into a toolkit MemoryStream first when needed. GetDimensions then reads leading bytes until one
 * entry of imgformats matches and hands the same reader, now just past the signature, to that
 * format's reader. Any exception during reading makes the attempt fail, and the caller's stream is
 * rewound to its start afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Fennetor.IO;
using BinaryReader = Fennetor.IO.BinaryReader;
using Stream = System.IO.Stream;

public static class ImageSizeReader2
{
    /// <summary>
    /// Signatures of supported image formats and the readers of their dimensions
    /// </summary>
    private static readonly Dictionary<byte[], Func<BinaryReader, Size>> imgformats =
        new Dictionary<byte[], Func<BinaryReader, Size>>
        {
            // bmp
            { new byte[] { 66, 77 }, bmp => GetBmpDimensions(bmp) },
            // gif
            { new byte[] { 71, 73, 70, 56, 55, 97 }, GetGifDimensions },
            { new byte[] { 71, 73, 70, 56, 57, 97 }, GetGifDimensions },
            // png
            { new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, GetPngDimensions },
            // jpeg
            { new byte[] { 255, 216 }, GetJpegDimensions },
        };

    /// <summary>
    /// Eight-byte sequence that GetPngDimensions compares with the bytes following the PNG
    /// signature.
    /// </summary>
    private static readonly byte[] pngdr = new byte[] { 0x00, 0x00, 0x00, 0x04, 0x43, 0x67, 0x42, 0x49 };

    public static bool TryGetImageSize(Stream stream, out Size demensions)
    {
        Fennetor.IO.BinaryReader reader = null;
        demensions = Size.Empty;

        if (stream != null)
        {
            // The toolkit's reader reads only the toolkit's streams; any other stream is read
            // through a copy.
            var toolkitStream = stream as Fennetor.IO.Stream;
            if (toolkitStream == null)
            {
                var copy = new Fennetor.IO.MemoryStream();
                // The copy consumes the caller's stream, and Position is reset so the reader
                // starts at the copy's first byte.
                stream.CopyTo(copy);
                copy.Position = 0;
                toolkitStream = copy;
            }
            reader = new Fennetor.IO.BinaryReader(toolkitStream);
        }
        else
        {
            return false;
        }

        try
        {
            // Input with no recognised signature yields Size.Empty and still returns true; only an
            // exception, such as running out of data, returns false.
            demensions = GetDimensions(reader);
            return true;
        }
        catch { return false; }
        finally
        {
            // Runs on success and on failure, so callers get their stream back at the start;
            // stream is non-null here because the null case already returned.
            stream.Seek(0, SeekOrigin.Begin);
        }
    }

    private static Size GetDimensions(BinaryReader binaryReader)
    {
        // Eight with the current signatures, capped by the data length so a shorter input is not
        // read past its end.
        var maxMagicBytesLength = Math.Min(imgformats.Keys.OrderByDescending(x => x.Length).First().Length, binaryReader.Length);
        var magicBytes = new byte[maxMagicBytesLength];

        for (var i = 0; i < maxMagicBytesLength; i++)
        {
            magicBytes[i] = ((System.IO.BinaryReader)binaryReader).ReadByte();
            foreach (var kvPair in imgformats)
            {
                // Unread positions of magicBytes stay zero, so a signature matches only once all
                // of its bytes have been read; a BMP matches on the second byte, 66 then 77.
                if (magicBytes.StartsWith(kvPair.Key))
                {
                    return kvPair.Value(binaryReader);
                }
            }
        }
        return Size.Empty;
    }


    /// <summary>
    /// Compare two byte dpata sequences
    /// </summary>
    /// <param name="bytes">array of bytes</param>
    /// <param name="prefix">prefix to compare to</param>
    /// <returns>true, if array starts with prefix</returns>
    private static bool StartsWith(this byte[] bytes, byte[] prefix)
    {
        for (var i = 0; i < prefix.Length; i++)
        {
            if (bytes[i] != prefix[i])
            {
                return false;
            }
        }
        return true;
    }

    // Big "endian"
    private static ushort ReadBigUshort(this BinaryReader binaryReader)
        => EndianBitConverter.ForBigEndian().ToUInt16(binaryReader.ReadBytes(sizeof(ushort)), 0);

    private static int ReadBigInt32(this BinaryReader binaryReader)
        => EndianBitConverter.ForBigEndian().ToInt32(binaryReader.ReadBytes(sizeof(int)), 0);

    // BMP
    private static Size GetBmpDimensions(BinaryReader binaryReader)
    {
        int width, height;

        // The signature already took two bytes; skipping 16 more puts the reader at offset 18,
        // where the BMP header stores width then height as little-endian 32-bit ints.
        binaryReader.ReadBytes(16);
        width = binaryReader.ReadInt32();
        height = binaryReader.ReadInt32();

        return new Size(width, height);
    }

    // GIF
    private static Size GetGifDimensions(BinaryReader binaryReader)
    {
        int width, height;

        // After the six signature bytes, the logical screen width and height follow as
        // little-endian 16-bit values.
        width = binaryReader.ReadInt16();
        height = binaryReader.ReadInt16();

        return new Size(width, height);
    }

    // PNG
    private static Size GetPngDimensions(BinaryReader binaryReader)
    {
        int width, height;

        // When these eight bytes equal pngdr, a further 16 bytes are skipped; otherwise the next
        // two big-endian ints are read directly as width and height.
        if (binaryReader.ReadBytes(8).StartsWith(pngdr))
        {
            binaryReader.ReadBytes(16);
        }
        width = binaryReader.ReadBigInt32();
        height = binaryReader.ReadBigInt32();

        return new Size(width, height);
    }

    // JPEG
    private static Size GetJpegDimensions(BinaryReader binaryReader)
    {
        ushort blockLength, height;

        while (true)
        {
            // Every segment must begin with 0xFF; anything else ends the search with Size.Empty
            // rather than an exception.
            if (binaryReader.ReadByte() != 0xFF)
            {
                return Size.Empty;
            }

            var marker = binaryReader.ReadByte();
            blockLength = binaryReader.ReadBigUshort(); // Read block length
            if (marker == 0xC0) // Start of Frame (baseline)
            {
                binaryReader.ReadByte(); // Sample precision
                height = binaryReader.ReadBigUshort();
                // The frame header stores height before width, so height is held while width is
                // read.
                return new Size(binaryReader.ReadBigUshort(), height);
            }

            // The segment length counts its own two bytes, already read, so a length of 16 leaves
            // 14 bytes to skip before the next marker.
            binaryReader.ReadBytes(blockLength - 2);
        }
    }
}
