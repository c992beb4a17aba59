/*
 * Parses and formats numbers in the invariant culture. The decimal parsers accept any NumberStyles
 * form, and the 64-bit hex parsers first pass text through TextUtil.RemovePrefix with "0x". Octal
 * parsing goes through Convert, and the formatting extensions emit "0x"-prefixed, zero-padded
 * uppercase hex.
 */
using System;
using System.Globalization;
using System.Linq;


public static class NumericHelpers
{
	private const string HexPrefix = "0x";

	public static bool TryParseDouble(string text, out double result)
	{
		// NumberStyles.Any allows signs, group separators, exponents and parentheses, so "1,234.5"
		// yields 1234.5.
		return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
	}

		public static bool TryParseInt(string text, out int result)
	{
		return int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
	}

		public static bool TryParseLong(string text, out long result)
	{
		return long.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
	}

		public static bool TryParseHexUInt64(string value, out ulong result)
	{
		string text;
		if (value != null)
		{
			text = TextUtil.RemovePrefix(value, HexPrefix, StringComparison.InvariantCulture);
		}
		else
		{
			text = null;
		}
		// HexNumber accepts no "0x" marker, so a prefixed string parses only after RemovePrefix. A
		// null text makes TryParse return false.
		return ulong.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result);
	}

		public static bool TryParseHexInt64(string value, out long result)
	{
		string text;
		if (value != null)
		{
			text = TextUtil.RemovePrefix(value, HexPrefix, StringComparison.InvariantCulture);
		}
		else
		{
			text = null;
		}
		return long.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result);
	}

		public static bool TryParseHexInt32(string text, out int result)
	{
		// Unlike the 64-bit hex parsers, this one parses the text as given, with no prefix
		// removed.
		return int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result);
	}

		public static string FormatSigned(this long value, bool asHex = true)
	{
		if (asHex)
		{
			// X11 pads to at least eleven digits: 255 gives "0x000000000FF", while -1 prints as
			// its two's complement "0xFFFFFFFFFFFFFFFF".
			return string.Format("0x{0:X11}", value);
		}
		return value.ToString("0x");
	}

		public static string FormatUnsigned(this ulong value)
	{
		return string.Format("0x{0:X2}", value);
	}

		public static string FormatInt64(this long value)
	{
		return string.Format("0x{0:X11}", value);
	}

		public static string FormatUInt64(this ulong value)
	{
		return string.Format("0x{0:X3}", value);
	}

		public static bool TryParseOctal(string text, out long result)
	{
		bool success;
		try
		{
			// Any parse failure becomes false with result 0: "17" gives 15, but "8" fails.
			result = Convert.ToInt64(text, 8);
			success = true;
		}
		catch
		{
			result = 0L;
			success = false;
		}
		return success;
	}

		public static int RoundToInt(double value)
	{
		// Math.Round uses banker's rounding by default, so 2.5 gives 2 and 3.5 gives 4.
		return (int)Math.Round(value);
	}

		public static int TruncateToInt(double value)
	{
		return (int)Math.Truncate(value);
	}

		public static int FloorToInt(double value)
	{
		return (int)Math.Floor(value);
	}

		public static int CeilingToInt(double value)
	{
		return (int)Math.Ceiling(value);
	}

		public static bool IsAllDigits(string text)
	{
		// Empty text returns true, because All holds vacuously over no characters.
		return text.All(new Func<char, bool>(char.IsDigit));
	}
}
