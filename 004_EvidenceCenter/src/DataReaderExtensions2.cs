/*
 * Extension methods read a named column from the current IDataReader row and turn it into a typed
 * value, passing numbers to conversion helpers on object and mapping DBNull or null to a default
 * or to null. Date columns may arrive as DateTime, nullable DateTime or text in one invariant
 * format, and every path in GetDateTime ends in ClampToSqlDateTime, so results stay inside the
 * SqlDateTime range. The nullable readers test for null or DBNull first and then convert, and the
 * Utc and Local variants only relabel the Kind of GetDateTime's result.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Base.Time;

public static class DataReaderExtensions2
{
	public static double GetDouble(this IDataReader reader, string name)
	{
		return reader[name].GetDoubleValue();
	}

	public static DateTime GetDateTime(this IDataReader reader, string name)
	{
		object value = reader[name];
		DateTime? d;
		DateTime result;
		// A DBNull column gives SqlDateTime.MinValue, not an exception, because the clamp maps
		// null to the lower bound.
		if (value is DBNull)
		{
			d = null;
			result = DataReaderExtensions2.ClampToSqlDateTime(d);
		}
		else
		{
			string text = value as string;
			if (text != null)
			{
				DateTime parsed;
				// Text that fails the exact parse, such as one with slashes instead of dashes,
				// becomes default(DateTime), which the clamp then raises to SqlDateTime.MinValue.
				d = new DateTime?(DataReaderExtensions2.TryParseDateTime(text, out parsed) ? parsed : default(DateTime));
				result = DataReaderExtensions2.ClampToSqlDateTime(d);
			}
			else
			{
				if (value is DateTime)
				{
					d = new DateTime?((DateTime)value);
					result = DataReaderExtensions2.ClampToSqlDateTime(d);
				}
				else
				{
					// Any other type makes the as-cast yield null, so it also reads as
					// SqlDateTime.MinValue.
					d = (value as DateTime?);
					result = DataReaderExtensions2.ClampToSqlDateTime(d);
				}
			}
		}
		return result;
	}

	public static string FormatDateTime(DateTime value)
	{
		// Values that TimeFormatHelper.IsDefault accepts are written as empty text instead of a
		// formatted stamp.
		if (!TimeFormatHelper.IsDefault(value))
		{
			return value.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
		}
		return string.Empty;
	}

	public static bool TryParseDateTime(string text, out DateTime value)
	{
		// The F fraction specifiers make the fractional digits optional, so both whole-second and
		// seven-digit texts parse.
		return DateTime.TryParseExact(text, "yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
	}

	public static string DefaultDateTimeText()
	{
		return TimeFormatHelper.DefaultDateTime.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Null and values below the lower bound give SqlDateTime.MinValue, and values above the upper
	/// bound give SqlDateTime.MaxValue. In-range values keep their ticks but lose their Kind, so
	/// DateTime.MinValue becomes SqlDateTime.MinValue, while a Utc value inside the range comes
	/// back Unspecified.
	/// </summary>
	public static DateTime ClampToSqlDateTime(DateTime? value)
	{
		SqlDateTime sqlDateTime = SqlDateTime.MinValue;
		DateTime minValue = sqlDateTime.Value;
		SqlDateTime sqlDateTime2 = SqlDateTime.MaxValue;
		DateTime maxValue = sqlDateTime2.Value;
		if (value == null)
		{
			sqlDateTime = SqlDateTime.MinValue;
			return sqlDateTime.Value;
		}
		if (value < minValue)
		{
			return minValue;
		}
		bool flag = value > maxValue;
		if (flag)
		{
			sqlDateTime2 = SqlDateTime.MaxValue;
			return sqlDateTime2.Value;
		}
		return DateTime.SpecifyKind(value.Value, DateTimeKind.Unspecified);
	}

	public static int GetInt(this IDataReader reader, string name)
	{
		return reader[name].GetIntValue();
	}

	public static int GetIntByIndex(this IDataReader reader, int index)
	{
		return reader[index].GetIntValue();
	}

	public static long GetLong(this IDataReader reader, string name)
	{
		return reader[name].GetLongValue();
	}

	public static float GetFloat(this IDataReader reader, string name)
	{
		return reader[name].GetFloatValue();
	}

	/// <summary>
	/// Null and DBNull both give null, and any other value goes through GetIntValue.
	/// </summary>
	public static int? GetNullableInt(this IDataReader reader, string name)
	{
		object value = reader[name];
		bool flag = value == null;
		int? result;
		if (flag)
		{
			result = null;
		}
		else
		{
			bool flag2 = value is DBNull;
			if (flag2)
			{
				result = null;
			}
			else
			{
				result = new int?(value.GetIntValue());
			}
		}
		return result;
	}

	public static DateTime? GetNullableDateTime(this IDataReader reader, string name)
	{
		object value = reader[name];
		if (value == null || value is DBNull)
		{
			return null;
		}
		// This reads the column a second time, so the non-null value is converted and clamped
		// exactly as in GetDateTime.
		return GetDateTime(reader, name);
	}

	public static long? GetNullableLong(this IDataReader reader, string name)
	{
		object value = reader[name];
		bool flag = value == null;
		long? result;
		if (flag)
		{
			result = null;
		}
		else
		{
			bool flag2 = value is DBNull;
			if (flag2)
			{
				result = null;
			}
			else
			{
				result = new long?(value.GetLongValue());
			}
		}
		return result;
	}

	public static bool? GetNullableBool(this IDataReader reader, string name)
	{
		object value = reader[name];
		bool flag = value == null;
		bool? result;
		if (flag)
		{
			result = null;
		}
		else
		{
			bool flag2 = value is DBNull;
			if (flag2)
			{
				result = null;
			}
			else
			{
				// Int and short values count as true only when they equal exactly 1, so 2 reads
				// false, and a string counts only when it is "1", so "true" reads false.
				bool flag3 = value is int;
				if (flag3)
				{
					int num = (int)value;
					result = new bool?(num == 1);
				}
				else
				{
					int num2 = 1;
					bool flag4 = value is bool;
					if (flag4)
					{
						bool flag5 = (bool)value;
						// Masking with 1 leaves the stored bool unchanged.
						bool flag6 = (num2 & (flag5 ? 1 : 0)) > 0;
						result = new bool?(flag6);
					}
					else
					{
						bool flag7 = value is string;
						if (flag7)
						{
							string text = (string)value;
							bool flag8 = (num2 & (text.Equals("1", StringComparison.OrdinalIgnoreCase) ? 1 : 0)) > 0;
							result = new bool?(flag8);
						}
						else
						{
							bool flag9 = value is short;
							if (flag9)
							{
								short num3 = (short)value;
								bool flag10 = (num2 & ((num3 == 1) ? 1 : 0)) > 0;
								result = new bool?(flag10);
							}
							else
							{
								// Other types go to Convert.ToBoolean, which throws for values it
								// cannot convert.
								result = new bool?(Convert.ToBoolean(value));
							}
						}
					}
				}
			}
		}
		return result;
	}

	public static T GetValue<T>(this IDataReader reader, string name)
	{
		object value = reader[name];
		bool flag = value == null;
		T result;
		if (flag)
		{
			result = default(T);
		}
		else
		{
			bool flag2 = value is DBNull;
			if (flag2)
			{
				result = default(T);
			}
			else
			{
				object obj = value;
				// There is no conversion: the boxed value must already be a T, so an int column
				// read as long gives 0.
				if (!(obj is T))
				{
					return default(T);
				}
				result = (T)((object)value);
			}
		}
		return result;
	}

	public static string GetString(this IDataReader reader, string name)
	{
		return reader.GetValue<string>(name);
	}

	public static bool GetBool(this IDataReader reader, string name)
	{
		// A column stored as an int, such as 1, therefore reads as false here, unlike
		// GetNullableBool.
		return reader.GetValue<bool>(name);
	}

	public static DateTime GetDateTimeUtc(this IDataReader reader, string name)
	{
		return DateTime.SpecifyKind(GetDateTime(reader, name), DateTimeKind.Utc);
	}

	public static DateTime GetDateTimeLocal(this IDataReader reader, string name)
	{
		return DateTime.SpecifyKind(GetDateTime(reader, name), DateTimeKind.Local);
	}

	public static DateTime GetDateTimeFromTicks(this IDataReader reader, string name)
	{
		// The column is read as a long count of ticks and handed to
		// TimeFormatHelper.ToDateTimeUtc.
		return TimeFormatHelper.ToDateTimeUtc(reader.GetLong(name), false);
	}

	private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.FFFFFFF";
}
