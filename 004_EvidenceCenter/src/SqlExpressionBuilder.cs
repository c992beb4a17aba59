/*
 * Builds SQL condition and value-list text by string concatenation, turning .NET values into SQL
 * literals. Each comparison passes its value through FormatValue, which can wrap the literal from
 * FormatLiteral in a composite format, while subclasses decide how GUIDs and dates are written.
 * And and Or accept an empty side, so callers can grow a condition step by step.
 * ClampToSqlDateTime separately maps dates into the range SqlDateTime accepts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using EvidenceCenter.Base.Time;

public abstract class SqlExpressionBuilder {
   public const string NullLiteral = "NULL";
   private const char QuoteChar = '\'';
   private const char DoubleQuoteChar = '"';

   public abstract string FormatColumnReference(string col, string paramName, LoadMode op);

   protected abstract string FormatGuid(Guid value);

   protected abstract string FormatDateTime(DateTime value);

   public string Equal(string column, object value, string format = null) {
      string text = FormatValue(value, format);

      // A null value formats as NULL, and "= NULL" never matches in SQL, so this becomes IS NULL.
      // A format that wraps the literal, or the string "NULL" (which gets quoted), skips this
      // branch.
      if(NullLiteral.Equals(text, StringComparison.InvariantCultureIgnoreCase))
         return IsNull(column);

      return column + " = " + text;
   }

   /// <summary>
   /// Joins two columns: the second is a column name, not a value, so it is written unquoted.
   /// </summary>
   public string EqualColumns(string column, string otherColumn, string format = null)
       => column + " = " + (string.IsNullOrEmpty(format) ? otherColumn : string.Format(format, otherColumn));

   public string Not(string condition) {
      return "NOT (" + condition + ")";
   }

   public string GreaterThan(string column, object value, string format = null)
       => column + " > " + FormatValue(value, format);

   public string GreaterThanOrEqual(string column, object value, string format = null)
       => column + " >= " + FormatValue(value, format);

   public string LessThanOrEqual(string column, object value, string format = null)
       => column + " <= " + FormatValue(value, format);

   public string InList(string column, IEnumerable<int> values)
       => In(column, string.Join(", ", values.Select(value => value.ToString(CultureInfo.InvariantCulture))));

   public string InList<T>(string column, IEnumerable<T> values)
       => In(column, string.Join(", ", values.Select(FormatItem<T>)));

   private string JoinLiterals(IEnumerable<object> values, bool parenthesize = false) {
      string text = string.Join(", ", values.Select(FormatLiteral));

      if(!parenthesize)
         return text;

      return "(" + text + ")";
   }

   /// <summary>
   /// Produces a row-value IN test: columns a, b with rows (1, "x") and (2, null) give "(a, b) IN
   /// (values (1, 'x'), (2, NULL))".
   /// </summary>
   public string FormatRowValues(IEnumerable<string> columns, IEnumerable<IEnumerable<object>> rows) {
      return (In("(" + string.Join(", ", columns) + ")", "values " + string.Join(", ", rows.Select(FormatRow))));
   }

   public string In(string column, string list) {
      return column + " IN (" + list + ")";
   }

   public string IsNotNull(string column) {
      return column + " IS NOT NULL";
   }

   public string IsNull(string column) {
      return column + " IS NULL";
   }

   public string LessThan(string column, object value, string format = null) {
      return column + " < " + FormatValue(value, format);
   }

   /// <summary>
   /// An empty side yields the other side unchanged, so And(null, "a = 1") gives "a = 1", and
   /// And("a = 1", "b = 2") gives "(a = 1) AND (b = 2)".
   /// </summary>
   public string And(string left, string right) {
      if(string.IsNullOrEmpty(left))
         return right;

      if(string.IsNullOrEmpty(right))
         return left;

      return "(" + left + ") AND (" + right + ")";
   }

   public string Or(string left, string right) {
      if(string.IsNullOrEmpty(left))
         return right;

      if(string.IsNullOrEmpty(right))
         return left;

      return "(" + left + ") OR (" + right + ")";
   }

   protected string FormatLiteral(object value) {
      if(value == null)
         return NullLiteral;

      // Every uint value fits in a long, so all uint values convert.
      if(value is uint)
         return Convert.ToInt64((uint)value).ToString(CultureInfo.InvariantCulture);

      // Convert.ToInt64 throws OverflowException for ulong values above long.MaxValue.
      if(value is ulong)
         return Convert.ToInt64((ulong)value).ToString(CultureInfo.InvariantCulture);

      if(value is Enum)
         return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);

      if(value is DateTime dateTime)
         return Quote(FormatDateTime(dateTime));

      // Single quotes inside the text become double quotes before quoting, so it's is written as
      // 'it"s'.
      if(value is string text)
         return Quote(text.Replace('\'', '"'));

      if(value is Guid guid)
         return Quote(FormatGuid(guid));

      // Remaining values use the invariant culture, so 1.5 is written as 1.5 whatever the current
      // locale.
      return string.Format(CultureInfo.InvariantCulture, "{0}", value);
   }

   /// <summary>
   /// Returns null for dates at or below SqlDateTime.MinValue, for the default date and for the
   /// TimeFormatHelper default date. Dates at or above SqlDateTime.MaxValue are capped there, and
   /// the kind is set to Unspecified.
   /// </summary>
   public static DateTime? ClampToSqlDateTime(DateTime value) {
      if(value <= SqlDateTime.MinValue.Value)
         return null;

      if(value == default(DateTime))
         return null;

      if(value == TimeFormatHelper.DefaultDateTime)
         return null;

      if(value >= SqlDateTime.MaxValue.Value)
         value = SqlDateTime.MaxValue.Value;

      return new DateTime?(DateTime.SpecifyKind(value, DateTimeKind.Unspecified));
   }

   private string FormatValue(object value, string format) {
      // The format wraps the finished literal, so format "lower({0})" with value "Ab" gives
      // "lower('Ab')".
      if(!string.IsNullOrEmpty(format))
         return string.Format(format, FormatLiteral(value));

      return FormatLiteral(value);
   }

   private static string Quote(string text)
       => string.Format("{0}{1}{2}", QuoteChar, text, QuoteChar);

   private string FormatItem<T>(T value)
       => FormatLiteral((object)value);

   private string FormatRow(IEnumerable<object> values)
       => JoinLiterals(values, true);
}
