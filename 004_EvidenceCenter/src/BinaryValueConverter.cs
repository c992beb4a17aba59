using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvidenceCenter.Base.TypeConverting;

/// <summary>
/// Static class to convert binary sequences to other types.
/// </summary>
public static class BinaryValueConverter
{
    #region Binary Size Constants

    /// <summary>
    /// The size of the binary data of a <see cref="bool"/> instance.
    /// </summary>
    private const int BinarySizeOfBoolean = sizeof(bool);

    /// <summary>
    /// The size of the binary data of a <see cref="int"/> instance.
    /// </summary>
    private const int BinarySizeOfInt = sizeof(int);

    /// <summary>
    /// The size of the binary data of a <see cref="long"/> instance.
    /// </summary>
    private const int BinarySizeOfLong = sizeof(long);

    /// <summary>
    /// The size of the binary data of a <see cref="uint"/> instance.
    /// </summary>
    private const int BinarySizeOfUint = sizeof(uint);

    /// <summary>
    /// The size of the binary data of a <see cref="ulong"/> instance.
    /// </summary>
    private const int BinarySizeOfUlong = sizeof(ulong);

    /// <summary>
    /// The size of the binary data of a <see cref="double"/> instance.
    /// </summary>
    private const int BinarySizeOfDouble = sizeof(double);

    /// <summary>
    /// The size of the binary data of a <see cref="ushort"/> instance.
    /// </summary>
    private const int BinarySizeOfUShort = sizeof(ushort);

    /// <summary>
    /// The size of the binary data of a 32-bit Unix timestamp.
    /// </summary>
    private const int BinarySizeOfUnixTime = 4;

    /// <summary>
    /// The size of the binary data of a 48-bit Unix timestamp (48 bits = 6 bytes).
    /// </summary>
    private const int BinarySizeOfUnix48Time = 6;

    /// <summary>
    /// The size of the binary data of a Mac HFS+ timestamp.
    /// </summary>
    private const int BinarySizeOfMacHfsPlusTime = 4;

    /// <summary>
    /// The size of the binary data of a <see cref="float"/> instance.
    /// </summary>
    private const int BinarySizeOfFloat = sizeof(float);

    /// <summary>
    /// The size of the binary data of a <see cref="DateTime"/> instance.
    /// </summary>
    private const int BinarySizeOfClrDateTime = 8;

    /// <summary>
    /// The size of the binary data of IP v4.
    /// </summary>
    private const int BinarySizeOfIPv4 = sizeof(int);

    /// <summary>
    /// The size of the binary data of IP v6.
    /// </summary>
    private const int BinarySizeOfIPv6 = 16;

    #endregion

    #region Utility Methods

    /// <summary>
    /// Gets supported converter types.
    /// </summary>
    public static IEnumerable<SupportedConverterTypes> GetConverterTypes()
    {
        yield return SupportedConverterTypes.Default;
        yield return SupportedConverterTypes.UnicodeString;
        yield return SupportedConverterTypes.AsciiString;
        yield return SupportedConverterTypes.UnixTimeLocal;
        yield return SupportedConverterTypes.UnixTimeUtc;
        yield return SupportedConverterTypes.AppleCocoaTime;
        yield return SupportedConverterTypes.MacHfsPlusTime;
        yield return SupportedConverterTypes.PicturePreview;
    }

