/*
 * Translates OptionKind values into fixed display labels and parses those labels back, so each of
 * the five named kinds round-trips through GetLabel and then ParseMethod.
 */
using System;

public static class MethodLabels
{
    // *** Constants
    const string EmailLabel = "Email";
    const string SmsLabel = "Sms";
    const string SpecialApplicationLabel = "Special application";
    const string WindowsPcLabel = "Windows PC";
    const string SecurityKeyLabel = "Security key";

    public const string UnknownMethodLabel = "Unknown method";

    [NonSerialized]
    internal static string Note;

    /// <summary>
    /// Any kind without a case here, such as Experimental, falls to the default branch and gets
    /// UnknownMethodLabel.
    /// </summary>
    public static string GetLabel(OptionKind kind)
    {
        switch (kind)
        {
            case OptionKind.Custom:
                return WindowsPcLabel;
            case OptionKind.Standard:
                return SmsLabel;
            case OptionKind.Legacy:
                return SecurityKeyLabel;
            case OptionKind.Basic:
                return EmailLabel;
            case OptionKind.Full:
                return SpecialApplicationLabel;
            default:
                return UnknownMethodLabel;
        }
    }

    /// <summary>
    /// The comparisons use string ==, which is exact and case-sensitive, so "sms" or null fall
    /// through to the final return.
    /// </summary>
    public static OptionKind ParseMethod(string label)
    {
        if (label == EmailLabel)
            return OptionKind.Basic;
        if (label == SmsLabel)
            return OptionKind.Standard;
        if (label == SpecialApplicationLabel)
            return OptionKind.Full;
        if (label == WindowsPcLabel)
            return OptionKind.Custom;
        if (label == SecurityKeyLabel)
            return OptionKind.Legacy;
        // Every unmatched label, including UnknownMethodLabel itself, maps to Experimental, so
        // GetLabel(Experimental) also round-trips.
        return OptionKind.Experimental;
    }
}
