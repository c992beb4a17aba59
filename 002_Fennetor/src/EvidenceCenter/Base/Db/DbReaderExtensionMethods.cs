using System;
using System.Data.Common;

namespace EvidenceCenter.Base.Db
{
	public static class DbReaderExtensionMethods
	{
		/// <summary>
		/// Conversion of the raw column value is delegated to SqlValueConverter; an unknown column
		/// name throws from the reader indexer.
		/// </summary>
		public static int GetIntValue(this DbDataReader reader, string columnName)
		{
			return SqlValueConverter.GetIntValue(reader[columnName]);
		}

		public static long GetLongValue(this DbDataReader reader, string columnName)
		{
			return SqlValueConverter.GetLongValue(reader[columnName]);
		}

		public static float GetFloatValue(this DbDataReader reader, string columnName)
		{
			return SqlValueConverter.GetFloatValue(reader[columnName]);
		}

		/// <summary>
		/// Null and DBNull both map to a null result instead of reaching the converter.
		/// </summary>
		public static int? GetNullableIntValue(this DbDataReader reader, string columnName)
		{
			object value = reader[columnName];
			return value == null || value is DBNull ? null : (int?) SqlValueConverter.GetIntValue(value);
		}

		public static long? GetNullableLongValue(this DbDataReader reader, string columnName)
		{
			object value = reader[columnName];
			return value == null || value is DBNull ? null : (long?) SqlValueConverter.GetLongValue(value);
		}

		/// <summary>
		///    Get not-null value from table field by its name
		/// </summary>
		/// <typeparam name="T">Field type</typeparam>
		/// <param name="reader">A <see cref="DbDataReader" /> object</param>
		/// <param name="columnName">Field name</param>
		/// <returns>Value converted to specific type or <see langword="default" /> value</returns>
		public static T GetTypedValue<T>(this DbDataReader reader, string columnName)
		{
			// A stored value of a different runtime type yields default(T) rather than a cast
			// error, so a type mismatch is indistinguishable from NULL.
			object value = reader[columnName];
			return value == null || value is DBNull || !(value is T)
					? default(T)
					: (T) value;
		}

		/// <summary>
		///    Get UTC DateTime from table field by its name
		/// </summary>
		public static DateTime GetDateTimeUtcValue(this DbDataReader reader, string columnName)
		{
			// Only the Kind is replaced; the clock value is not converted, and a missing value
			// gives DateTime.MinValue marked UTC.
			DateTime dt = GetTypedValue<DateTime>(reader, columnName);
			return DateTime.SpecifyKind(dt, DateTimeKind.Utc);
		}

		/// <summary>
		///    Get DateTime with Local kind from table field by its name
		/// </summary>
		public static DateTime GetDateTimeLocalValue(this DbDataReader reader, string columnName)
		{
			// Same as the UTC variant: the Kind is relabelled as Local with no time zone shift.
			DateTime dt = GetTypedValue<DateTime>(reader, columnName);
			return DateTime.SpecifyKind(dt, DateTimeKind.Local);
		}
	}
}
