/*
 * Yields a DjiGo profile for a directory whose name passes the check against the subclass's
 * GetLogFileName value and that holds at least one file matching that value followed by
 * FlightEncryptLog. A parent that passes the DJI_ check rejects the directory. Each directory
 * yields at most one profile.
 */
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Base class for DJI GO app logs.
/// </summary>
internal abstract class FlightLogProfileBase : ProfileProviderRoot
{
    private const string EncryptLogName = "FlightEncryptLog";

    protected override IEnumerable<DroneProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!NameMatcher.ContainsPatternStartsWith(directory.Name, GetLogFileName()))
            yield break;

        if (!directory.GetFileNames(GetLogFilePrefix()).Any())
            yield break;

        // Inside an iterator, the parent is disposed when enumeration ends or is disposed,
        // including after the early yield break.
        using (DirectoryInfo parent = directory.Parent)
        {
            if (parent != null && NameMatcher.ContainsPatternStartsWith(parent.Name, "DJI_"))
                yield break;

            yield return new DroneProfile(ApplicationType.DjiGo, this, directory.FullName, DisplayName);
        }
    }

    /// <summary>
    /// For "v5.2" this gives "v5.2FlightEncryptLog"; the literal repeats EncryptLogName.
    /// </summary>
    private string GetLogFilePrefix() => GetLogFileName() + "FlightEncryptLog";

    protected abstract string GetLogFileName();
}
