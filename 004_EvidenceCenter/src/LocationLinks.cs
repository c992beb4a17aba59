/*
 * Pulls geolocation data out of evidence objects, and parses and formats coordinate text.
 * ReadLocations walks the objects lazily. It takes one best location from a geofence record, or
 * else yields a database item's non-null locations. Labeled map text and prefixed links strip
 * their wrappers and pass the comma-separated rest to TryParseLocationText. That method orders the
 * two parts and hands them to TryParseCoordinatePair. Both formatting methods go through
 * GeolocationToString and differ only in the formatters they pass for each coordinate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using EvidenceCenter.Base.Geolocation;

// ReSharper disable once CheckNamespace
public static class LocationLinks
{
    #region Constants

    private const char CoordinatesSeparator = ',';
    public const string LastKnownLocationLabel = "[LAST KNOWN USER LOCATION]";
    public const string TrackMapLabel = "[TRACK MAP]";
    private const string prefix = "; ";
    private const string RecordMapLinkPrefix = "https://maps.google.com/maps";
    private const string RecordMapLinkPrefix2 = "https://www.google.com/maps/search/?api=1&query=";
    private const char RecordMapLinkLineSeparator = '\n';
    private const string RecordMapLinkCoordinatesPrefix = "q=(";
    private const string RecordMapLinkCoordinatesPostfix = ")";
    private const string RecordMapLinkDash = "-";

    #endregion

    #region Operations

    /// <summary>
    /// This is a deferred iterator, so nothing is read until enumeration. An object that is neither
    /// a geofence record nor a database item yields nothing.
    /// </summary>
    public static IEnumerable<IGeolocationData> ReadLocations(IEnumerable<object> evidenceObjects)
    {
        foreach (IKeyAbstraction evidenceObject in EnumerableExtensions.AsLazySequence(evidenceObjects))
        {
            IGeolocationData geolocation = GetGeoFenceLocation(evidenceObject as GeoFenceRecord);
            // A geofence record with data yields only its best entry, and continue skips the item
            // path for that object.
            if (geolocation != null)
            {
                yield return geolocation;
                continue;
            }

            foreach (var loc in GetItemLocations(evidenceObject as IDatabaseItem))
            {
                yield return loc;
            }
        }
    }

    private static IGeolocationData GetGeoFenceLocation(GeoFenceRecord record)
    {
        if (record == null)
        {
            return null;
        }

        // The count check keeps BestGeolocationData from running on an empty record. An empty
        // record returns null, so the caller falls through to the item path.
        if (record.CountGeolocationData() > 0)
        {
            return record.BestGeolocationData();
        }

        return null;
    }

    private static IEnumerable<IGeolocationData> GetItemLocations(IDatabaseItem item)
    {
        IEnumerable<IGeolocationData> locations = item != null ? item.GetGeolocationData() : null;

        // A null item or a null collection becomes an empty sequence, and null entries are
        // dropped.
        return (locations ?? Enumerable.Empty<IGeolocationData>()).Where(loc => loc != null);
    }

    public static bool TryParseCoordinatePair(string latitudeText, string longitudeText, out GeolocationSource geoLocation)
    {
        double? latitude;
        double? longitude;

        bool latitudeParsed = TryParseCoordinate(latitudeText, out latitude);
        bool longitudeParsed = TryParseCoordinate(longitudeText, out longitude);

        geoLocation = new GeolocationSource(latitude, longitude, string.Empty);
        // Each coordinate is parsed on its own. The result is true when at least one of them
        // parsed, and the non-short-circuit | makes sure both are tried. A coordinate that fails
        // stays null, so callers should check HasCoordinates.
        return latitudeParsed | longitudeParsed;
    }

    private static bool TryParseCoordinate(string text, out double? value)
    {
        double parsed;
        if (NumericHelpers.TryParseDouble(text, out parsed))
        {
            value = parsed;
            return true;
        }

        value = null;
        return false;
    }

    public static bool TryParseLocationText(string geoData, bool latitudeFirst, out GeolocationSource geoLocation)
    {
        geoLocation = new GeolocationSource();

        if (string.IsNullOrWhiteSpace(geoData))
        {
            return false;
        }

        // Only the first two parts are used. For example, "12.5,-3.25,7" gives "12.5" and "-3.25",
        // while "12.5" alone has one part and is rejected.
        string[] coords = geoData.Split(CoordinatesSeparator);
        if (coords.Length < 2)
        {
            return false;
        }

        if (latitudeFirst)
        {
            return TryParseCoordinatePair(coords[0], coords[1], out geoLocation);
        }

        // With latitudeFirst false, "12.5,-3.25" gives latitude -3.25 and longitude 12.5.
        return TryParseCoordinatePair(coords[1], coords[0], out geoLocation);
    }

    public static bool HasCoordinates(this IGeolocationData geolocation)
    {
        return geolocation.Latitude != null && geolocation.Longitude != null;
    }

    public static string FormatCoordinates(IGeolocationData geolocation)
    {
        return GeolocationToString(geolocation, CoordinateConverter.FormatValue, CoordinateConverter.FormatWithDefaults);
    }

    public static string FormatPlainCoordinates(IGeolocationData geolocation)
    {
        return GeolocationToString(geolocation, CoordinateToString, CoordinateToString);
    }

    private static string CoordinateToString(double? value)
    {
        if (value == null)
        {
            // A missing coordinate is written as the string ProfileHolder returns for index 1, not
            // as a number.
            return ProfileHolder.DecodeString("", 1);
        }

        return TextUtil.ToInvariantString(value);
    }

    private static string GeolocationToString(IGeolocationData geolocation, Func<double?, string> latitudeFormatter, Func<double?, string> longitudeFormatter)
    {
        if (geolocation == null)
        {
            return string.Empty;
        }

        // The parts are joined with "; " in the order description, latitude, longitude.
        var parts = new string[]{
                geolocation.Description,
                latitudeFormatter(geolocation.Latitude),
                longitudeFormatter(geolocation.Longitude)
            };

        return TextUtil.Join(prefix, parts);
    }

    public static bool TryParsePrefixedLocation(string exifGeoLink, out GeolocationSource geoLocation)
    {
        // When this method fails early, geoLocation stays null. The other parse methods hand back
        // an empty GeolocationSource instead.
        geoLocation = null;

        string exifText = TextUtil.UrlDecode(exifGeoLink, (Encoding)null);

        if (string.IsNullOrWhiteSpace(exifText))
        {
            return false;
        }

        string linkPrefix = ProfileHolder.DecodeString("", 17);

        if (!TextUtil.StartsWith(exifText, linkPrefix))
        {
            return false;
        }

        // The text after the prefix is read latitude first.
        return TryParseLocationText(exifText.Substring(linkPrefix.Length), true, out geoLocation);
    }

    public static bool TryParseLabeledText(string recordText, out GeolocationSource geoLocation)
    {
        geoLocation = new GeolocationSource();

        if (string.IsNullOrWhiteSpace(recordText))
        {
            return false;
        }

        var description = string.Empty;
        var geoLink = string.Empty;

        // Scanning stops at the first line that starts with the search-link prefix. For example,
        // if the text after that prefix is "q=(10.5,20.25)", the steps below cut it down to
        // "10.5,20.25".
        var lines = recordText.Split(RecordMapLinkLineSeparator);
        for (var i = 0; i < lines.Length; i++)
        {
            var line = lines[i];

            if (TextUtil.StartsWith(line, RecordMapLinkPrefix2))
            {
                geoLink = line.Substring(RecordMapLinkPrefix2.Length);
                break;
            }

            // The description becomes the first non-blank line that comes before the link line.
            if (string.IsNullOrWhiteSpace(description))
            {
                description = line;
            }
        }

        if (string.IsNullOrWhiteSpace(geoLink))
        {
            return false;
        }

        int index = TextUtil.IndexOf(geoLink, RecordMapLinkCoordinatesPrefix, 0);

        if (index < 0)
        {
            return false;
        }

        geoLink = geoLink.Substring(index + RecordMapLinkCoordinatesPrefix.Length);

        index = TextUtil.IndexOf(geoLink, RecordMapLinkCoordinatesPostfix, 0);

        // Using <= 0 here rejects both a missing closing parenthesis and the empty case "q=()".
        if (index <= 0)
        {
            return false;
        }

        geoLink = geoLink.Substring(0, index);

        if (!TryParseLocationText(geoLink, true, out geoLocation))
        {
            return false;
        }

        // The collected description is assigned to p only after the coordinates have parsed.
        geoLocation.p = description;
        return true;
    }

    #endregion
}
