/*
 * Builds a map web page from geolocation data. ProcessKeyAbstractions reads an HTML template from
 * the __geolocations folder beside the executable and copies its script and flag files into the
 * system temp folder. It then turns each key abstraction's located points into a bracketed entry.
 * FC-type abstractions each become their own colored track through BuildTrack, while all other
 * types are pooled by CollectPoints into one uncolored entry that goes last. A single point
 * counter and the records list are passed by reference through both helpers, so each point gets a
 * distinct sequential id across the whole page. The filled-in page is written to a unique temp
 * file, and its path is returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using EvidenceCenter.Base.Geolocation;

using Fennetor.Core.Logging;
using Fennetor.IO;

public static class GeolocationMapExport
{
    public const string GeolocationsFolder = "__geolocations";
    private const string HtmlExtension = ".html";
    private const string OpenStreetMapsName = "OpenStreetMaps";
    private const string OpenMapsFileName = "OpenMaps.html";
    private const string OlScriptName = "ol.js";
    private const string OlExtScriptName = "ol-ext.min.js";
    private const string FlagAFileName = "flag_A.png";
    private const string FlagBFileName = "flag_B.png";
    private const string PointsDataPlaceholder = "__pointsData__";
    private const string TrackFormat = "[{0}, [{1}], [{2}], [{3}], {4}]";
    /// <summary>
    /// Static cursor into TrackColors, shared by every call; it only grows, and the modulo in
    /// NextTrackColor wraps it, so the 15th track reuses Maroon (14 % 14 = 0).
    /// </summary>
    private static int colorIndex;
    private static readonly Color[] TrackColors = new Color[] { Color.Maroon, Color.Green, Color.Olive, Color.Navy, Color.Purple, Color.Teal, Color.Gray, Color.Silver, Color.Red, Color.Lime, Color.Yellow, Color.Blue, Color.Fuchsia, Color.Aqua };
    /// <summary>
    /// Distance below which BuildTrack treats a point as a repeat of the last kept point and drops
    /// it.
    /// </summary>
    private const double PointTolerance = 1.0E-06;

    private static string NextTrackColor() => ColorTranslator.ToHtml(TrackColors[colorIndex++ % TrackColors.Length]);
    private static void ResetTrackColors() => colorIndex = 0;

    private static string TemplateFolder => Fennetor.IO.Path.Combine(AppPaths.GetExecutableFolder(), GeolocationsFolder);

    /// <summary>
    /// Produces a page with no data: the placeholder is replaced by an empty string and the records
    /// list is discarded.
    /// </summary>
    public static string BuildMapPage() => ProcessKeyAbstractions(Enumerable.Empty<IKeyAbstraction>(), out _);

    public static string ProcessKeyAbstractions(IEnumerable<IKeyAbstraction> keyAbstractions, out IList<IContactRecord> records)
    {
        string path = Fennetor.IO.Path.Combine(TemplateFolder, "OpenStreetMaps.html");
        // When the template is missing, nothing is copied or written; the caller gets an empty
        // string as the path and an empty records list rather than null.
        if (!Fennetor.IO.File.Exists(path))
        {
            ((IBasicLogger) AppServices.SecondaryStore).LogMessage("__geolocations", System.Array.Empty<object>());
            records = new List<IContactRecord>();
            return string.Empty;
        }
        CopyMapResources();
        // Reset before any track is built, so each page's first track starts at Maroon whatever
        // earlier pages used.
        ResetTrackColors();
        string contents = Fennetor.IO.File.ReadAllText(path);
        // Counter threaded through BuildTrack and CollectPoints; with two FC inputs keeping 3 and
        // 2 points, ids run 0 to 2, then 3 to 4.
        int pointIndex = 0;
        records = new List<IContactRecord>();
        List<string> tracks = new List<string>();
        List<IContactRecord> points = new List<IContactRecord>();
        using (IEnumerator<IKeyAbstraction> enumerator = keyAbstractions.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                IKeyAbstraction current = enumerator.Current;
                if (current.KeyAbstractionType != KeyAbstractionType.FC)
                    points.AddRange(CollectPoints(current, ref pointIndex, ref records));
                else
                    tracks.Add(BuildTrack(current, ref pointIndex, ref records));
            }
        }
        // Non-FC points from every input are pooled into one entry, placed after all tracks, with
        // no color field.
        if (points.Count > 0)
        {
            string firstNames = string.Join("", points.Select(point => point.FirstName));
            string lastNames = string.Join("", points.Select(point => point.LastName));
            string ids = string.Join("", points.Select(point => string.Format("[{0}]", point.Id)));
            string pointsTrack = $"[{"__pointsData__"}, [{firstNames}], [{lastNames}], [{ids}], {""}]";
            tracks.Add(pointsTrack);
        }
        // Tracks are joined with no separator, and every placeholder occurrence in the template is
        // replaced in one pass; the inserted track text is not scanned again.
        if (tracks.Count > 0)
            contents = contents.Replace("__pointsData__", string.Join("", tracks));
        else
            contents = contents.Replace("__pointsData__", string.Empty);
        string outputPath = FileUtils.GetUniqueTempPath("OpenStreetMaps.html");
        Fennetor.IO.File.WriteAllText(outputPath, contents);
        return outputPath;
    }

    private static string BuildTrack(
      IKeyAbstraction keyAbstraction,
      ref int pointIndex,
      ref IList<IContactRecord> records)
    {
        List<IContactRecord> list = new List<IContactRecord>();
        foreach (IGeolocationData point in LocationLinks.ReadLocations(new IKeyAbstraction[1]
        {
            keyAbstraction
        }))
        {
            // Duplicates are judged only against the last kept point, so A, A, B, A keeps A, B, A;
            // for the first point, previous is null.
            IContactRecord lastRecord = list.LastOrDefault();
            IGeolocationData previous = lastRecord?.Geolocation;
            if (!LocationLinks.HasCoordinates(point))
                continue;
            if (point.IsWithinDistance(previous, PointTolerance))
                continue;
            IKeyAbstraction owner = GetOwner(keyAbstraction);
            list.Add(new PointEntry(pointIndex, point, owner));
            ++pointIndex;
        }
        string firstNames = string.Join("", list.Select(item => item.FirstName));
        string lastNames = string.Join("", list.Select(item => item.LastName));
        string ids = string.Join("", list.Select(item => string.Format("[{0}]", item.Id)));
        // Records are appended only after the whole track is built, which keeps them in id order.
        list.ForEach(new Action<IContactRecord>(records.Add));
        // Unlike the pooled points entry, each track ends with the next color from NextTrackColor.
        return $"[{"__pointsData__"}, [{firstNames}], [{lastNames}], [{ids}], {""}{NextTrackColor()}{""}]";
    }

    private static IEnumerable<IContactRecord> CollectPoints(
      IKeyAbstraction keyAbstraction,
      ref int pointIndex,
      ref IList<IContactRecord> records)
    {
        List<IContactRecord> points = new List<IContactRecord>();
        foreach (IGeolocationData geolocationData in LocationLinks.ReadLocations(new IKeyAbstraction[1]
        {
            keyAbstraction
        }))
        {
            // No de-duplication here, unlike BuildTrack: each point with coordinates is kept and
            // numbered.
            if (LocationLinks.HasCoordinates(geolocationData))
            {
                IKeyAbstraction owner = GetOwner(keyAbstraction);
                PointEntry entry = new PointEntry(pointIndex, geolocationData, owner);
                points.Add(entry);
                ++pointIndex;
            }
        }
        using (IEnumerator<IContactRecord> enumerator = points.GetEnumerator())
        {
            while (enumerator.MoveNext())
                records.Add(enumerator.Current);
        }
        return points;
    }

    /// <summary>
    /// Points are attributed to the abstraction's Parent when the abstraction is itself geolocation
    /// data with a parent; otherwise they are attributed to the abstraction itself.
    /// </summary>
    private static IKeyAbstraction GetOwner(IKeyAbstraction keyAbstraction)
    {
        IKeyAbstraction parent = (keyAbstraction as IGeolocationData)?.Parent;
        return parent ?? keyAbstraction;
    }

    private static void CopyMapResources()
    {
        string path1 = Fennetor.IO.Path.Combine(TemplateFolder, "ol.js");
        string path2 = Fennetor.IO.Path.Combine(TemplateFolder, "ol-ext.min.js");
        string path3 = Fennetor.IO.Path.Combine(TemplateFolder, "flag_A.png");
        string path4 = Fennetor.IO.Path.Combine(TemplateFolder, "flag_B.png");
        // All four files must exist; if any is missing, an error is logged and none are copied,
        // even those present.
        if (!Fennetor.IO.File.Exists(path1) || !Fennetor.IO.File.Exists(path2) || !Fennetor.IO.File.Exists(path3) || !Fennetor.IO.File.Exists(path4))
        {
            AppServices.PrimaryStore.LogError("ol.js", System.Array.Empty<object>());
            return;
        }
        string tempPath = Fennetor.IO.Path.GetTempPath();
        string path5 = Fennetor.IO.Path.Combine(tempPath, "ol.js");
        string path6 = Fennetor.IO.Path.Combine(tempPath, "ol-ext.min.js");
        string path7 = Fennetor.IO.Path.Combine(tempPath, "flag_A.png");
        string path8 = Fennetor.IO.Path.Combine(tempPath, "flag_B.png");
        // Copies already in the temp folder are left as they are, so changed template resources do
        // not replace ones copied earlier.
        if (!Fennetor.IO.File.Exists(path5))
            Fennetor.IO.File.Copy(path1, path5, false);
        if (!Fennetor.IO.File.Exists(path6))
            Fennetor.IO.File.Copy(path2, path6, false);
        if (!Fennetor.IO.File.Exists(path7))
            Fennetor.IO.File.Copy(path3, path7, false);
        if (!Fennetor.IO.File.Exists(path8))
            Fennetor.IO.File.Copy(path4, path8, false);
    }
}
