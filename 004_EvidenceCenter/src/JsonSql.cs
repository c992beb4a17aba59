/*
 * Builds Postgres SQL fragments for jsonb data and reads jsonb text back into dictionaries. Field
 * access uses the ->> operator, and a merge appends a serialized dictionary to the column with ||.
 * Literals are quoted by doubling single quotes. Reading deserializes a column's string into
 * JsonElement values and converts each one through a callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json;

/// <summary>
/// Postgres-specific funcions
/// </summary>
public static class JsonSql
{
  const string Reference = "->>";
  const string Concatenation = @" || ";
  const string JsonCast = @"::jsonb";

  public static string AppendJsonbCast(string column)
  {
    return column + JsonCast;
  }
  public static string ExtractTextField(string parameter, string field)
  {
    return parameter + Reference + QuoteLiteral(field);
  }
  public static string MergeJsonbColumn(string target, Dictionary<string, object> fields)
  {
    // Example: target "Props" with fields {a:1} gives Props = Props || '{"a":1}'.
    return target + @" = " + target + Concatenation + QuoteLiteral(SerializeToJson(fields));
  }
  private static string QuoteLiteral(string value)
  {
    return @"'" + (value ?? string.Empty).Replace(@"'", @"''") + @"'";
  }
  public static string StripJsonPath(string key)
  {
    int index = key.IndexOf(Reference, StringComparison.InvariantCultureIgnoreCase);
    // A result of -1 (no arrow) or 0 (arrow first) returns the key unchanged; "Meta->>name" gives
    // "Meta".
    if (index <= 0)
    {
      return key;
    }
    return key.Substring(0, index);
  }
  public static string SerializeToJson<T>(Dictionary<T, object> fields)
  {
    return JsonSerializer.Serialize(fields);
  }
  public static Dictionary<T, object> ReadDictionary<T>(IDataReader reader, string column)
  {
    return ReadDictionaryWith<T>(reader, column, (n, v) => GetJsonValue(v));
  }

  public static Dictionary<T, object> ReadDictionaryWith<T>(IDataReader reader, string column, Func<T, JsonElement, object> convert)
  {
    var result = new Dictionary<T, object>();
    string json = DataReaderExtensions2.GetString(reader, column);
    // A null or empty column yields an empty dictionary rather than a parse error.
    if (string.IsNullOrEmpty(json))
      return result;
    // JSON text "null" deserializes to null and is treated as empty.
    var jd = JsonSerializer.Deserialize<Dictionary<T, JsonElement>>(json) ?? Enumerable.Empty<KeyValuePair<T, JsonElement>>();

    foreach (KeyValuePair<T, JsonElement> f in jd)
    {
      result[f.Key] = convert(f.Key, f.Value);
    }
    return result;
  }
  private static string GetJsonValue(JsonElement value)
  {
    if (value.ValueKind == JsonValueKind.String)
    {
      return value.GetString();
    }
    // Strings lose their quotes; numbers, objects and arrays keep raw JSON text, so 5 becomes "5".
    return value.GetRawText();
  }
}