    /// <summary>
    /// The dictionary of the binary data size of data types that supports only in binary representation.
    /// </summary>
    public static readonly IReadOnlyDictionary<SupportedConverterTypes,int> ValueSizes = new Dictionary<SupportedConverterTypes, int>
    {
        {SupportedConverterTypes.Float, BinarySizeOfFloat},
        {SupportedConverterTypes.SignedByte, sizeof(sbyte)},
        {SupportedConverterTypes.UnsignedByte, sizeof(byte)},
        {SupportedConverterTypes.SignedShort, sizeof(short)},
        {SupportedConverterTypes.UnsignedShort, sizeof(ushort)},
        {SupportedConverterTypes.SignedInt, sizeof(int)},
        {SupportedConverterTypes.UnsignedInt, sizeof(uint)},
        {SupportedConverterTypes.SignedLong, sizeof(long)},
        {SupportedConverterTypes.UnsignedLong, sizeof(ulong)},
        {SupportedConverterTypes.Double, sizeof(double)},
        {SupportedConverterTypes.ClrDateTime, BinarySizeOfClrDateTime},
        {SupportedConverterTypes.UnixTimeLocal, sizeof(uint)},
        {SupportedConverterTypes.UnixTimeUtc, sizeof(uint)},
        {SupportedConverterTypes.Unix48TimeUtc, BinarySizeOfUnix48Time},
        {SupportedConverterTypes.Unix48TimeLocal, BinarySizeOfUnix48Time},
        {SupportedConverterTypes.DosTime, sizeof(uint)},
        {SupportedConverterTypes.FileTimeLocal, sizeof(long)},
        {SupportedConverterTypes.FileTimeUtc, sizeof(long)},
        {SupportedConverterTypes.OleTime, sizeof(uint)},
        {SupportedConverterTypes.MacHfsPlusTime, sizeof(uint)},
        {SupportedConverterTypes.AppleCocoaTime, sizeof(long)},
        {SupportedConverterTypes.WebKitChromeTime, sizeof(long)},
        {SupportedConverterTypes.IPv4, BinarySizeOfIPv4},
        {SupportedConverterTypes.IPv6, BinarySizeOfIPv6},
        {SupportedConverterTypes.PicturePreview, 0}
    };

    /// <summary>
    /// Gets the format used to display date and time values.
    /// </summary>
    private static string GetDefaultTimeFormat()
    {
        return AppServices.AnalysisSettings.DateFormat + "" + AppServices.AnalysisSettings.TimeFormat;
    }

