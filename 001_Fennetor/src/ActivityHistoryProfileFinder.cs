/*
 * Recognises a Google Duo database. LoadProfiles is handed one candidate file at a time and yields
 * at most one ApplicationProfile, only when the file's name matches the expected database name and
 * the SQLite file holds the activity history table. The name check comes first, so the table
 * lookup runs only for files whose name already matches.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class ActivityHistoryProfileFinder : TypedProfileBase<ApplicationProfile>
{
    private const string DatabaseFileName = "tachyon.db";
    private const string ActivityHistoryTable = "activity_history";

    protected override IEnumerable<ApplicationProfile> LoadProfiles(
      IVolume context,
      Fennetor.IO.DirectoryInfo dir,
      Fennetor.IO.FileInfo file,
      IList<string> directoryStack,
      int currentStackDepth,
      IList<IProfile> kbProfiles,
      ITaskLogger options)
    {
        // Any other file yields nothing, so the caller gets an empty sequence rather than null.
        if (!NameMatcher.AreEqual(file.Name, DatabaseFileName))
            yield break;
        if (!SqliteDatabase.FileContainsTable(file, ActivityHistoryTable, options))
            yield break;
        // The volume is cast to IKeyAbstraction to supply its Id, and the cast throws if it does
        // not implement that interface.
        yield return new ApplicationProfile(ApplicationType.GoogleDuo, this, file.FullName, DisplayName, ((IKeyAbstraction)context).Id, DisplayName, false);
    }

    public override AnalyzerVersion Version
    {
        get
        {
            // A new AnalyzerVersion is built on each read.
            return new AnalyzerVersion()
            {
                Major = (short)170,
                Minor = (byte)0,
                Revision = 460579206,
                Build = (byte)0
            };
        }
    }
}
