/*
 * Converts between primitive values and byte arrays whose byte order may differ from the host's.
 * Each read copies the needed bytes out of the source into a fresh array, reverses that copy when
 * the two orders differ, and hands it to BitConverter, which then reads in host order. Each write
 * does the same on BitConverter.GetBytes output. The static overloads take both orders on every
 * call, while an instance fixes them at construction and forwards to the statics; the Advancing
 * variants also move a caller's cursor past the value just read.
 */
using System;
using System.Linq;

public class EndianBitConverter {
    /// <summary>
    /// Code only ever tests two of these values for equality, so the numbers 1 and 2 mean nothing
    /// beyond being distinct.
    /// </summary>
    public enum Endianness2 {
        Little = 1,
        Big = 2
    }

    public const int FlagOne = 1;
    public const int FlagTwo = 2;
    public const int FlagFour = 4;
    public const int FlagEight = 8;
    public const int FlagSixteen = 16;
    /// <summary>
    /// Byte order of the buffers being read or written; together with hostEndianness it is set only
    /// by the constructor, and the pair decides once for all instance calls whether bytes get
    /// reversed.
    /// </summary>
    private Endianness2 dataEndianness;
    private Endianness2 hostEndianness;
    [NonSerialized]
    internal string Label;

    public EndianBitConverter(Endianness2 dataOrder, Endianness2 hostOrder) {
        dataEndianness = dataOrder;
        hostEndianness = hostOrder;
    }

    /// <summary>
    /// Reports the running machine's order from BitConverter.IsLittleEndian, which is the order
    /// BitConverter itself reads and writes in.
    /// </summary>
    public static Endianness2 SystemEndianness() {
        if (BitConverter.IsLittleEndian)
            return Endianness2.Little;
        return Endianness2.Big;
    }

    /// <summary>
    /// The factories pair a fixed data order with the detected host order; on a little-endian
    /// machine ForBigEndian reverses every value, and ForSystemEndian never reverses because both
    /// orders are equal.
    /// </summary>
    public static EndianBitConverter ForBigEndian() => new EndianBitConverter(Endianness2.Big, EndianBitConverter.SystemEndianness());

    public static EndianBitConverter ForLittleEndian() => new EndianBitConverter(Endianness2.Little, EndianBitConverter.SystemEndianness());

    public static EndianBitConverter ForSystemEndian() => new EndianBitConverter(EndianBitConverter.SystemEndianness(), EndianBitConverter.SystemEndianness());

    /// <summary>
    /// Reads two bytes as a UTF-16 code unit; like every To method, it leaves the source array
    /// unmodified, because Reorder works on a copy.
    /// </summary>
    public static char ToChar(byte[] data, long offset, Endianness2 from, Endianness2 to) => BitConverter.ToChar(EndianBitConverter.Reorder(data, offset, 2L, from, to), 0);

    public static ushort ToUInt16(byte[] data, long offset, Endianness2 from, Endianness2 to) => BitConverter.ToUInt16(EndianBitConverter.Reorder(data, offset, 2L, from, to), 0);

    public static uint ToUInt32(byte[] data, long offset, Endianness2 from, Endianness2 to) => BitConverter.ToUInt32(EndianBitConverter.Reorder(data, offset, 4L, from, to), 0);

    public static ulong ToUInt64(byte[] data, long offset, Endianness2 from, Endianness2 to) => BitConverter.ToUInt64(EndianBitConverter.Reorder(data, offset, 8L, from, to), 0);

    public static short ToInt16(byte[] data, long offset, Endianness2 from, Endianness2 to) => BitConverter.ToInt16(EndianBitConverter.Reorder(data, offset, 2L, from, to), 0);

    public static int ToInt32(byte[] data, long offset, Endianness2 from, Endianness2 to) => BitConverter.ToInt32(EndianBitConverter.Reorder(data, offset, 4L, from, to), 0);

    public static long ToInt64(byte[] data, long offset, Endianness2 from, Endianness2 to) => BitConverter.ToInt64(EndianBitConverter.Reorder(data, offset, 8L, from, to), 0);

    public static float ToSingle(byte[] data, long offset, Endianness2 from, Endianness2 to) => BitConverter.ToSingle(EndianBitConverter.Reorder(data, offset, 4L, from, to), 0);

    public static double ToDouble(byte[] data, long offset, Endianness2 from, Endianness2 to) => BitConverter.ToDouble(EndianBitConverter.Reorder(data, offset, 8L, from, to), 0);

    /// <summary>
    /// BitConverter.GetBytes emits host order, and Reorder only checks whether the two orders
    /// differ, so data-then-host argument order still flips the bytes correctly. Example on a
    /// little-endian host: int 1 with Big and Little goes from 01 00 00 00 to 00 00 00 01.
    /// </summary>
    public static byte[] GetBytes(ushort value, Endianness2 from, Endianness2 to) => EndianBitConverter.Reorder(BitConverter.GetBytes(value), from, to);

    public static byte[] GetBytes(uint value, Endianness2 from, Endianness2 to) => EndianBitConverter.Reorder(BitConverter.GetBytes(value), from, to);

