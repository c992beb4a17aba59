using System;
using System.Collections.Generic;
using System.Data.SqlTypes;

    /// <summary>
    /// Common utility methods.
    /// </summary>
          internal static class DataReaderExtensions
          {
              /// <summary>
              /// The F specifiers make fraction digits optional, so text with no fraction or with
              /// up to seven fraction digits parses.
              /// </summary>
              private const string DateTimeLongFormat = "yyyy-MM-dd HH:mm:ss.FFFFFFF";

              /// <summary>
              /// Gets the specified date time field.
              /// </summary>
              public static DateTime GetDateTime(System.Data.IDataReader reader, string fieldName)
              {
                  var value = reader[fieldName];
                  // Stays default when the field is DBNull, holds some other type, or is
                  // unparsable text; the clamp then turns it into the SQL minimum.
                  DateTime date = default;
                  if (value is DateTime dateValue)
                   {
                      date = dateValue;
                  }
                  else
                   if (value is string valueStr)
                  {
                      // Only the exact invariant format is accepted; text in any other layout
                      // falls back to the default.
                      if (TryParseDateTime(valueStr, out DateTime result))
                      {
                          date = result;
                      }
                  }

                  return ClampToSqlDateTime(date);
              }

              /// <summary>
              /// Tries the parse date time exact.
              /// </summary>
              public static bool TryParseDateTime(string value, out DateTime result) => DateTime.TryParseExact(value, DateTimeLongFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result);

              /// <summary>
              /// Limits values of the date to fit within sql min-max.
              /// </summary>
              public static DateTime ClampToSqlDateTime(DateTime? dateTimeoffset)
              {
                  if (!dateTimeoffset.HasValue)
                  {
                      // A missing value maps to the lowest date a SQL datetime column can hold,
                      // not to DateTime.MinValue.
                      return SqlDateTime.MinValue.Value;
                  }

                  var utcDate = dateTimeoffset;
                  SqlDateTime sqlMinDate = SqlDateTime.MinValue;
                  DateTime minDate = sqlMinDate.Value;
                  // Values below the SQL range come back as the SQL minimum instead of failing on
                  // insert.
                  if (utcDate.GetValueOrDefault() < minDate)
                   {
                      SqlDateTime sqlMinDateTime = SqlDateTime.MinValue;
                      return sqlMinDateTime.Value;
                  }

                  SqlDateTime sqlMaxDate = SqlDateTime.MaxValue;
                  DateTime maxDate = sqlMaxDate.Value;
                  // Only in-range values are relabelled Unspecified; the clock value is kept
                  // unchanged, with no time zone conversion.
                  return utcDate.GetValueOrDefault() > maxDate ? (sqlMaxDate = SqlDateTime.MaxValue).Value : System.DateTime.SpecifyKind(dateTimeoffset.Value, DateTimeKind.Unspecified);
              }

              /// <summary>
              /// Gets the int value from the field of given data reader.
              /// </summary>
              public static int GetInt32(this System.Data.IDataReader reader, string fieldName) => EvidenceCenter.Base.Db.SqlValueConverter.GetIntValue(reader[fieldName]);

              /// <summary>
              /// Gets the int value from the field of given data reader.
              /// </summary>
              public static int GetInt32ByOrdinal(this System.Data.IDataReader reader, int ordinal) => EvidenceCenter.Base.Db.SqlValueConverter.GetIntValue(reader[ordinal]);

              /// <summary>
              /// Gets the long value from the field of given data reader.
              /// </summary>
              public static long GetInt64(this System.Data.IDataReader reader, string fieldName) => EvidenceCenter.Base.Db.SqlValueConverter.GetLongValue(reader[fieldName]);

              /// <summary>
              /// Gets the generic value from the field of given data reader.
              /// </summary>
              public static T GetFieldOrDefault<T>(this System.Data.IDataReader reader, string fieldName)
              {
                  var value = reader[fieldName];

                  // This is a type test, not a conversion, so a long field read as int comes back
                  // as default rather than converted.
                  if (value is T t)
                   {
                      return t;
                  }
                  else
                   if (value == null || value is System.DBNull)
                  {
                      return default;
                  }

                  // Any other type mismatch also yields default, so a wrong field type cannot be
                  // told apart from a null.
                  return default;
              }

              /// <summary>
              /// Gets the string value from the field of given data reader.
              /// </summary>
              public static string GetString(System.Data.IDataReader reader, string fieldName) => reader.GetFieldOrDefault<string>(fieldName);

              /// <summary>
              /// Gets the <see cref="DateTime"/> (<see cref="DateTimeKind.Utc"/>) value from the field of given data reader.
              /// </summary>
              public static DateTime GetUtcDateTime(this System.Data.IDataReader reader, string fieldName) => System.DateTime.SpecifyKind(GetDateTime(reader, fieldName), System.DateTimeKind.Utc);
          }