    /// <summary>
    /// Converts binary data to <see cref="string"/> instance depending on specified supported converter type.
    /// </summary>
    /// <param name="binaryValue">The binary data to convert.</param>
    /// <param name="converter">The type of supported converter to convert binary data with.</param>
    /// <param name="endianness">The endianness of the binary data.</param>
    /// <returns>A <see cref="string"/> representation of the result of the binary data conversion or <see cref="T:string.Empty"/>.</returns>
    public static string ConvertToString(byte[] binaryValue, SupportedConverterTypes converter, Endianness endianness)
    {
        return ConvertToAppropriateValue(binaryValue, converter, endianness)?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// Determines whether the converter type decodes text or the default representation, which have no fixed binary size.
    /// </summary>
    /// <param name="converter">Type of converter for which to determine.</param>
    /// <returns>
    /// <see langword="true"/> if converter type is a text or the default converter; otherwise, <see langword="false"/>.
    /// </returns>
    public static bool IsTextOrDefault(SupportedConverterTypes converter)
    {
        switch (converter)
        {
            case SupportedConverterTypes.Default:
            case SupportedConverterTypes.AsciiString:
            case SupportedConverterTypes.UnicodeString:
            case SupportedConverterTypes.Base64:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Determines whether converter type is one of the Unix timestamp types.
    /// </summary>
    /// <param name="converter">Type of converter for which to determine.</param>
    /// <returns>
    /// <see langword="true"/> if converter type is a Unix timestamp type; otherwise, <see langword="false"/>.
    /// </returns>
    private static bool IsUnixTime(SupportedConverterTypes converter)
    {
        switch (converter)
        {
            case SupportedConverterTypes.UnixTimeLocal:
            case SupportedConverterTypes.UnixTimeUtc:
            case SupportedConverterTypes.Unix48TimeLocal:
            case SupportedConverterTypes.Unix48TimeUtc:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Converts binary data into object instance depending on specified supported converter type.
    /// </summary>
    /// <param name="binaryValue">The byte array to convert.</param>
    /// <param name="converter">The type of supported converter to convert binary data with.</param>
    /// <param name="endianness">The data endian-ness.</param>
    /// <returns>A new object that is the result of the binary data conversion.</returns>
    /// <exception cref="NotSupportedException">Conversion is not possible.</exception>
    private static object ConvertToAppropriateValue(byte[] binaryValue, SupportedConverterTypes converter, Endianness endianness)
    {
        if (IsUnixTime(converter))
            converter = GetTimeStampFormat(converter, binaryValue);
        if (!IsTextOrDefault(converter) && binaryValue.Length < ValueSizes[converter])
        {
            return null;
        }
        switch (converter)
        {
            case SupportedConverterTypes.Default:
            case SupportedConverterTypes.AsciiString:
                return Encoding.ASCII.GetString(endianness == Endianness.BigEndian ? binaryValue : Enumerable.Reverse(binaryValue).ToArray());
            case SupportedConverterTypes.UnicodeString:
                return Encoding.Unicode.GetString(endianness == Endianness.BigEndian ? binaryValue : Enumerable.Reverse(binaryValue).ToArray());
            case SupportedConverterTypes.SignedByte:
                return EndianConverter.ToSByte(binaryValue[0]);
            case SupportedConverterTypes.UnsignedByte:
                return binaryValue[0];
            case SupportedConverterTypes.SignedShort:
                return endianness == Endianness.BigEndian
                    ? EndianConverter.ReadInt16BigEndian(binaryValue, 0)
                    : EndianConverter.ReadInt16LittleEndian(binaryValue, 0);
            case SupportedConverterTypes.UnsignedShort:
                return endianness == Endianness.BigEndian
                    ? EndianConverter.ReadUInt16BigEndian(binaryValue, 0)
                    : EndianConverter.ReadUInt16LittleEndian(binaryValue, 0);
            case SupportedConverterTypes.SignedInt:
                return endianness == Endianness.BigEndian
                    ? EndianConverter.ReadInt32BigEndian(binaryValue, 0)
                    : EndianConverter.ReadInt32LittleEndian(binaryValue, 0);
            case SupportedConverterTypes.UnsignedInt:
                return endianness == Endianness.BigEndian
                    ? EndianConverter.ReadUInt32BigEndian(binaryValue, 0)
                    : EndianConverter.ReadUInt32LittleEndian(binaryValue, 0);
            case SupportedConverterTypes.SignedLong:
                return endianness == Endianness.BigEndian
                    ? EndianConverter.ReadInt64BigEndian(binaryValue, 0)
                    : EndianConverter.ReadInt64LittleEndian(binaryValue, 0);
            case SupportedConverterTypes.UnsignedLong:
                return endianness == Endianness.BigEndian
                    ? EndianConverter.ReadUInt64BigEndian(binaryValue, 0)
                    : EndianConverter.ReadUInt64LittleEndian(binaryValue, 0);
            case SupportedConverterTypes.Float:
                return endianness == Endianness.BigEndian
                    ? EndianConverter.ReadSingleBigEndian(binaryValue, 0)
                    : EndianConverter.ReadSingleLittleEndian(binaryValue, 0);
            case SupportedConverterTypes.Double:
                return endianness == Endianness.BigEndian
                    ? EndianConverter.ReadDoubleBigEndian(binaryValue, 0)
                    : EndianConverter.ReadDoubleLittleEndian(binaryValue, 0);
            case SupportedConverterTypes.UnixTimeLocal:
                {
                    if (DecodeUnixTime(binaryValue, endianness) is DateTime dateTime)
                        return TimeZoneConverter.ToSpecifiedZone(dateTime, null).ToString(GetDefaultTimeFormat());
                    return null;
                }
            case SupportedConverterTypes.UnixTimeUtc:
                {
                    if (DecodeUnixTime(binaryValue, endianness) is DateTime dateTime)
                        return dateTime.ToString(GetDefaultTimeFormat());
                    return null;
                }
            case SupportedConverterTypes.Unix48TimeLocal:
                {
                    if (DecodeUnix48Time(binaryValue, endianness) is DateTime dateTime)
                        return TimeZoneConverter.ToSpecifiedZone(dateTime, null).ToString(GetDefaultTimeFormat());
                    return null;
                }
            case SupportedConverterTypes.Unix48TimeUtc:
                {
                    if (DecodeUnix48Time(binaryValue, endianness) is DateTime dateTime)
                        return dateTime.ToString(GetDefaultTimeFormat());
                    return null;
                }
            case SupportedConverterTypes.ClrDateTime:
                return DecodeClrDateTime(binaryValue, endianness);
            case SupportedConverterTypes.DosTime:
                return null;
            case SupportedConverterTypes.FileTimeLocal:
                {
                    if (DecodeFileTime(binaryValue, endianness) is DateTime dateTime)
                        return TimeZoneConverter.ToSpecifiedZone(dateTime, null).ToString(GetDefaultTimeFormat());
                    return null;
                }
            case SupportedConverterTypes.FileTimeUtc:
                {
                    if (DecodeFileTime(binaryValue, endianness) is DateTime dateTime)
                        return dateTime.ToString(GetDefaultTimeFormat());
                    return null;
                }
            case SupportedConverterTypes.OleTime:
                return null;
            case SupportedConverterTypes.MacHfsPlusTime:
                return DecodeMacHfsPlusTime(binaryValue, endianness);
            case SupportedConverterTypes.AppleCocoaTime:
                return DecodeAppleCocoaTime(binaryValue, endianness);
            case SupportedConverterTypes.WebKitChromeTime:
                return DecodeWebkitChromeTime(binaryValue, endianness);
            case SupportedConverterTypes.IPv4:
                return DecodeIPv4(endianness == Endianness.BigEndian ? binaryValue : Enumerable.Reverse(binaryValue).ToArray());
            case SupportedConverterTypes.IPv6:
                return DecodeIPv6(endianness == Endianness.BigEndian ? binaryValue : Enumerable.Reverse(binaryValue).ToArray());
            case SupportedConverterTypes.Base64:
                {
                    var base64Text = Encoding.ASCII.GetString(endianness == Endianness.BigEndian ? binaryValue : Enumerable.Reverse(binaryValue).ToArray());
                    if (!IsBase64String(base64Text))
                        return null;
                    try
                    {
                        return Encoding.UTF8.GetString(Convert.FromBase64String(base64Text));
                    }
                    catch (FormatException)
                    {
                        return null;
                    }
                }
            case SupportedConverterTypes.PicturePreview:
                if (endianness == Endianness.BigEndian)
                    return binaryValue;
                return Enumerable.Reverse(binaryValue).ToArray();
            default:
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Chooses the Unix timestamp converter type that matches the binary data length.
    /// </summary>
    /// <param name="typeConverter">The type of supported converter to convert binary data with.</param>
    /// <param name="binaryValue">The byte array to convert.</param>
    /// <returns>The 48-bit variant for 6-byte data, otherwise the 32-bit variant, keeping local or UTC.</returns>
    private static SupportedConverterTypes GetTimeStampFormat(SupportedConverterTypes typeConverter, byte[] binaryValue)
    {
        switch (typeConverter)
        {
            case SupportedConverterTypes.UnixTimeUtc:
            case SupportedConverterTypes.Unix48TimeUtc:
                if (binaryValue.Length == 6)
                    return SupportedConverterTypes.Unix48TimeUtc;
                return SupportedConverterTypes.UnixTimeUtc;
            case SupportedConverterTypes.UnixTimeLocal:
            case SupportedConverterTypes.Unix48TimeLocal:
                if (binaryValue.Length == 6)
                    return SupportedConverterTypes.Unix48TimeLocal;
                return SupportedConverterTypes.UnixTimeLocal;
            default:
                return SupportedConverterTypes.UnixTimeUtc;
        }
    }

    /// <summary>
    /// Converts 32-bit Unix timestamp binary data to <see cref="DateTime?"/>.
    /// </summary>
    /// <param name="binaryValue">The byte array to convert.</param>
    /// <param name="endianness">The endianness of the binary data.</param>
    /// <returns>
    /// The nullable datetime representation of the result of the binary data conversion or <see langword="null"/>.
    /// </returns>
    private static DateTime? DecodeUnixTime(byte[] binaryValue, Endianness endianness)
    {
        var timestamp = endianness == Endianness.BigEndian
            ? EndianConverter.ReadInt32BigEndian(binaryValue, 0)
            : EndianConverter.ReadInt32LittleEndian(binaryValue, 0);
        var unixTime = DateParser.FromInt32Utc(timestamp);
        if (unixTime == DateParser.DefaultValue())
            return null;
        return unixTime;
    }

    /// <summary>
    /// Converts 48-bit Unix timestamp binary data in milliseconds to <see cref="DateTime?"/>.
    /// </summary>
    /// <param name="binaryValue">The byte array to convert.</param>
    /// <param name="endianness">The endianness of the binary data.</param>
    /// <returns>
    /// The nullable datetime representation of the result of the binary data conversion or <see langword="null"/>.
    /// </returns>
    private static DateTime? DecodeUnix48Time(byte[] binaryValue, Endianness endianness)
    {
        var milliseconds = endianness == Endianness.BigEndian
            ? EndianConverter.ReadBigEndianBytes(binaryValue, 0L, BinarySizeOfUnix48Time)
            : EndianConverter.ReadLittleEndianBytes(binaryValue, 0L, BinarySizeOfUnix48Time);
        var unixTime = DateParser.FromInt32Local(NumericHelpers.RoundToInt(milliseconds / 1000d));
        if (unixTime == DateParser.DefaultValue())
            return null;
        return unixTime;
    }

    /// <summary>
    /// Converts file time binary data to <see cref="DateTime?"/>.
    /// </summary>
    /// <param name="binaryValue">The byte array to convert.</param>
    /// <param name="endianness">The endianness of the binary data.</param>
    /// <returns>
    /// The nullable datetime representation of the result of the binary data conversion or <see langword="null"/>.
    /// </returns>
    private static DateTime? DecodeFileTime(byte[] binaryValue, Endianness endianness)
    {
        var fileTime = endianness == Endianness.BigEndian
            ? EndianConverter.ReadInt64BigEndian(binaryValue, 0)
            : EndianConverter.ReadInt64LittleEndian(binaryValue, 0);
        if (DateParser.TryParseLongHalves(fileTime, out var dateTime))
            return dateTime;
        return null;
    }

    /// <summary>
    /// Converts binary data of a serialized <see cref="DateTime"/> to its text.
    /// </summary>
    /// <param name="binaryValue">The byte array to convert.</param>
    /// <param name="endianness">The endianness of the binary data.</param>
    /// <returns>
    ///     The formatted <see cref="DateTime"/> value or <see cref="string.Empty"/> if the value is out of range.
    /// </returns>
    private static string DecodeClrDateTime(byte[] binaryValue, Endianness endianness)
    {
        var binary = endianness == Endianness.BigEndian
            ? EndianConverter.ReadInt64BigEndian(binaryValue, 0)
            : EndianConverter.ReadInt64LittleEndian(binaryValue, 0);
        if (binary < DateTime.MinValue.Ticks || binary > DateTime.MaxValue.Ticks)
            return string.Empty;
        var dateTime = DateTime.FromBinary(binary);
        return dateTime.ToString(GetDefaultTimeFormat() + "");
    }

    /// <summary>
    /// Converts Mac HFS+ timestamp binary data to its text.
    /// </summary>
    /// <param name="binaryValue">The byte array to convert.</param>
    /// <param name="endianness">The endianness of the binary data.</param>
    /// <returns>
    ///     The formatted <see cref="DateTime"/> value or <see langword="null"/>.
    /// </returns>
    private static string DecodeMacHfsPlusTime(byte[] binaryValue, Endianness endianness)
    {
        long seconds = endianness == Endianness.BigEndian
            ? EndianConverter.ReadInt32BigEndian(binaryValue, 0)
            : EndianConverter.ReadInt32LittleEndian(binaryValue, 0);
        var hfsDate = DateParser.FromMacHfsPlusSeconds(seconds);
        if (hfsDate == DateParser.DefaultValue())
            return null;
        return hfsDate.ToString(GetDefaultTimeFormat());
    }

    private static string DecodeWebkitChromeTime(byte[] binaryValue, Endianness endianness)
    {
        var microseconds = endianness == Endianness.BigEndian
            ? EndianConverter.ReadInt64BigEndian(binaryValue, 0)
            : EndianConverter.ReadInt64LittleEndian(binaryValue, 0);
        var webkitDate = DateParser.FromWindowsFileTimeMicros(microseconds);
        if (webkitDate == DateParser.DefaultValue())
            return null;
        return webkitDate.ToString(GetDefaultTimeFormat());
    }

    private static string DecodeAppleCocoaTime(byte[] binaryValue, Endianness endianness)
    {
        var timestamp = endianness == Endianness.BigEndian
            ? EndianConverter.ReadDoubleBigEndian(binaryValue, 0)
            : EndianConverter.ReadDoubleLittleEndian(binaryValue, 0);
        return DateParser.FormatDate(DateParser.FromNanosecondsUtc(timestamp, false), GetDefaultTimeFormat(), "", false);
    }

    /// <summary>
    /// Formats binary data as hexadecimal text.
    /// </summary>
    /// <param name="binaryValue">The byte array to format.</param>
    /// <returns>The formatted text or <see cref="string.Empty"/>.</returns>
    public static string FormatColonHex(byte[] binaryValue)
    {
        return EvidenceCenter.Base.HexStringExtensions.ToHexString(binaryValue, "", true) ?? string.Empty;
    }

    private static string DecodeIPv4(byte[] binaryValue)
    {
        var bytes = new StringBuilder();
        for (var i = 0; i < 3; i++)
        {
            bytes.Append(binaryValue[i]);
            bytes.Append('.');
        }
        bytes.Append(binaryValue[3]);
        return bytes.ToString();
    }

    private static string DecodeIPv6(byte[] binaryValue)
    {
        const char colon = ':';
        var hasZeroBytes = false;
        var hasZero = false;

        var sb = new StringBuilder();
        for (var i = 0; i < 16; i += 2)
        {
            if (binaryValue[i] == 0 && binaryValue[i + 1] == 0 && !hasZero)
            {
                if (!hasZeroBytes)
                {
                    hasZeroBytes = true;
                    sb.Append(i == 0 ? "::" : ":");
                }
                continue;
            }
            if (hasZeroBytes)
            {
                hasZeroBytes = false;
                hasZero = true;
            }

            sb.Append(binaryValue[i].ToString("X2")).Append(binaryValue[i + 1].ToString("X2"));
            sb.Append(colon);
        }

        if (!hasZeroBytes)
            sb.Remove(sb.Length - 1, 1);

        return sb.ToString();
    }

    /// <summary>
    /// Checks whether the given text is in Base64 format.
    /// </summary>
    /// <param name="stringValue">Value to check</param>
    /// <returns>True if the text has a Base64 length and contains only Base64 characters followed by padding</returns>
    private static bool IsBase64String(string stringValue)
    {
        if (stringValue.Length * 6 % 8 != 0)
            return false;

        var charIndex = 0;
        var isFilling = false;
        while (charIndex < stringValue.Length)
        {
            if (!isFilling && IsBase64Character(stringValue[charIndex]))
            {
                charIndex++;
                continue;
            }

            isFilling = true;
            var fillingChar = stringValue[charIndex];
            if (!fillingChar.Equals('='))
                return false;

            charIndex++;
        }
        return true;
    }

    /// <summary>
    /// Provide check of char
    /// </summary>
    /// <param name="value">Value to check</param>
    /// <returns>True if char checked as base64 format</returns>
    private static bool IsBase64Character(char value)
    {
        return char.IsLetterOrDigit(value) || (value.Equals('+')) || (value.Equals('/'));
    }

    #endregion
}
