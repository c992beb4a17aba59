using System;

namespace Fennetor.IO
{
    /// <summary>
    /// Byte-order swaps for the integer reads and writes, and hex text to bytes.
    /// </summary>
    public static class BinaryHelper
    {
        public static short InvertEndian(short value, bool invert)
        {
            return invert ? (short)InvertEndian((ushort)value, true) : value;
        }

        public static ushort InvertEndian(ushort value, bool invert)
        {
            return invert ? (ushort)((value >> 8) | (value << 8)) : value;
        }

        public static int InvertEndian(int value, bool invert)
        {
            return invert ? (int)InvertEndian((uint)value, true) : value;
        }

        public static uint InvertEndian(uint value, bool invert)
        {
            if (!invert)
                return value;
            return (value >> 24) | ((value >> 8) & 0x0000FF00u) | ((value << 8) & 0x00FF0000u) | (value << 24);
        }

        public static long InvertEndian(long value, bool invert)
        {
            return invert ? (long)InvertEndian((ulong)value, true) : value;
        }

        public static ulong InvertEndian(ulong value, bool invert)
        {
            if (!invert)
                return value;
            return ((ulong)InvertEndian((uint)value, true) << 32) | InvertEndian((uint)(value >> 32), true);
        }

        /// <summary>
        /// Null for null or empty text, so callers can fall back to another source.
        /// </summary>
        public static byte[] HexToByteArray(string hex)
        {
            if (string.IsNullOrEmpty(hex))
                return null;
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }
    }
}
