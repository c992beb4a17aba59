/*
 * Finds SIM identity data inside disk images and stores it on the disk source it came from.
 * TryReadSimData turns each disk and partition of a DiskSource into a directory view.
 * TryReadFirstValid then takes the first view that passes two tests. IsValidDirectory checks for a
 * 15-byte data/data/data marker at any depth of nested data folders, and TryReadSimInfo reads
 * values from a pvt subtree at the view or one data level below. On a match, the collected
 * key/value pairs are loaded into the source and saved.
 */
using Fennetor.IO;
using Fennetor.IO.Model;
using System.Collections.Generic;
using System.Linq;

public static class SimCardScanner
{
    #region const
    /// <summary>
    /// Name of each nesting level searched by ContainsValidFiles, IsValidDirectory and
    /// TryReadSimInfo.
    /// </summary>
    private const string subPath = "data";
    public const string DrmKey = "drm";
    public const string PvtKey = "pvt";
    public const string PvtSrlKey = "pvtsrl";
    public const string SrlNoKey = "srlno";
    public const string AhrhKey = "ahrh";
    /// <summary>
    /// Exact byte length a marker file must have for IsValidFile to return true.
    /// </summary>
    private const int incorrectLength = 15; 
    #endregion

    /// <summary>
    /// Collects up to five entries: the pvtsrl and srlno file texts, and number, icc_id and imsi
    /// from the first SimInfoReader record for pvt/srlno/ahrh/ahrh. Each value is added only when
    /// non-empty, and the method returns true only when at least one entry was found.
    /// </summary>
    private static bool ExtractPairingCodes(DirectoryInfo source, out IReadOnlyDictionary<string, string> properties)
    {
        properties = null;

        var incrotext = new Dictionary<string, string>();

        // A null source flows through each ?. lookup as null, so no file is read.
        using (var dirPvt = source?.GetDirectories(PvtKey).FirstOrDefault())
        {
            using (var dirPvtsrl = dirPvt?.GetDirectories(PvtSrlKey).FirstOrDefault())
            using (var fiPvtsrl = dirPvtsrl?.GetFiles(PvtSrlKey).FirstOrDefault())
            {
                if (fiPvtsrl?.Exists == true)
                {
                    var pvtsrlText = File.ReadAllText(fiPvtsrl);
                    if (!string.IsNullOrEmpty(pvtsrlText))
                        incrotext[PvtSrlKey] = pvtsrlText;
                }
            }

            using (var dirSrlno = dirPvt?.GetDirectories(SrlNoKey).FirstOrDefault())
            using (var fiSrlno = dirSrlno?.GetFiles(SrlNoKey).FirstOrDefault())
            {
                if (fiSrlno?.Exists == true)
                {
                    var srlnoText = File.ReadAllText(fiSrlno);
                    if (!string.IsNullOrEmpty(srlnoText))
                        incrotext[SrlNoKey] = srlnoText;
                }
            }
        }

        using (var dirPvtSim = source?.GetDirectories(PvtKey).FirstOrDefault())
        using (var dirSrlnoSim = dirPvtSim?.GetDirectories(SrlNoKey).FirstOrDefault())
        using (var dirAhrh = dirSrlnoSim?.GetDirectories(AhrhKey).FirstOrDefault())
        using (var fiAhrhd = dirAhrh?.GetFiles(AhrhKey).FirstOrDefault())
        using (var reader = new SimInfoReader(fiAhrhd))
        {
            // Only the first SIM record is used; with none, simInfo is null and all three keys are
            // left out.
            var simInfo = reader.GetSimInfos().FirstOrDefault();

            var number = simInfo?.number;
            if (!string.IsNullOrEmpty(number))
                incrotext["number"] = number;

            var iccId = simInfo?.icc_id;
            if (!string.IsNullOrEmpty(iccId))
                incrotext["icc_id"] = iccId;

            var imsi = simInfo?.imsi;
            if (!string.IsNullOrEmpty(imsi))
                incrotext["imsi"] = imsi;
        }

        // An empty dictionary is never handed out; properties stays null instead.
        if (incrotext.Count > 0)
            properties = incrotext;

        return properties != null && properties.Count > 0;
    }

    public static bool IsValidFile(FileInfo file)
    {
        if (file == null || !file.Exists)
            return false;

        // A 15-byte file passes; 14 or 16 bytes fail.
        return file.Length == incorrectLength;
    }

    /// <summary>
    /// Checks only the fixed path data/data/data (two directories, then a file) under imae.
    /// </summary>
    static public bool ContainsValidFiles(DirectoryInfo imae)
    {
        using (var data = imae?.GetDirectories(subPath).FirstOrDefault())
        using (var inner = data?.GetDirectories(subPath).FirstOrDefault())
        using (var fi = inner?.GetFiles(subPath).FirstOrDefault())
        {
            return IsValidFile(fi);
        }
    }

    public static bool IsValidDirectory(DirectoryInfo image)
    {
        if (image == null)
            return false;

        if (SimCardScanner.ContainsValidFiles(image))
            return true;
        
        // Recursion example: if image/data/data/data is not valid, the same test runs on
        // image/data, then on image/data/data, and so on, ending when no data subdirectory exists.
        using(var dir = image.GetDirectories(subPath).FirstOrDefault())
        {
            if (dir != null)
            {
                return IsValidDirectory(dir);
            }
            return false;
        }
    }

    public static bool TryReadSimInfo(DirectoryInfo source, out IReadOnlyDictionary<string, string> properties)
    {
        properties = null;

        // Tries source itself first, then only source/data; the second call replaces properties.
        if (ExtractPairingCodes(source, out properties))
            return true;

        using (var dir = source?.GetDirectories(subPath).FirstOrDefault())
        {
            return ExtractPairingCodes(dir, out properties);
        }
    }

    public static bool TryReadFirstValid(IEnumerable<DirectoryInfo> dirs, out IReadOnlyDictionary<string, string> properties)
    {
        properties = null;
        foreach (var dir in dirs)
        {
            // Each directory is disposed after its check, including the one that matched, because
            // return still leaves the using block.
            using (dir)
            {
                if (IsValidDirectory(dir) && TryReadSimInfo(dir, out properties))
                    return true;
            }
        }
        return false;
    }

    private static IReadOnlyCollection<IDisk> GetChildren(IVolume source)
    {
        var par  = new List<IDisk>();

        foreach (IDisk nm in source.Disks())
        {
            par.Add(nm);
            // The explicit element type makes foreach cast every partition to Snapshot, throwing
            // InvalidCastException for any other type.
            foreach (Snapshot item in nm.Partitions())
            {
                par.Add(item.GetFsInfo());
            }
        }

        return par;
    }

    public static bool TryReadSimData(IVolume source)
    {
        if(source is DiskSource directory)
        {
            IReadOnlyDictionary<string, string> properties = null;
            // Select is lazy, so directory views are created one at a time during
            // TryReadFirstValid and none after the first match.
            var dirs = GetChildren(directory).Select<IDisk, DirectoryInfo>(fi => DirectoryInfoModel.Create(fi.GetLocation(), 0UL, 0UL));
            if (TryReadFirstValid(dirs, out properties))
            {
                // Properties are loaded and saved only when a matching directory yielded data.
                directory.LoadProperties(properties);
                directory.Save();
                return true;
            }
        }
        return false;
    }

}
