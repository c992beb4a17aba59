/*
 * Parses an INI-style text file into a dictionary that maps each section name to its key/value
 * pairs. The text is split on "[name]" header lines. Each section body is then scanned line by
 * line for "key=value" entries, and each value is trimmed. Both regexes are rebuilt in every
 * constructor call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Fennetor.IO;

public sealed class IniFile : Dictionary<string, Dictionary<string, string>>
{
    #region Constructors

    public IniFile(FileInfo peFile)
    {
        _versionKeyValuePair = new Regex("(?m)^\\[([^\\]\\r\\n]+)\\]", OptionStandard);
        _versionValues =
            new Regex("^([^=\\r\\n]+)=([^\\r\\n]*)", OptionsForValues);
        using (var buffer = peFile.OpenRead())
        {
            if (buffer == null) return;
            // The header pattern has a capture group, so Split returns the text before the first
            // header, then alternating name and body. "a=1\n[S]\nx=2" gives ["a=1\n", "S",
            // "\nx=2"], and index+1 is always in range.
            var key = _versionKeyValuePair.Split(
                new StreamReader(buffer).ReadToEnd());
            for (var index = _indexAfterPeVersionKey; index < key.Length; index += 2)
            {
                Dictionary<string, string> keyValuePairs;
                // Repeated section names merge into one dictionary.
                if (ContainsKey(key[index])) keyValuePairs = this[key[index]];
                else
                {
                    keyValuePairs = new Dictionary<string, string>();
                    Add(key[index], keyValuePairs);
                }

                // The key is everything before the first '=' and is not trimmed. A repeated key
                // keeps its last value.
                foreach (var subKeyValueMatch in
                    _versionValues.Matches(key[index + _indexAfterSubKeyName])
                        .Cast<Match>())
                    keyValuePairs[subKeyValueMatch.Groups[_indexSubKeyName].Value] =
                        subKeyValueMatch.Groups[_indexSubKeyValue].Value
                            .Trim();
            }
        }
    }

    #endregion

    #region Private Fields

    private const RegexOptions OptionStandard = RegexOptions.Compiled | RegexOptions.CultureInvariant;

    private const RegexOptions OptionsForValues = RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.CultureInvariant;

    private const int _indexAfterPeVersionKey = 1;

    private const int _indexAfterSubKeyName = 1;

    private const int _indexSubKeyName = 1;

    private const int _indexSubKeyValue = 2;

    private static Regex _versionKeyValuePair;

    private static Regex _versionValues;

    #endregion
}
