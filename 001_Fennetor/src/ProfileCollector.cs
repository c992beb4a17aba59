/*
 * Detects a messenger profile from one file: LoadProfiles yields at most one profile, and only
 * when the file name matches and the file is an SQLite database holding both required tables.
 * GetMessengerType gives the fixed type for those profiles.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ProfileCollector : MessengerSearcherAltBase
{
    private const string DatabaseFileName = "base.db";

    internal const string EventTableName = "fact_event";

    internal const string AccountTableName = "d_account";

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
    {
        // The cheap name check runs first, so other files are never opened as databases.
        if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 18), file.Name))
        {
            yield break;
        }
        // Both table names must be present; if either is missing, nothing is yielded.
        if (!SqliteDatabase.FileContainsAllTables(file, new string[] { ProfileHelper.TransformText("", 18), ProfileHelper.TransformText("", 18) }, options))
        {
            yield break;
        }
        // Because this is an iterator, none of these checks run until the caller enumerates the
        // result.
        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Signal;
    }
}
