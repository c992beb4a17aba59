/*
 * Yields an SMS profile for a SQLite file found during a volume scan, based on its name and the
 * tables it contains. A file matching the first transformed name must contain every table in a
 * two-name list. A file matching only the second name must contain one table. Either way, each
 * call yields at most one profile, built by CreateProfile.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using DirectoryInfo = Fennetor.IO.DirectoryInfo;
using FileInfo = Fennetor.IO.FileInfo;

internal sealed class SmsProfileScanner : ApplicationAnalyzerBase
{
    internal const string MmsSmsDatabaseFile = "mmssms.db";

    private const string SmsDatabaseFile = "sms.db";

    internal const string SmsFolderName = "sms";

    internal const string SmsTableName = "sms_tb";

    internal const string PduFolderName = "pdu";

    protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
    {
        string name = file.Name;
        if (NameMatcher.AreEqual(name, ProfileHelper.TransformText("", 18)))
        {
            // The file must hold all tables in the list, not just one, or nothing is yielded.
            if (SqliteDatabase.FileContainsAllTables(file, new[] { ProfileHelper.TransformText("", 18), ProfileHelper.TransformText("", 18) }, options))
            {
                yield return CreateProfile(context, file);
            }
        }
        else if (NameMatcher.AreEqual(name, ProfileHelper.TransformText("", 18)) && SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 18), options))
        {
            yield return CreateProfile(context, file);
        }
    }

    /// <summary>
    /// Reports the kind of application that these profiles are tagged with.
    /// </summary>
    protected override ApplicationType GetApplicationKind()
    {
        return ApplicationType.Sms;
    }
}
