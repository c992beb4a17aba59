/*
 * Detects JSON by its first byte or character, parses text into tokens without throwing, reads
 * object members by key, and deserializes while absorbing errors. Detection accepts only '{' or
 * '[' as the very first symbol. Parsing trims the text and pre-checks that symbol before calling
 * JToken.Parse. Member readers go through TryGetElement, which treats any non-object token as
 * having no members.
 */
using System;
using System.IO;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class JsonHelper {
  /// <summary>
  /// ASCII codes for '{' and '[', compared against both raw stream bytes and string characters.
  /// </summary>
  public const byte OpenBraceChar = 123;
  public const byte LEFT_BRACKET = 91;

  public static bool IsJsonFile(Fennetor.IO.FileInfo fileinfo) {
    using (Stream s = fileinfo.CreateByteStream()) {
      return IsJsonStream(s);
    }
  }

  public static bool IsJsonStream(Stream s) {
    // ReadByte advances the stream by one byte and returns -1 when the stream is empty, which
    // matches neither symbol. Leading whitespace is not skipped here, unlike in PrepareJSON.
    int chr1 = s.ReadByte();
    return IsFirstSymbolJson(chr1);
  }

  public static bool StartsWithJsonToken(string json) {
    if (string.IsNullOrEmpty(json)) {
      return false;
    }
    int firstChar = json[0];
    return IsFirstSymbolJson(firstChar);
  }

  private static bool IsFirstSymbolJson(int firstChar) {
    return firstChar == OpenBraceChar || firstChar == LEFT_BRACKET;
  }

  public static JToken ParseJsonOrNull(string json) {
    string content = PrepareJSON(json);
    if (string.IsNullOrWhiteSpace(content)) {
      return null;
    }

    // Content here already starts with '{' or '[', but text like "{abc" still throws
    // JsonReaderException, which becomes null.
    try {
      return JToken.Parse(content);
    } catch (JsonReaderException) {
      return null;
    }
  }
  
  private static string PrepareJSON(string json)
  {
    string content;


    switch (json)
    {
      case null:
        return string.Empty;
      case var s when string.IsNullOrEmpty(s):
        return string.Empty;
      default:
        content = json.Trim();
        break;
    }

    if (StartsWithJsonToken(content))
    {
      return content;
    }

    return string.Empty;
  }

  private static bool TryGetElement(JObject obj, string json, out JToken child) {
    child = null;
    if (obj == null) {
      return false;
    }

    // The lookup ignores case, so key "ID" finds a member named "id".
    return obj.TryGetValue(json, StringComparison.OrdinalIgnoreCase, out child);
  }

  private static bool TryGetElement(JToken tkn, string json, out JToken child) {
    return TryGetElement(tkn as JObject, json, out child);
  }

  public static JToken GetJsonToken(this JToken tkn, string json) {
    if (TryGetElement(tkn, json, out JToken child)) {
      return child;
    }

    return null;
  }

  public static JArray GetJsonArray(this JToken tkn, string json) {
    return tkn.GetJsonToken(json) as JArray;
  }

  public static string GetJsonString(this JToken tkn, string json) {
    if (TryGetElement(tkn, json, out JToken child)) {
      // A missing key yields an empty string, so TryGetJsonInt and TryGetJsonLong return false for
      // it.
      return child.Value<string>();
    }

    return string.Empty;
  }

  public static bool TryGetJsonInt(this JToken tkn, string json, out int result) {
    return int.TryParse(tkn.GetJsonString(json), out result);
  }

  public static bool TryGetJsonLong(this JToken tkn, string json, out long result) {
    return long.TryParse(tkn.GetJsonString(json), out result);
  }

  public static bool HasJsonKey(this JToken tkn, string json) {
    JObject json1 = tkn as JObject;
    // ContainsKey matches case-sensitively, so it can return false where GetJsonToken finds the
    // member.
    return json1!=null && json1.ContainsKey(json);
  }

  public static T DeserializeJson<T>(string content, IBasicLogger logger = null, TaskStatusAccumulator status = null, bool fillName = false)
  {
    JsonSerializerSettings settings = new JsonSerializerSettings();
    settings.Error += (sender, args) =>
    {
      var currentError = args.ErrorContext;
      // Marking the error handled lets deserialization continue past the failing member, so the
      // result may be only partly filled.
      currentError.Handled = true;

      // With fillName set, errors are neither counted nor logged as errors, only traced.
      if (!fillName)
      {
        status?.FailureOccurred();
      }

      if (logger == null)
      {
        return;
      }

      if (!fillName)
      {
        logger.LogError(currentError.Error.Message);
      }
      
      logger.Trace($"", ExceptionHelper.FormatException(currentError.Error));

    };
    
    return JsonConvert.DeserializeObject<T>(content, settings);
  }
}