    public static byte[] GetBytes(ulong value, Endianness2 from, Endianness2 to) => EndianBitConverter.Reorder(BitConverter.GetBytes(value), from, to);

    public static byte[] GetBytes(short value, Endianness2 from, Endianness2 to) => EndianBitConverter.Reorder(BitConverter.GetBytes(value), from, to);

    public static byte[] GetBytes(int value, Endianness2 from, Endianness2 to) => EndianBitConverter.Reorder(BitConverter.GetBytes(value), from, to);

    public static byte[] GetBytes(long value, Endianness2 from, Endianness2 to) => EndianBitConverter.Reorder(BitConverter.GetBytes(value), from, to);

    public static byte[] GetBytes(float value, Endianness2 from, Endianness2 to) => EndianBitConverter.Reorder(BitConverter.GetBytes(value), from, to);

    public static byte[] GetBytes(double value, Endianness2 from, Endianness2 to) => EndianBitConverter.Reorder(BitConverter.GetBytes(value), from, to);

    public char ToChar(byte[] data, long offset) => EndianBitConverter.ToChar(data, offset, dataEndianness, hostEndianness);

    public ushort ToUInt16(byte[] data, long offset) => EndianBitConverter.ToUInt16(data, offset, dataEndianness, hostEndianness);

    public uint ToUInt32(byte[] data, long offset) => EndianBitConverter.ToUInt32(data, offset, dataEndianness, hostEndianness);

    /// <summary>
    /// Reads at the cursor and then moves it by the value's width, so successive calls walk through
    /// consecutive fields; if the read throws, the offset is left unchanged.
    /// </summary>
    public uint ToUInt32Advancing(byte[] data, ref int offset) {
        uint result = EndianBitConverter.ToUInt32(data, offset, dataEndianness, hostEndianness);
        offset += 4;
        return result;
    }

    public ulong ToUInt64(byte[] data, long offset) => EndianBitConverter.ToUInt64(data, offset, dataEndianness, hostEndianness);

    public short ToInt16(byte[] data, long offset) => EndianBitConverter.ToInt16(data, offset, dataEndianness, hostEndianness);

    public int ToInt32(byte[] data, long offset) => EndianBitConverter.ToInt32(data, offset, dataEndianness, hostEndianness);

    public int ToInt32Advancing(byte[] data, ref int offset) {
        int result = EndianBitConverter.ToInt32(data, offset, dataEndianness, hostEndianness);
        offset += 4;
        return result;
    }

    public long ToInt64(byte[] data, long offset) => EndianBitConverter.ToInt64(data, offset, dataEndianness, hostEndianness);

    public long ToInt64Advancing(byte[] data, ref int offset) {
        long result = EndianBitConverter.ToInt64(data, offset, dataEndianness, hostEndianness);
        offset += 8;
        return result;
    }

    public float ToSingle(byte[] data, long offset) => EndianBitConverter.ToSingle(data, offset, dataEndianness, hostEndianness);

    public double ToDouble(byte[] data, long offset) => EndianBitConverter.ToDouble(data, offset, dataEndianness, hostEndianness);

    public byte[] GetBytes(ushort value) => EndianBitConverter.GetBytes(value, dataEndianness, hostEndianness);

    public byte[] GetBytes(uint value) => EndianBitConverter.GetBytes(value, dataEndianness, hostEndianness);

    public byte[] GetBytes(ulong value) => EndianBitConverter.GetBytes(value, dataEndianness, hostEndianness);

    public byte[] GetBytes(short value) => EndianBitConverter.GetBytes(value, dataEndianness, hostEndianness);

    public byte[] GetBytes(int value) => EndianBitConverter.GetBytes(value, dataEndianness, hostEndianness);

    public byte[] GetBytes(long value) => EndianBitConverter.GetBytes(value, dataEndianness, hostEndianness);

    public byte[] GetBytes(float value) => EndianBitConverter.GetBytes(value, dataEndianness, hostEndianness);

    public byte[] GetBytes(double value) => EndianBitConverter.GetBytes(value, dataEndianness, hostEndianness);

    /// <summary>
    /// Copies length bytes starting at offset into a new array and reverses that array when from
    /// and to differ. Example: source bytes 12 34 read as Big on a Little host become 34 12, which
    /// BitConverter.ToUInt16 then reads as 0x1234. Array.Copy throws when offset is negative or
    /// offset plus length runs past the end of data, so out-of-range reads fail instead of
    /// returning partial values.
    /// </summary>
    private static byte[] Reorder(byte[] data, long offset, long length, Endianness2 from, Endianness2 to) {
        byte[] array = new byte[length];
        Array.Copy(data, offset, array, 0L, length);
        if (from != to)
            Array.Reverse(array);
        return array;
    }

    /// <summary>
    /// Whole-array form used by the GetBytes overloads; a null array throws at data.Length.
    /// </summary>
    private static byte[] Reorder(byte[] data, Endianness2 from, Endianness2 to) => EndianBitConverter.Reorder(data, 0L, data.Length, from, to);
}
