/*
 * Classifies a location's region string as one of five postal code formats and checks that a found
 * match stands alone in its text. Each full pattern joins an optional leading part, a space or
 * hyphen, and a required tail; all are anchored with ^ and $ and compiled once. Apply stores the
 * key of the first pattern matching the whole region, or State0; TryResolve looks only at the
 * characters around a match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Fennetor.IO;

public class PostalCodeSearch : PredefinedSearchBase2
{
    private const string UsStatePattern = "[a-z]{2}";

    private const string UsZipPattern = "\\d{5}(-\\d{4})?";

    private const string CanadaAreaPattern = "[abceghjklmnprstvxy]\\d[abceghjklmnprstvxy]";

    private const string CanadaUnitPattern = "\\d[abceghjklmnprstvxy]\\d";

    private const string UkOutwardPattern = "[a-z]{1,2}\\d[a-z\\d]";

    private const string UkInwardPattern = "\\d[abd-hjlnp-uw-z]{2}";

    private const string NetherlandsDigitsPattern = "[1-9]\\d{3}";

    /// <summary>
    /// The lookahead rejects the letter pairs sa, sd and ss; with IgnoreCase in CompiledPatterns,
    /// their upper-case forms are rejected too.
    /// </summary>
    private const string NetherlandsLettersPattern = "(?!sa|sd|ss)[a-z]{2}";

    private const string UsPostalCodePattern = "(" + UsStatePattern + "[ -])?" + UsZipPattern;

    private const string CanadaPostalCodePattern = "(" + CanadaAreaPattern + "[ -])?" + CanadaUnitPattern;

    private const string UkPostalCodePattern = "(" + UkOutwardPattern + "[ -])?" + UkInwardPattern;

    private const string NetherlandsPostalCodePattern = "(" + NetherlandsDigitsPattern + "[ -])?" + NetherlandsLettersPattern;

    private const string RussiaPostalCodePattern = "[1-6]\\d{5}";

    public static readonly Dictionary<ItemState, string> PatternsByCountry = new Dictionary<ItemState, string>
    {
        { ItemState.State1, UsPostalCodePattern },
        { ItemState.State2, CanadaPostalCodePattern },
        { ItemState.State3, UkPostalCodePattern },
        { ItemState.State4, NetherlandsPostalCodePattern },
        { ItemState.State5, RussiaPostalCodePattern }
    };

    /// <summary>
    /// Anchoring at both ends means any extra character, such as a trailing space, makes the string
    /// fail; IgnoreCase lets the lower-case classes accept capitals.
    /// </summary>
    private static readonly Dictionary<ItemState, Regex> CompiledPatterns = PostalCodeSearch.PatternsByCountry.ToDictionary(
        (KeyValuePair<ItemState, string> pair) => pair.Key, (KeyValuePair<ItemState, string> pair) => new Regex("^" + pair.Value + "$", RegexOptions.CultureInvariant | RegexOptions.Compiled | RegexOptions.IgnoreCase));

    [NonSerialized]
    internal string sourceText;

    [System.Runtime.CompilerServices.SpecialName]
    public override string Name()
    {
        return "Properties_Resources_PostalCodes";
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string Pattern()
    {
        return "Properties_Resources_SearchingForPostalCodes";
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsEnabled()
    {
        return false;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsActive()
    {
        return true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override PredefinedSearchEnum Preset()
    {
        return PredefinedSearchEnum.PostalCode;
    }

    public override void Apply(IOkatoLocation target)
    {
        target.SetCode(PostalCodeSearch.DetectCountry(target.Region()));
    }

    private static ItemState DetectCountry(string text)
    {
        // The first entry that matches wins, so a string fitting more than one format gets the key
        // that comes first in enumeration.
        foreach (KeyValuePair<ItemState, Regex> pair in CompiledPatterns)
        {
            if (pair.Value.IsMatch(text))
            {
                return pair.Key;
            }
        }
        return ItemState.State0;
    }

    public override bool TryResolve(string text, NameOrdinalPair location)
    {
        int end = location.Ordinal + location.Name.Length;
        // end is the index just past the match, e.g. ordinal 4 with name "12345" gives 9; a match
        // ending beyond the text is logged and rejected before any character is read.
        if (end > text.Length)
        {
            AppServices.SecondaryStore.LogError("Post code validation error: incorrect index in document text.");
            return false;
        }

        // A match at either edge of the text has no neighbour to check on that side, so only the
        // other side is checked.
        if (location.Ordinal == 0 && end == text.Length)
        {
            return true;
        }

        // char.IsSeparator is true only for Unicode space, line and paragraph separators, so a
        // match preceded by a letter, digit, tab or newline is rejected.
        if (location.Ordinal > 0 && !char.IsSeparator(text[location.Ordinal - 1]))
        {
            return false;
        }

        // Example: in "zip 12345 x" with ordinal 4 and end 9, text[3] and text[9] are spaces, so
        // the match is accepted.
        return end == text.Length || char.IsSeparator(text[end]);
    }
}
