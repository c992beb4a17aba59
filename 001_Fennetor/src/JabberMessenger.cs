/*
 * Two profile searchers that each report a messenger type and override LoadProfiles, which lazily
 * yields at most one profile for a given volume, directory and file. ConfigFilesAnalyzer yields a
 * profile built from the directory's full path and display name when the file name matches and the
 * directory listing holds exactly three matching names. LogsDbAnalyzer yields a profile built from
 * the directory when the file name matches and the file contains a given SQLite table, passing the
 * task logger along to the probe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ConfigFilesAnalyzer : MessengerSearcherAltBase
{
    internal const string ConfigFileName = "config.dat";
    internal const string SmsFileName = "smseab.dat";
    internal const string ArchiveFileName = "archives.dat";

    private const string ConversationsFileName = "aconv.dat";

    /// <summary>
    /// The paths, level and existing-profile arguments are not read here, so the result depends
    /// only on the file, its directory and the volume.
    /// </summary>
    protected override System.Collections.Generic.IEnumerable<ImProfile> LoadProfiles(IVolume context, Fennetor.IO.DirectoryInfo directory, Fennetor.IO.FileInfo file, System.Collections.Generic.IList<string> paths, int level, System.Collections.Generic.IList<IProfile> existingProfiles, ITaskLogger options)
    {
        // The file-name test runs first, so the directory is only listed when the name matches.
        if (NameMatcher.AreEqual(file.Name, "") && HasProfileFiles(directory))
        {
            yield return ImProfileFactory.CreateFromStrings(this, directory.FullName, this.DisplayName, context);
        }
    }

    private static bool HasProfileFiles(Fennetor.IO.DirectoryInfo directory)
    {
        // Counts listed names that satisfy any of the three comparisons and demands exactly three:
        // two matches, or four, both give false.
        return 3 == ((System.Collections.Generic.IEnumerable<string>)directory.GetFileNames("")).Count((string name) => NameMatcher.AreEqual(name, "") || NameMatcher.AreEqual(name, "") || NameMatcher.AreEqual(name, ""));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override MessengerType GetMessengerType()
    {
        return MessengerType.AppLab;
    }
}

internal sealed class LogsDbAnalyzer : MessengerSearcherAltBase
{
    internal const string JidsFolderName = "jids";
    internal const string LogsDatabaseName = "Logs.db";

    public override EvidenceCenter.Base.AnalyzerVersion Version
    {
        get
        {
            // A new version object is created on every read of the property.
            return new EvidenceCenter.Base.AnalyzerVersion
            {
                Major = 0,
                Minor = 16,
                Build = 6,
                Version = 1
            };
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override MessengerType GetMessengerType()
    {
        return MessengerType.SpotBros;
    }

    protected override System.Collections.Generic.IEnumerable<ImProfile> LoadProfiles(IVolume context, Fennetor.IO.DirectoryInfo directory, Fennetor.IO.FileInfo file, System.Collections.Generic.IList<string> paths, int level, System.Collections.Generic.IList<IProfile> existingProfiles, ITaskLogger options)
    {
        if (IsLogsDatabase(file, options))
        {
            // The profile comes from the containing directory rather than from the database file
            // itself.
            yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
        }
    }

    private static bool IsLogsDatabase(Fennetor.IO.FileInfo file, ITaskLogger options)
    {
        // Because && short-circuits, the SQLite table probe only runs for files whose name
        // matches.
        return NameMatcher.AreEqual(file.Name, "")
            && SqliteDatabase.FileContainsTable(file, "", options);
    }
}
