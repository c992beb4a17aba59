/*
 * Reads and writes fixed-width integers and floating-point numbers in byte arrays in big- or
 * little-endian order, and compares whole byte arrays or ranges of them. Each fixed-width reader
 * checks for a null array, a negative start and too few remaining bytes, then builds the value
 * from shifted bytes joined with OR. No state is shared, so calls can come in any order. The
 * variable-width readers and chunk splitters do no argument checks of their own, and the two
 * validity helpers hand their arguments to ByteArrayHelper.
 */
using System;
using Fennetor.IO;

public static class EndianConverter
{
    public static sbyte ToSByte(byte value)
    {
        return (sbyte)value;
    }

    public static long ReadInt64BigEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        // A start at or past the end makes the difference zero or negative, so this one check
        // covers both a short tail and an out-of-range start.
        if (value.Length - startIndex < 8)
        {
            throw new ArgumentException();
        }

        // The first term is a byte with no cast, but OR with the long terms widens it. The most
        // significant byte comes first: 01 02 03 04 05 06 07 08 gives 0x0102030405060708.
        return value[startIndex + 7]
               | ((long)value[startIndex + 6] << 8)
               | ((long)value[startIndex + 5] << 16)
               | ((long)value[startIndex + 4] << 24)
               | ((long)value[startIndex + 3] << 32)
               | ((long)value[startIndex + 2] << 40)
               | ((long)value[startIndex + 1] << 48)
               | ((long)value[startIndex + 0] << 56);
    }

    public static long ReadInt48BigEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 6)
        {
            throw new ArgumentException();
        }

        // The six bytes fill bits 0 to 47. Shifting left 16 and then arithmetic-shifting right 16
        // copies bit 47 into the upper bits. For example, FF FF FF FF FF FE becomes 0xFFFFFFFFFFFE
        // and then -2.
        return ((value[startIndex + 5]
                 | ((long)value[startIndex + 4] << 8)
                 | ((long)value[startIndex + 3] << 16)
                 | ((long)value[startIndex + 2] << 24)
                 | ((long)value[startIndex + 1] << 32)
                 | ((long)value[startIndex + 0] << 40)) << 16) >> 16;
    }

    public static ulong ReadUInt64BigEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 8)
        {
            throw new ArgumentException();
        }

        return value[startIndex + 7]
               | ((ulong)value[startIndex + 6] << 8)
               | ((ulong)value[startIndex + 5] << 16)
               | ((ulong)value[startIndex + 4] << 24)
               | ((ulong)value[startIndex + 3] << 32)
               | ((ulong)value[startIndex + 2] << 40)
               | ((ulong)value[startIndex + 1] << 48)
               | ((ulong)value[startIndex + 0] << 56);
    }

    public static int ReadInt32BigEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 4)
        {
            throw new ArgumentException();
        }

        // Each byte is promoted to int, so a top byte of 0x80 or more shifted by 24 sets the sign
        // bit directly. For example, 80 00 00 00 gives int.MinValue with no extra sign extension.
        return value[startIndex + 3]
               | (value[startIndex + 2] << 8)
               | (value[startIndex + 1] << 16)
               | (value[startIndex + 0] << 24);
    }

    public static uint ReadUInt32BigEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 4)
        {
            throw new ArgumentException();
        }

        // The uint casts keep every term unsigned. Without them, byte shifted by 24 is an int, and
        // mixing int with uint widens the expression to long.
        return value[startIndex + 3]
               | ((uint)value[startIndex + 2] << 8)
               | ((uint)value[startIndex + 1] << 16)
               | ((uint)value[startIndex + 0] << 24);
    }

    public static int ReadInt24BigEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 3)
        {
            throw new ArgumentException();
        }

        // The 24-bit value is sign-extended the same way as the 48-bit reader, by shifting left 8
        // and then arithmetic-shifting right 8. FF FF FE gives -2, and 7F FF FF gives 8388607.
        return ((value[startIndex + 2]
                 | (value[startIndex + 1] << 8)
                 | (value[startIndex + 0] << 16)) << 8) >> 8;
    }

    public static short ReadInt16BigEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 2)
        {
            throw new ArgumentException();
        }

        // The int result is truncated to 16 bits, so FF FE becomes 0xFFFE and then -2.
        return (short)(value[startIndex + 1]
                       | (value[startIndex + 0] << 8));
    }

    public static ushort ReadUInt16BigEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 2)
        {
            throw new ArgumentException();
        }

        return (ushort)(value[startIndex + 1]
                        | (value[startIndex + 0] << 8));
    }

    public static long ReadInt64LittleEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 8)
        {
            throw new ArgumentException();
        }

        // Byte order is the mirror image of ReadInt64BigEndian: the byte at startIndex is least
        // significant.
        return (long)value[startIndex]
               | ((long)value[startIndex + 1] << 8)
               | ((long)value[startIndex + 2] << 16)
               | ((long)value[startIndex + 3] << 24)
               | ((long)value[startIndex + 4] << 32)
               | ((long)value[startIndex + 5] << 40)
               | ((long)value[startIndex + 6] << 48)
               | ((long)value[startIndex + 7] << 56);
    }

    public static ulong ReadUInt64LittleEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 8)
        {
            throw new ArgumentException();
        }

        return value[startIndex]
               | ((ulong)value[startIndex + 1] << 8)
               | ((ulong)value[startIndex + 2] << 16)
               | ((ulong)value[startIndex + 3] << 24)
               | ((ulong)value[startIndex + 4] << 32)
               | ((ulong)value[startIndex + 5] << 40)
               | ((ulong)value[startIndex + 6] << 48)
               | ((ulong)value[startIndex + 7] << 56);
    }

    public static int ReadInt32LittleEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 4)
        {
            throw new ArgumentException();
        }

        return value[startIndex]
               | (value[startIndex + 1] << 8)
               | (value[startIndex + 2] << 16)
               | (value[startIndex + 3] << 24);
    }

    public static uint ReadUInt32LittleEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 4)
        {
            throw new ArgumentException();
        }

        return value[startIndex]
               | ((uint)value[startIndex + 1] << 8)
               | ((uint)value[startIndex + 2] << 16)
               | ((uint)value[startIndex + 3] << 24);
    }

    public static short ReadInt16LittleEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 2)
        {
            throw new ArgumentException();
        }

        return (short)(value[startIndex + 0]
                       | (value[startIndex + 1] << 8));
    }

    public static ushort ReadUInt16LittleEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 2)
        {
            throw new ArgumentException();
        }

        return (ushort)(value[startIndex + 0]
                        | (value[startIndex + 1] << 8));
    }

    public static float ReadSingleLittleEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 4)
        {
            throw new ArgumentException();
        }

        // BitConverter reads the bytes in the host's own order, so this matches little-endian
        // input when the host is little-endian.
        return BitConverter.ToSingle(value, startIndex);
    }

    public static float ReadSingleBigEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 4)
        {
            throw new ArgumentException();
        }

        // The four bytes are copied out before being reversed, so the caller's array is left
        // unchanged.
        var tmpBytes = new byte[4];
        Buffer.BlockCopy(value, startIndex, tmpBytes, 0, 4);
        Array.Reverse(tmpBytes, 0, tmpBytes.Length);

        return BitConverter.ToSingle(tmpBytes, 0);
    }

    public static double ReadDoubleLittleEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 8)
        {
            throw new ArgumentException();
        }

        return BitConverter.ToDouble(value, startIndex);
    }

    public static double ReadDoubleBigEndian(byte[] value, int startIndex)
    {
        if (value == null)
        {
            throw new ArgumentNullException();
        }

        if (startIndex < 0)
        {
            throw new ArgumentException();
        }

        if (value.Length - startIndex < 8)
        {
            throw new ArgumentException();
        }

        // Same copy-and-reverse as ReadSingleBigEndian, but over eight bytes for a double.
        var tmpBytes = new byte[8];
        Buffer.BlockCopy(value, startIndex, tmpBytes, 0, 8);
        Array.Reverse(tmpBytes, 0, tmpBytes.Length);

        return BitConverter.ToDouble(tmpBytes, 0);
    }

    public static long ReadBigEndianBytes(byte[] bytes, long startIndex, byte bytesCount)
    {
        long result = 0;

        // The loop stops at whichever is smaller: bytesCount or the bytes left after startIndex.
        // The shift still uses bytesCount, so bytes that are read keep their high positions. With
        // bytesCount 3 and only AB CD left, the result is 0xABCD00.
        for (var i = 0; i < Math.Min(bytesCount, bytes.Length - (int)startIndex); ++i)
        {
            // The bytes land on separate bit ranges, so adding them gives the same result as OR.
            result += (long)bytes[startIndex + i] << ((bytesCount - 1 - i) * 8);
        }

        return result;
    }

    /// <summary>
    /// Each word packs four bytes little-endian into an int. A top byte of 0x80 or more makes that
    /// word negative.
    /// </summary>
    public static int[] SplitInt32Words(byte[] bytes)
    {
        return SplitIntoChunks(bytes, 4);
    }

    public static int[] SplitInt16Words(byte[] bytes)
    {
        return SplitIntoChunks(bytes, 2);
    }

    public static int[] SplitIntoChunks(byte[] bytes, int parrameterValue)
    {
        // Ceiling division gives one entry per started chunk, so a short final chunk still gets a
        // slot. A chunk size of zero throws DivideByZeroException here.
        var iArr = new int[(bytes.Length + parrameterValue - 1) / parrameterValue];

        for (var i = 0; i < iArr.Length; ++i)
        {
            iArr[i] = 0;
            var startPos = i * parrameterValue;

            // The second condition stops at the array end. For example, bytes 01 02 03 04 05 with
            // size 4 give 0x04030201 and 0x05.
            for (var j = 0; j < parrameterValue && startPos + j < bytes.Length; ++j)
            {
                iArr[i] += bytes[startPos + j] << (j * 8);
            }
        }

        return iArr;
    }

    public static bool IsHighBitSet(byte value)
    {
        // A byte shifted right 7 can only be 0 or 1, so this is true exactly for values 128 to
        // 255.
        return (value >> 7) == 1;
    }

    public static long ReadLittleEndianBytes(byte[] bytes, long startIndex, byte bytesCount)
    {
        long result = 0;

        // Unlike ReadBigEndianBytes, nothing limits the loop to the array's length. A range past
        // the end throws IndexOutOfRangeException partway through.
        for (var byteIndex = 0; byteIndex < bytesCount; ++byteIndex)
        {
            result += (long)bytes[startIndex + byteIndex] << (byteIndex * 8);
        }

        return result;
    }

    public static long[] ReadLongArray(byte[] bytes, long startIndex, byte bytesCount, long count)
    {
        var result = new long[count];

        for (var valIndex = 0; valIndex < count; ++valIndex)
        {
            // Values are read back to back at a fixed width. For example, startIndex 10,
            // bytesCount 2 and count 3 read offsets 10, 12 and 14.
            result[valIndex] = ReadLittleEndianBytes(bytes, startIndex + (bytesCount * valIndex), bytesCount);
        }

        return result;
    }

    public static bool ArraysEqual(byte[] aBytes, byte[] bBytes)
    {
        // Two null arrays count as equal, while a null and a non-null array do not.
        if (aBytes == null)
        {
            return bBytes == null;
        }

        if (bBytes == null)
        {
            return false;
        }

        if (aBytes.Length != bBytes.Length)
        {
            return false;
        }

        for (var i = 0; i < aBytes.Length; ++i)
        {
            if (aBytes[i] != bBytes[i])
            {
                return false;
            }
        }

        return true;
    }

    public static bool RangesEqual(byte[] aBytes, long aOffset, byte[] bBytes, long bOffset, long count)
    {
        // When aBytes is null, the offsets and count are ignored and only the other array's
        // nullness decides the result.
        if (aBytes == null)
        {
            return bBytes == null;
        }

        if (bBytes == null)
        {
            return false;
        }

        if (aOffset < 0)
        {
            return false;
        }

        // Out-of-range offsets return false rather than throwing. A count of zero with in-range
        // offsets returns true.
        if (aOffset + count > aBytes.Length)
        {
            return false;
        }

        if (bOffset < 0)
        {
            return false;
        }

        if (bOffset + count > bBytes.Length)
        {
            return false;
        }

        for (long i = 0; i < count; ++i)
        {
            if (aBytes[aOffset + i] != bBytes[bOffset + i])
            {
                return false;
            }
        }

        return true;
    }

    public static byte[] GetInt32BytesBigEndian(int value)
    {
        // BitConverter gives the host's byte order, and the reversal flips it. On a little-endian
        // host, 0x01020304 comes out as 01 02 03 04.
        var bytes = BitConverter.GetBytes(value);
        Array.Reverse(bytes, 0, bytes.Length);

        return bytes;
    }

    public static byte[] GetInt64BytesBigEndian(long value)
    {
        // Same reversal as GetInt32BytesBigEndian, but over the eight bytes of a long.
        var bytes = BitConverter.GetBytes(value);
        Array.Reverse(bytes, 0, bytes.Length);

        return bytes;
    }

    public static bool HasValidOffset(byte[] value, int startIndex)
    {
        // This adds no null or range check of its own; the answer comes entirely from
        // ByteArrayHelper.IsValidOffset.
        return ByteArrayHelper.IsValidOffset(value, startIndex);
    }

    public static bool HasValidRange(byte[] value, int startIndex, int length)
    {
        // As with HasValidOffset, the result is whatever ByteArrayHelper.IsValidConversionRange
        // returns for the same three arguments.
        return ByteArrayHelper.IsValidConversionRange(value, startIndex, length);
    }
}
