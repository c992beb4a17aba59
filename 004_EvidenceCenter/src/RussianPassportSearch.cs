/*
 * Stores on a location an Okato value read from the first two characters of its region string; the
 * remaining members return fixed identity and state values.
 */
using EvidenceCenter.Base.Search;
using System;

public class RussianPassportSearch : PredefinedSearchBase2
{
    [NonSerialized]
    internal string searchLabel;

    [System.Runtime.CompilerServices.SpecialName]
    public override string Name()
    {
        return "Properties_Resources_RussianPassports";
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string Pattern()
    {
        return "Properties_Resources_SearchingForRussianPassports";
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsEnabled()
    {
        return false;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsActive()
    {
        return false;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override PredefinedSearchEnum Preset()
    {
        return PredefinedSearchEnum.RuPassport;
    }

    public override void Apply(IOkatoLocation target)
    {
        target.SetOkato(ParseOkato(target.Region()));
    }

    private static Okato ParseOkato(string text)
    {
        if (text == null || text.Length < 2)
        {
            return Okato.Unknown;
        }

        // Reads the two characters as decimal digits by subtracting the code of '0' (48): "45…"
        // gives 4*10+5 = 45. Only values defined in Okato are returned; null, shorter or undefined
        // input yields Okato.Unknown.
        int code = (text[0] - 48) * 10 + (text[1] - 48);
        if (!Enum.IsDefined(typeof(Okato), code))
        {
            return Okato.Unknown;
        }

        return (Okato)code;
    }
}
