/*
 * Recognizes one messenger's database during a file scan. LoadProfiles yields a single profile
 * when the file's name matches DatabaseFileName and the file holds every table in requiredTables,
 * and yields nothing otherwise; GetMessengerType gives those profiles their type.
 */
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;
using System.Data.SQLite;

internal sealed class TimMessengerAnalyzer : MessengerSearcherAltBase
{
    internal const string DatabaseFileName = "db.sqlite";
    internal const string MessageTableName = "TIMMessageORM";
    internal const string ParticipantTableName = "TIMParticipantORM";
    internal const string ConfigTableName = "TIMConfigORM";
    /// <summary>
    /// Filled by the constructor with literals equal to the three table-name constants, so changing
    /// a constant does not change this check.
    /// </summary>
    private readonly string[] requiredTables;

    public override MessengerType
        GetMessengerType()
    {
        return MessengerType.Tim;
    }

    protected override IEnumerable<ImProfile>
        LoadProfiles(IVolume context,
        Fennetor.IO.DirectoryInfo directory,
        Fennetor.IO.FileInfo rootFile,
        IList<string> filters,
        int depth,
        IList<IProfile> existingProfiles,
        ITaskLogger options)
    {
        // The && short-circuits, so the table lookup runs only for files whose name already
        // matches.
        if (
          NameMatcher.AreEqual(
            DatabaseFileName,
            rootFile.Name)
          && SqliteDatabase.FileContainsAllTables(
            rootFile,
            requiredTables,
            options))
        {
          // The enclosing directory's name is passed on; the other three string arguments are
          // empty.
          yield return
              ImProfileFactory.CreateFromFile
              (this,
              rootFile,
              context,
              directory.Name,
              "",
              "",
              "");
        }
    }

    public
        TimMessengerAnalyzer()
    {
      requiredTables =
          new string[]
          {
                "TIMMessageORM",
                "TIMParticipantORM",
                "TIMConfigORM"
          };
    }
}
