/*
 * Turns one column's raw bytes into typed values for a reader-style API. Initialize stores a
 * ColumnValue and an Encoding. Each typed getter calls GetRawValue, which decodes the bytes into a
 * boxed value whose CLR type depends on the column's ExtendedValueKind. The getter then passes
 * that box and the kind to a static Convert method that unboxes and converts it. Numbers outside
 * the target range and text that fails to parse give zero, false or default instead of an
 * exception. Initialize must run before any getter, because every getter reads both stored fields.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

internal sealed class ConfigValueReader
{
	/// <summary>
	/// Only stores the two references and does no decoding. Each getter decodes the bytes again
	/// from the stored ColumnValue, so calling Initialize again switches the reader to another
	/// column.
	/// </summary>
	public void Initialize(ColumnValue columnValue, Encoding encoding)
	{
		this.columnValue = columnValue;
		this.encoding = encoding;
	}

	public bool GetBoolean()
	{
		return ConfigValueReader.ConvertBoolean(this.GetRawValue(), this.columnValue.Type);
	}

	/// <summary>
	/// The value must be the box ReadRawValue gives for the same kind, because each case unboxes to
	/// one exact type. A Pointer kind holding anything but a boxed short throws
	/// InvalidCastException.
	/// </summary>
	public static bool ConvertBoolean(object value, ExtendedValueKind kind)
	{
		bool result;
		switch (kind)
		{
		case ExtendedValueKind.Guid:
			// True if any byte is non-zero, so an empty or all-zero array gives false.
			result = ((byte[])value).Any(b => b > 0);
			break;
		case ExtendedValueKind.Integer:
		case ExtendedValueKind.Int64:
			result = ((long)value != 0L);
			break;
		case ExtendedValueKind.Date:
			result = true;
			break;
		case ExtendedValueKind.Unknown:
		case ExtendedValueKind.Boolean:
			result = false;
			break;
		case ExtendedValueKind.Float:
			result = (Math.Abs((double)value) > 0.0);
			break;
		case ExtendedValueKind.Pointer:
			result = ((short)value != 0);
			break;
		case ExtendedValueKind.Nested:
		{
			bool parsed;
			// The text must parse as "True" or "False" (any case) and be true; "1" or "yes" gives
			// false.
			result = (bool.TryParse((string)value, out parsed) && parsed);
			break;
		}
		case ExtendedValueKind.Array:
		case ExtendedValueKind.Blob:
			result = ((int)value != 0);
			break;
		case ExtendedValueKind.Text:
			// Text values arrive boxed as sbyte, not as a string.
			result = ((sbyte)value != 0);
			break;
		default:
			result = false;
			break;
		}
		return result;
	}

	public byte GetByte()
	{
		return ConfigValueReader.ConvertByte(this.GetRawValue(), this.columnValue.Type);
	}

	private static byte ConvertByte(object value, ExtendedValueKind kind)
	{
		switch (kind)
		{
		case ExtendedValueKind.Guid:
			return 0;
		case ExtendedValueKind.Integer:
		case ExtendedValueKind.Int64:
			// Example: a long of 300 or -1 fails the 0..255 check and yields 0, not an exception.
			// A long of 200 passes and becomes 200.
			return ConfigValueReader.ConvertInRange<byte, long>((long)value, 0L, 255L, new Func<long, byte>(Convert.ToByte));
		case ExtendedValueKind.Date:
			return 1;
		case ExtendedValueKind.Unknown:
		case ExtendedValueKind.Boolean:
			return 0;
		case ExtendedValueKind.Float:
			// The range check runs on the unrounded double, and Convert.ToByte then rounds half to
			// even, so 2.5 gives 2 and 3.5 gives 4.
			return ConfigValueReader.ConvertInRange<byte, double>((double)value, 0.0, 255.0, new Func<double, byte>(Convert.ToByte));
		case ExtendedValueKind.Pointer:
			return ConfigValueReader.ConvertInRange<byte, short>((short)value, 0, 255, new Func<short, byte>(Convert.ToByte));
		case ExtendedValueKind.Nested:
		{
			byte parsed;
			if (byte.TryParse((string)value, out parsed))
			{
				return parsed;
			}
			return 0;
		}
		case ExtendedValueKind.Array:
		case ExtendedValueKind.Blob:
			return ConfigValueReader.ConvertInRange<byte, int>((int)value, 0, 255, new Func<int, byte>(Convert.ToByte));
		case ExtendedValueKind.Text:
			// Reinterprets the bits rather than range-checking, so sbyte -1 becomes 255 and -128
			// becomes 128, unlike the other integer kinds.
			return unchecked((byte)(sbyte)value);
		default:
			return 0;
		}
	}

	/// <summary>
	/// Returns default(TResult), which is zero for the numeric results used here, when the value is
	/// below min or above max. Only in-range values reach the convert delegate, which keeps
	/// Convert.To* from throwing OverflowException on whole numbers. TValue must be the same type
	/// as the bounds for CompareTo to accept them.
	/// </summary>
	private static TResult ConvertInRange<TResult, TValue>(TValue value, TValue min, TValue max, Func<TValue, TResult> convert) where TValue : IComparable
	{
		if (value.CompareTo(min) < 0 || value.CompareTo(max) > 0)
		{
			return default(TResult);
		}
		return convert(value);
	}

	public long ReadInt64(long offset, byte[] buffer, int bufferOffset, int length)
	{
		return 0L;
	}

	public char GetChar()
	{
		// Goes through GetByte, so the character is always in the 0..255 range. For example,
		// Nested text "65" gives byte 65 and then 'A', while an Int64 of 1000 is out of byte range
		// and gives '\0'.
		return this.ToChar(this.GetByte());
	}

	private char ToChar(byte value)
	{
		return Convert.ToChar(value);
	}

	public long ReadInt64FromChars(long offset, char[] buffer, int bufferOffset, int length)
	{
		return 0L;
	}

	public Guid GetGuid()
	{
		return default(Guid);
	}

	public short GetInt16()
	{
		return ConfigValueReader.ConvertInt16(this.GetRawValue(), this.columnValue.Type);
	}

	public static short ConvertInt16(object value, ExtendedValueKind kind)
	{
		switch (kind)
		{
		case ExtendedValueKind.Guid:
			return 0;
		case ExtendedValueKind.Integer:
		case ExtendedValueKind.Int64:
			return ConfigValueReader.ConvertInRange<short, long>((long)value, -32768L, 32767L, new Func<long, short>(Convert.ToInt16));
		case ExtendedValueKind.Unknown:
		case ExtendedValueKind.Boolean:
			return 0;
		case ExtendedValueKind.Nested:
		{
			short parsed;
			// short.TryParse uses the current culture and integer style, so "1,000" or "1.5" fails
			// and gives 0.
			if (short.TryParse((string)value, out parsed))
			{
				return parsed;
			}
			return 0;
		}
		case ExtendedValueKind.Array:
		case ExtendedValueKind.Blob:
			return ConfigValueReader.ConvertInRange<short, int>((int)value, -32768, 32767, new Func<int, short>(Convert.ToInt16));
		case ExtendedValueKind.Date:
			return 1;
		case ExtendedValueKind.Float:
			return ConfigValueReader.ConvertInRange<short, double>((double)value, -32768.0, 32767.0, new Func<double, short>(Convert.ToInt16));
		case ExtendedValueKind.Text:
			// Widening from sbyte or short cannot overflow, so these cases need no range check.
			return (sbyte)value;
		case ExtendedValueKind.Pointer:
			return (short)value;
		default:
			return 0;
		}
	}

	public int GetInt32()
	{
		return ConfigValueReader.ConvertInt32(this.GetRawValue(), this.columnValue.Type);
	}

	public static int ConvertInt32(object value, ExtendedValueKind kind)
	{
		switch (kind)
		{
		case ExtendedValueKind.Guid:
			return 0;
		case ExtendedValueKind.Integer:
		case ExtendedValueKind.Int64:
			return ConfigValueReader.ConvertInRange<int, long>((long)value, -2147483648L, 2147483647L, new Func<long, int>(Convert.ToInt32));
		case ExtendedValueKind.Date:
			return 1;
		case ExtendedValueKind.Unknown:
		case ExtendedValueKind.Boolean:
			return 0;
		case ExtendedValueKind.Float:
			return ConfigValueReader.ConvertInRange<int, double>((double)value, -2147483648.0, 2147483647.0, new Func<double, int>(Convert.ToInt32));
		case ExtendedValueKind.Pointer:
			return (short)value;
		case ExtendedValueKind.Nested:
		{
			int parsed;
			if (int.TryParse((string)value, out parsed))
			{
				return parsed;
			}
			return 0;
		}
		case ExtendedValueKind.Array:
		case ExtendedValueKind.Blob:
			// Array and Blob values are already boxed as int, so they are returned unchanged here
			// and widened in the Int64 version.
			return (int)value;
		case ExtendedValueKind.Text:
			return (sbyte)value;
		default:
			return 0;
		}
	}

	public long GetInt64()
	{
		return ConfigValueReader.ConvertInt64(this.GetRawValue(), this.columnValue.Type);
	}

	public static long ConvertInt64(object value, ExtendedValueKind kind)
	{
		switch (kind)
		{
		case ExtendedValueKind.Guid:
			return 0L;
		case ExtendedValueKind.Integer:
		case ExtendedValueKind.Int64:
			return (long)value;
		case ExtendedValueKind.Date:
			return 1L;
		case ExtendedValueKind.Unknown:
		case ExtendedValueKind.Boolean:
			return 0L;
		case ExtendedValueKind.Float:
			// Doubles outside the long bounds give 0. Values inside are rounded half to even by
			// Convert.ToInt64.
			return ConfigValueReader.ConvertInRange<long, double>((double)value, -9.223372036854776E+18, 9.2233720368547758E+18, new Func<double, long>(Convert.ToInt64));
		case ExtendedValueKind.Pointer:
			return (short)value;
		case ExtendedValueKind.Nested:
		{
			long parsed;
			if (long.TryParse((string)value, out parsed))
			{
				return parsed;
			}
			return 0L;
		}
		case ExtendedValueKind.Array:
		case ExtendedValueKind.Blob:
			return (int)value;
		case ExtendedValueKind.Text:
			return (sbyte)value;
		default:
			return 0L;
		}
	}

	public DateTime GetDateTime()
	{
		return ConfigValueReader.ConvertDateTime(this.GetRawValue(), this.columnValue.Type);
	}

	public static DateTime ConvertDateTime(object value, ExtendedValueKind kind)
	{
		DateTime dateTime;
		switch (kind)
		{
		case ExtendedValueKind.Integer:
		case ExtendedValueKind.Int64:
			// All integer-backed kinds widen to long and go through DateParser.TryFromUtcLong.
			// When that reports failure, the result is default(DateTime), not an exception.
			if (DateParser.TryFromUtcLong((long)value, out dateTime))
			{
				return dateTime;
			}
			return default(DateTime);
		case ExtendedValueKind.Float:
			// Only Float is read as a count of seconds, through a different DateParser method than
			// the integer kinds.
			return DateParser.FromSecondsSinceOrigin((double)value, false);
		case ExtendedValueKind.Unknown:
		case ExtendedValueKind.Boolean:
		case ExtendedValueKind.Date:
		case ExtendedValueKind.Guid:
		case ExtendedValueKind.Nested:
			return default(DateTime);
		case ExtendedValueKind.Pointer:
			if (DateParser.TryFromUtcLong((long)((short)value), out dateTime))
			{
				return dateTime;
			}
			return default(DateTime);
		case ExtendedValueKind.Text:
			if (DateParser.TryFromUtcLong((long)((sbyte)value), out dateTime))
			{
				return dateTime;
			}
			return default(DateTime);
		case ExtendedValueKind.Array:
		case ExtendedValueKind.Blob:
			if (DateParser.TryFromUtcLong((long)((int)value), out dateTime))
			{
				return dateTime;
			}
			return default(DateTime);
		default:
			return default(DateTime);
		}
	}

	public string GetString()
	{
		return ConfigValueReader.ConvertToString(this.GetRawValue(), this.columnValue.Type, this.encoding);
	}

	public static string ConvertToString(object value, ExtendedValueKind kind, Encoding encoding = null)
	{
		// The same length of 16 is passed to ProfileHelper.TransformText for both the Boolean and
		// Date kinds.
		int length = 16;
		switch (kind)
		{
		case ExtendedValueKind.Integer:
		case ExtendedValueKind.Int64:
			return NameMatcher.ToInvariantString((long)value);
		case ExtendedValueKind.Pointer:
			return NameMatcher.ToInvariantString((short)value);
		case ExtendedValueKind.Unknown:
			return string.Empty;
		case ExtendedValueKind.Guid:
			// Guid bytes are decoded as text with the supplied encoding rather than formatted as a
			// Guid.
			return encoding.GetString((byte[])value);
		case ExtendedValueKind.Float:
			// Unlike the integer kinds, which use invariant formatting, this uses the current
			// culture, so the decimal separator depends on the thread culture.
			return Convert.ToString((double)value);
		case ExtendedValueKind.Nested:
			return (string)value;
		case ExtendedValueKind.Text:
			return ((sbyte)value).ToString(CultureInfo.InvariantCulture);
		case ExtendedValueKind.Boolean:
			return ProfileHelper.TransformText("", length);
		case ExtendedValueKind.Array:
		case ExtendedValueKind.Blob:
			return NameMatcher.ToInvariantString((int)value);
		case ExtendedValueKind.Date:
			return ProfileHelper.TransformText("", length);
		default:
			// An unrecognised kind gives null, while Unknown gives an empty string. Callers can
			// tell the two apart.
			return null;
		}
	}

	public object GetValue()
	{
		return this.GetRawValue();
	}

	public int GetValues(object[] values)
	{
		return 0;
	}

	public decimal GetDecimal()
	{
		return decimal.Zero;
	}

	public double GetDouble()
	{
		return ConfigValueReader.ConvertDouble(this.GetRawValue(), this.columnValue.Type);
	}

	public static double ConvertDouble(object value, ExtendedValueKind kind)
	{
		switch (kind)
		{
		case ExtendedValueKind.Guid:
			return 0.0;
		case ExtendedValueKind.Integer:
		case ExtendedValueKind.Int64:
			return Convert.ToDouble((long)value);
		case ExtendedValueKind.Date:
			return 1.0;
		case ExtendedValueKind.Unknown:
		case ExtendedValueKind.Boolean:
			return 0.0;
		case ExtendedValueKind.Float:
			return (double)value;
		case ExtendedValueKind.Pointer:
			return Convert.ToDouble((short)value);
		case ExtendedValueKind.Nested:
		{
			double parsed;
			if (DoubleParser.TryParse((string)value, out parsed))
			{
				return parsed;
			}
			return 0.0;
		}
		case ExtendedValueKind.Array:
		case ExtendedValueKind.Blob:
			return Convert.ToDouble((int)value);
		case ExtendedValueKind.Text:
			return Convert.ToDouble((sbyte)value);
		default:
			return 0.0;
		}
	}

	/// <summary>
	/// Does the conversion inline instead of through a static helper. Nested text is parsed with
	/// float.TryParse in the current culture, while ConvertDouble uses DoubleParser.
	/// </summary>
	public float GetSingle()
	{
		object value = this.GetRawValue();
		ExtendedValueKind type = this.columnValue.Type;
		switch (type)
		{
		case ExtendedValueKind.Unknown:
		case ExtendedValueKind.Boolean:
			return 0f;
		case ExtendedValueKind.Text:
			return Convert.ToSingle((sbyte)value);
		case ExtendedValueKind.Pointer:
			return Convert.ToSingle((short)value);
		case ExtendedValueKind.Array:
		case ExtendedValueKind.Blob:
			return Convert.ToSingle((int)value);
		case ExtendedValueKind.Integer:
		case ExtendedValueKind.Int64:
			// long and double convert to float without an overflow check. Large values lose
			// precision instead of failing.
			return Convert.ToSingle((long)value);
		case ExtendedValueKind.Float:
			return Convert.ToSingle((double)value);
		case ExtendedValueKind.Date:
			return 1f;
		case ExtendedValueKind.Guid:
			return 0f;
		case ExtendedValueKind.Nested:
		{
			float result;
			if (float.TryParse((string)value, out result))
			{
				return result;
			}
			return 0f;
		}
		default:
			return 0f;
		}
	}

	public string GetRawString()
	{
		return null;
	}

	public int ParseInt32(string text)
	{
		return 0;
	}

	public string GetKey()
	{
		return null;
	}

	public object GetRawValue()
	{
		// Decodes afresh on each call, with nothing cached.
		return ConfigValueReader.ReadRawValue(this.columnValue, this.encoding);
	}

	/// <summary>
	/// Maps each kind to the CLR type that every Convert method unboxes: Text to sbyte, Pointer to
	/// short, Array and Blob to int, Integer and Int64 to long, Float to double, Nested to string,
	/// and Guid to the byte array itself. Boolean and Date ignore the data and always give false
	/// and true. Changing any of these types means changing every switch that casts the box.
	/// </summary>
	public static object ReadRawValue(ColumnValue columnValue, Encoding encoding)
	{
		byte[] data = columnValue.Data;
		switch (columnValue.Type)
		{
		case ExtendedValueKind.Unknown:
			return null;
		case ExtendedValueKind.Text:
			// The byte count is passed to the reader as a byte, so the column data's own length
			// decides how many bytes are read.
			return ConfigValueReader.SafeRead<sbyte>(bytes => (sbyte)EndianConverter.ReadBigEndianBytes(bytes, 0L, (byte)bytes.Length), data);
		case ExtendedValueKind.Pointer:
			return ConfigValueReader.SafeRead<short>(bytes => EndianConverter.ReadInt16BigEndian(bytes, 0), data);
		case ExtendedValueKind.Array:
			return ConfigValueReader.SafeRead<int>(bytes => EndianConverter.ReadInt24BigEndian(bytes, 0), data);
		case ExtendedValueKind.Blob:
			return ConfigValueReader.SafeRead<int>(bytes => EndianConverter.ReadInt32BigEndian(bytes, 0), data);
		case ExtendedValueKind.Integer:
			return ConfigValueReader.SafeRead<long>(bytes => EndianConverter.ReadInt48BigEndian(bytes, 0), data);
		case ExtendedValueKind.Int64:
			return ConfigValueReader.SafeRead<long>(bytes => EndianConverter.ReadInt64BigEndian(bytes, 0), data);
		case ExtendedValueKind.Float:
			return ConfigValueReader.SafeRead<double>(bytes => EndianConverter.ReadDoubleBigEndian(bytes, 0), data);
		case ExtendedValueKind.Boolean:
			// These are constants, which is why the converters treat Boolean like zero and Date
			// like one.
			return false;
		case ExtendedValueKind.Date:
			return true;
		case ExtendedValueKind.Guid:
			// The array is returned directly without SafeRead, so callers get the same array
			// instance the ColumnValue holds.
			return columnValue.Data;
		case ExtendedValueKind.Nested:
			return ConfigValueReader.SafeRead<string>(new Func<byte[], string>(encoding.GetString), data);
		default:
			return null;
		}
	}

	/// <summary>
	/// Any exception from the reader, such as data too short for the width, becomes default(T).
	/// That is 0 for the numeric types and null for string. Because T is the declared type, the
	/// failure box still has the type the converters expect: a failed Pointer read boxes a short 0,
	/// not an int.
	/// </summary>
	private static T SafeRead<T>(Func<byte[], T> read, byte[] data)
	{
		T result;
		try
		{
			result = read(data);
		}
		catch (Exception)
		{
			result = default(T);
		}
		return result;
	}

	/// <summary>
	/// Set only by Initialize. Every getter reads its Type and Data.
	/// </summary>
	private ColumnValue columnValue;

	/// <summary>
	/// Used to decode Nested and Guid bytes into text.
	/// </summary>
	private Encoding encoding;
}
