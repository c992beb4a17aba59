/*
 * Pulls a latitude and longitude, plus a zoom level or altitude, out of links whose text contains
 * "google." followed by "/maps", taken from browser history URLs, typed URLs, favorites and top
 * sites, and turns them into GeolocationData records. Each public entry point passes a private
 * parser to SafeInvoker.GetWithLogger, with a logger cast from AppServices.SecondaryStore. Every
 * parser sends its link through TryParseCoordinates. That method finds where the coordinate text
 * starts and reads the numbers with ParseDouble, which is driven by the NextState character state
 * machine, and with ParseInt. The parsers then create the record with a section code and timestamp
 * that depend on the source, and fill in the id and description. A failed parse at any step yields
 * null.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Linq;
using EvidenceCenter;
using Fennetor.IO;
using Fennetor.Core.Logging;
using EvidenceCenter.DataModel;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Geolocation;

public static class GeolocationExtractor
{
    private const char AtSign = '@';
    /// <summary>
    /// Used whenever the value after the coordinates is not followed by 'z'. This includes every
    /// "ll=" and "q=" link, which carry no third value.
    /// </summary>
    private const int DefaultZoom = 10;

    public static GeolocationData GetLocationFromUrl(IBrowserProfile profile, IUrl url)
    {
        return SafeInvoker.GetWithLogger<GeolocationData>((IBasicLogger)AppServices.SecondaryStore, () => ParseUrl(profile, url), null, null, null);
    }

    public static GeolocationData GetLocationFromTypedUrl(IBrowserProfile profile, ITypedUrl url)
    {
        return SafeInvoker.GetWithLogger<GeolocationData>((IBasicLogger)AppServices.SecondaryStore, () => ParseTypedUrl(profile, url), null, null, null);
    }

    public static GeolocationData GetLocationFromFavorite(IBrowserProfile profile, IFavorite fav)
    {
        return SafeInvoker.GetWithLogger<GeolocationData>((IBasicLogger)AppServices.SecondaryStore, () => ParseFavorite(profile, fav), null, null, null);
    }

    public static GeolocationData GetLocationFromTopSite(IBrowserProfile profile, ITopSite topSite)
    {
        return SafeInvoker.GetWithLogger<GeolocationData>((IBasicLogger)AppServices.SecondaryStore, () => ParseTopSite(profile, topSite), null, null, null);
    }

    private static GeolocationData ParseTopSite(IProfile profile, ITopSite topSite)
    {
        double l = 0;
        double a = 0; double p = 0; int e = 0;
        // The lambdas write into the locals l, a, p and e. TryParseCoordinates calls them only
        // after the whole parse succeeds, so a failed parse never leaves partial values.
        if (!TryParseCoordinates(topSite.Url, (x) => l = x, (x) => a = x, (x) => p = x, (x) => e = x))
            return null;

        // Top sites have no timestamp here, so default(DateTime) is passed.
        GeolocationData ret = GeolocationData.CreateFromCoordinatesAtTimeOrigin(l, a, default(DateTime), ReportSection.Code12, profile);
        if (ret == null)
            return null;

        // Altitude p is nonzero only for links ending in "NNm". Zoom e is 10 unless the link ends
        // in "NNz".
        ret.Altitude = p;
        ret.Zoom = e;
        ret.ForeignId = topSite.Id;
        ret.Description = topSite.Url;
        return ret;
    }

    private static GeolocationData ParseFavorite(IBrowserProfile profile, IFavorite fav)
    {
        double l = 0;
        double a = 0;
        double p = 0; int e = 0;
        if (!TryParseCoordinates(fav.Link, (x) => l = x, (x) => a = x, (x) => p = x, (x) => e = x))
            return null;

        // A favorite that was never accessed falls back to default(DateTime).
        GeolocationData ret = GeolocationData.CreateFromCoordinatesAtTimeOrigin(l, a, fav.LastAccessedTime ?? default(DateTime), ReportSection.Code4, profile);
        if (ret == null)
            return null;

        ret.Altitude = p;
        ret.Zoom = e;
        ret.ForeignId = fav.Id;
        ret.Description = fav.Link;
        return ret;
    }

    private static GeolocationData ParseUrl(IBrowserProfile profile, IUrl url)
    {
        GeolocationData ret = null;
        // ParseLocation stamps DateParser.DefaultValue(). That stamp is replaced here by the visit
        // time when one exists.
        if ((ret = ParseLocation(profile, ((FavoriteRecord)url).GetLink())) != null)
        {
            ret.LastTimeUtc = url.LastVisitTimeUtc ?? DateParser.DefaultValue();
            ret.ParentType = KeyAbstractionType.Link;
            ret.ForeignId = url.Id;
            return ret;
        }
        return null;
    }

    private static GeolocationData ParseTypedUrl(IBrowserProfile profile, ITypedUrl url)
    {
        // Unlike ParseUrl, this keeps the DateParser.DefaultValue() timestamp set by ParseLocation
        // and overrides only ParentType and ForeignId.
        GeolocationData ret = ParseLocation(profile, ((FavoriteRecord)url).GetLink());
        if (ret != null)
        {
            ret.ParentType = KeyAbstractionType.TypedUrl;
            ret.ForeignId = url.Id;
        }
        return ret;
    }

    private static GeolocationData ParseLocation(IBrowserProfile profile, string uriString)
    {
        // Empty strings are stopped here, because TryParseCoordinates rejects only null.
        if (string.IsNullOrEmpty(uriString))
            return null;

        double l = 0;
        double a = 0;
        double p = 0; int e = 0;
        if (!TryParseCoordinates(uriString, (x) => l = x, (x) => a = x, (x) => p = x, (x) => e = x))
            return null;

        // Both URL kinds share Code14. ParseUrl and ParseTypedUrl tell them apart afterwards
        // through ParentType.
        GeolocationData ret = GeolocationData.CreateFromCoordinatesAtTimeOrigin(l, a, DateParser.DefaultValue(), ReportSection.Code14, profile);
        if (ret == null)
            return null;

        ret.Altitude = p;
        ret.Zoom = e;
        ret.Description = uriString;
        return ret;
    }

    /// <summary>
    /// Returns false, without calling any setter, unless a coordinate pair is found. On success it
    /// calls all four setters in the order latitude, longitude, zoom, altitude.
    /// </summary>
    private static bool TryParseCoordinates(string uriString, Action<double> setLatitude, Action<double> setLongitude,
        Action<double> setAltitude, Action<int> setZoom)
    {
        if (uriString == null)
            return false;

        const string googleStr = "google.";
        // Each search starts after the previous match, so "/maps" must follow "google." and the
        // coordinates must follow "/maps". For example, "maps.google.com/?q=1,2" fails because no
        // "/maps" comes after "google.".
        int googleStrInd = uriString.IndexOf(googleStr, StringComparison.InvariantCultureIgnoreCase);
        if (googleStrInd == -1)
            return false;

        int mapsIndex = uriString.IndexOf("/maps", googleStrInd + googleStr.Length, StringComparison.InvariantCultureIgnoreCase);
        if (mapsIndex == -1)
            return false;

        // Coordinates stored after '@' symbol: "@x.y,z.a,NNz" (zoom) or "@x.y,z.a,NNm" (altitude)
        int atInd = uriString.IndexOf(AtSign.ToString(CultureInfo.InvariantCulture), mapsIndex + "/maps".Length,
            StringComparison.InvariantCultureIgnoreCase);
        Triple<double, double, double> coordinates = null;
        char unit = ' ';
        if (atInd != -1)
        {
            coordinates = ParseCoordinatesWithUnit(uriString, atInd, ref unit);
        }
        else
        {
            // Coordinates stored after "ll=" or "q=" keyword: "x.y,z.a"
            const string llStr = "ll=";
            int ind = uriString.IndexOf(llStr, mapsIndex + "/maps".Length,
                StringComparison.InvariantCultureIgnoreCase);
            int startInd = -1;
            if (ind != -1)
            {
                startInd = ind + llStr.Length;
            }
            else
            {
                // "q=" is consulted only when no "ll=" exists after "/maps". For example,
                // "google.com/maps?q=48.85,2.35" gives latitude 48.85, longitude 2.35, zoom 10 and
                // altitude 0.
                var q = uriString.IndexOf("q=", mapsIndex + "/maps".Length, StringComparison.InvariantCultureIgnoreCase);
                if (q != -1)
                    startInd = q + "q=".Length;
            }

            if (startInd != -1)
            {
                var doublesPart = ParseCoordinatePair(uriString, ref startInd);
                // A malformed pair after "ll=" fails the whole parse at once; the "q=" form is not
                // tried as a fallback.
                if (doublesPart == null)
                    return false;

                coordinates = new Triple<double, double, double>(doublesPart.Item1, doublesPart.Item2, 0);
            }
        }

        if (coordinates == null)
            return false;

        // Worked examples: "@48.85,2.35,15z" gives zoom 15 and altitude 0, while
        // "@48.85,2.35,300m" gives altitude 300 and zoom 10.
        double value = coordinates.Third;
        int zoom = unit.Equals('z') ? (int)value : DefaultZoom;
        double altitude = unit.Equals('m') ? value : 0;
        setLatitude(coordinates.First);
        setLongitude(coordinates.Second);
        setZoom(zoom);
        setAltitude(altitude);
        return true;
    }

    private static Triple<double, double, double> ParseCoordinatesWithUnit(string str, int ind, ref char unit)
    {
        // Skips the '@' so the state machine starts on the first digit or '-'.
        int index = ind + 1;
        var doublesPart = ParseCoordinatePair(str, ref index);
        if (doublesPart == null)
            return null;

        // ParseCoordinatePair leaves index on the character that ended the longitude, which must
        // be a comma.
        if (index >= str.Length)
            return null;

        char delim = str[index];
        if (delim != ',')
            return null;

        if (index >= str.Length - 1)
            return null;

        // Zoom or altitude after x.y,z.a
        index++;
        // For "15.5z", ParseInt reads 15 and unit becomes '.', so the caller falls back to zoom
        // 10. If no digits follow the comma, the value is 0 and unit is the character right after
        // the comma.
        var zoomNull = ParseInt(str, ref index);
        int zoom = zoomNull != null ? zoomNull.Value : 0;
        unit = str[index];
        return new Triple<double, double, double>(doublesPart.Item1, doublesPart.Item2, zoom);
    }

    /// <summary>
    /// Reads "lat,lon" starting at ind. On success ind points at the character just after the
    /// second number, for example the comma in "48.85,2.35,15z".
    /// </summary>
    private static Tuple<double, double> ParseCoordinatePair(string str, ref int ind)
    {
        var d1 = (ParseDouble(str, ref ind));
        if (d1 == null)
            return null;

        // At least one character must follow the first number, so a lone "48.85," is rejected
        // before the second number is read.
        if (ind >= str.Length - 1)
            return null;

        char delim = str[ind];
        if (delim != ',')
            return null;

        ind++;
        var d2 = (ParseDouble(str, ref ind));
        if (d2 == null)
            return null;

        return new Tuple<double, double>(d1.Value, d2.Value);
    }

    /// <summary>
    /// Scans with the NextState machine from ind. A number is returned when the scan stops in
    /// the Invalid state, which means a non-digit ended an accepted number such as "-12" or "12.5",
    /// or when the string ends right after such a number. If the form is malformed (e.g. "1."
    /// followed by a non-digit or by the end of the string), the result is null.
    /// </summary>
    private static double? ParseDouble(string str, ref int ind)
    {
        var latType = CoordinateState.Start;
        StringBuilder resstr = new StringBuilder();
        while (ind < str.Length)
        {
            // When a final state is reached, ind is not advanced, so it stays on the terminating
            // character for the caller to check.
            latType = NextState(latType, str[ind], resstr);
            if (IsFinalState(latType))
                break;

            ind++;
        }

        // Digits and Text are accepted here only when the string ended right after a number. Start
        // means ind was already at the end, and together with Sign and Exponent it yields null.
        if (latType != CoordinateState.Invalid && latType != CoordinateState.Digits && latType != CoordinateState.Text)
            return null;

        // A freshly constructed NumberFormatInfo is culture-independent, so "." is read as the
        // decimal point whatever the thread culture is.
        NumberFormatInfo provider = new NumberFormatInfo { CurrencyDecimalSeparator = "." };
        return Convert.ToDouble(resstr.ToString(), provider);
    }

    private static bool IsFinalState(CoordinateState resultType)
    {
        return (resultType == CoordinateState.Invalid || resultType == CoordinateState.Error);
    }

    /// <summary>
    /// Only accepted characters are appended. Start takes a digit or '-', Sign needs a digit,
    /// Digits takes more digits or one '.', which leads to Exponent, and Exponent needs a digit,
    /// which leads to Text. A leading '+' or an 'e' exponent therefore ends in Error or Invalid.
    /// </summary>
    private static CoordinateState NextState(CoordinateState type, char chr, StringBuilder strBuilder)
    {
        switch (type)
        {
            case CoordinateState.Start:
                if (char.IsDigit(chr))
                {
                    strBuilder.Append(chr);
                    return CoordinateState.Digits;
                }
                else if (chr.Equals('-'))
                {
                    strBuilder.Append(chr);
                    return CoordinateState.Sign;
                }
                return CoordinateState.Error;
            case CoordinateState.Sign:
                if (char.IsDigit(chr))
                {
                    strBuilder.Append(chr);
                    return CoordinateState.Digits;
                }
                return CoordinateState.Error;
            case CoordinateState.Digits:
                if (char.IsDigit(chr))
                {
                    strBuilder.Append(chr);
                    return CoordinateState.Digits;
                }
                else if (char.Equals(chr, '.'))
                {
                    strBuilder.Append(chr);
                    return CoordinateState.Exponent;
                }
                return CoordinateState.Invalid;
            case CoordinateState.Exponent:
                if (char.IsDigit(chr))
                {
                    strBuilder.Append(chr);
                    return CoordinateState.Text;
                }
                return CoordinateState.Error;
            case CoordinateState.Text:
                if (char.IsDigit(chr))
                {
                    strBuilder.Append(chr);
                    return CoordinateState.Text;
                }
                return CoordinateState.Invalid;
            default:
                // Invalid and Error are never passed back in, because ParseDouble stops as soon as
                // it reaches one of them.
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Reads a run of digits and leaves ind on the first non-digit. With no digits it returns null
    /// and ind is unchanged. Convert.ToInt32 throws OverflowException for a run beyond the int
    /// range.
    /// </summary>
    private static int? ParseInt(string str, ref int ind)
    {
        StringBuilder sbuf = new StringBuilder();
        while (ind < str.Length)
        {
            if (!char.IsDigit(str[ind]))
                break;

            sbuf.Append(str[ind]);
            ind++;
        }
        if (sbuf.Length == 0)
            return null;

        return Convert.ToInt32(sbuf.ToString());
    }

    private enum CoordinateState
    {
        Start,
        Sign,
        Digits,
        Exponent,
        Text,
        Invalid,
        Error,
    }
}
