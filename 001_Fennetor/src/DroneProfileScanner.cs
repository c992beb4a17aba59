/*
 * Picks out log files during a scan and yields at most one DroneProfile per parent folder. A
 * static constructor builds two case-insensitive compiled regexes, and LoadProfiles uses them with
 * a name check to filter each file, then adds a profile to the shared profiles list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;

internal class DroneProfileScanner : TypedProfileBase<DroneProfile>
{
    static DroneProfileScanner()
    {
        FileNameRegex = new Regex(ProfileHelper.TransformText("", 18), RegexOptions.IgnoreCase | RegexOptions.Compiled);
        FolderNameRegex = new Regex(ProfileHelper.TransformText("", 18), RegexOptions.IgnoreCase | RegexOptions.Compiled);
    }

    /// <summary>
    /// Runs once per scanned file; the first check that fails ends the iterator with nothing
    /// yielded.
    /// </summary>
    protected override IEnumerable<DroneProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!NameMatcher.EndsWith(file.Name, "^\\d{2}_\\d{2}_\\d{2}.ulg"))
        {
            yield break;
        }
        if (!FileNameRegex.IsMatch(file.Name))
        {
            yield break;
        }
        if (!FolderNameRegex.IsMatch(directory.Name))
        {
            yield break;
        }
        using (DirectoryInfo parent = directory.Parent)
        {
            // The profile path is the matching folder's parent, or the folder itself when it has
            // no parent; for example, a file in A/B/C gives A/B.
            string folderPath = (parent == null) ? directory.FullName : parent.FullName;
            // Because profiles is shared across calls, a later file under the same parent finds
            // this DJI profile and yields nothing.
            if ((from DroneProfile dp in profiles.OfType<DroneProfile>()
                where dp.ApplicationType == ApplicationType.DJI && NameMatcher.AreEqual(dp.Path, folderPath)
                select dp).Any<DroneProfile>())
            {
                yield break;
            }
            DroneProfile droneProfile = new DroneProfile(ApplicationType.DJI, this, folderPath, DisplayName);
            // Adding the profile before yielding it lets the duplicate check see it on the next
            // file.
            profiles.Add(droneProfile);
            yield return droneProfile;
        }
    }

    private const string ApplicationFileSignature = "\\d{4}-\\d{2}-\\d{2}";

    private const string FileExtension = ".ulg";

    private const string LegacyFileSignature = "\\d{2}_\\d{2}_\\d{2}.ulg";

    [NonSerialized]
    private string path;

    private static readonly Regex FolderNameRegex;

    private static readonly Regex FileNameRegex;
}
