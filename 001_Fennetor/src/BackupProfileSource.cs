/*
 * Yields one SMS backup application profile for a directory when a file-name search in it finds at
 * least one match, and nothing otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class BackupProfileSource : ProfileSearcherBase<ApplicationProfile>
{
    protected override IEnumerable<ApplicationProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (directory.GetFileNames(ProfileHelper.TransformText("", 0)).Any() || directory.GetFileNames(ProfileHelper.TransformText("", 0)).Any())
        {
            // The profile records the directory's full path and this searcher's display name.
            yield return new ApplicationProfile(ApplicationType.SmsBackup, this, directory.FullName, DisplayName);
        }
    }

    internal const string SmsBackupPattern = "*_sms_backup";

    internal const string MmsBackupPattern = "*_mms_backup";
}
