using System;
using System.Globalization;

namespace EvidenceCenter.Base.Db
{
	/// <summary>
	/// Turns a raw column or scalar value into a number whatever type the provider returned it as
	/// (SQLite gives long for every integer); null and DBNull give zero.
	/// </summary>
	public static class SqlValueConverter
	{
		public static int GetIntValue(this object value)
		{
			return IsNull(value) ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public static long GetLongValue(this object value)
		{
			return IsNull(value) ? 0L : Convert.ToInt64(value, CultureInfo.InvariantCulture);
		}

		public static float GetFloatValue(this object value)
		{
			return IsNull(value) ? 0f : Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}

		public static double GetDoubleValue(this object value)
		{
			return IsNull(value) ? 0d : Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		private static bool IsNull(object value)
		{
			return value == null || value is DBNull;
		}
	}
}
