/*
 * Formats filter conditions for Postgres: text matches become case-insensitive ILIKE patterns, and
 * Guid and DateTime values get their literal formats.
 */
using System;
using System.Globalization;

internal sealed class PostgresFilterDialect : SqlExpressionBuilder
{
  public override string FormatColumnReference(string column, string value, LoadMode mode)
  {
    // Backslash is the default ILIKE escape character, so it is doubled to match literally.
    value = value.Replace(@"\", @"\\");
    // Mode sets wildcard placement; "ab" gives '%ab%', 'ab%' or '%ab'.
    switch (mode)
    {
      case LoadMode.None:
        return column + @" ILIKE " + FormatLiteral(@"%" + value + @"%");

      case LoadMode.Full:
        return column + @" ILIKE " + FormatLiteral(value + @"%");

      case LoadMode.Partial:
        return column + @" ILIKE " + FormatLiteral(@"%" + value);
    }

    throw new NotSupportedException();
  }
  protected override string FormatGuid(Guid v)
  {
    return v.ToString();
  }
  protected override string FormatDateTime(DateTime v)
  {
    return v.ToString(@"yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture);
  }
}
