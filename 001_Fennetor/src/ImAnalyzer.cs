/*
 * Turns a file into one messenger profile only when its name ends with a suffix from
 * ProfileHelper.TransformText and, read as a SQLite database, it holds every table in a list built
 * once in the constructor. Any other file yields no profile.
 */
using System.Collections.Generic;
using Fennetor.A;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ImAnalyzer : MessengerSearcherAltBase
{
    internal const string ImDatabaseFileName = "_im.db";
    internal const string ParticipantTable = "participant";
    internal const string MessageTable = "msg";
    private readonly string[] requiredTables;

    public ImAnalyzer()
    {
        int n = 15;
        // Six entries, each from ProfileHelper.TransformText with the same arguments, so the list
        // holds whatever that helper returns.
        this.requiredTables = new string[]{ProfileHelper.TransformText("", n), ProfileHelper.TransformText("", n), ProfileHelper.TransformText("", n), ProfileHelper.TransformText("", n), ProfileHelper.TransformText("", n), ProfileHelper.TransformText("", n)};
    }

    public override AnalyzerVersion Version
    {
        get
        {
            // A new object on each read, always 18.7.5 with Version 1.
            AnalyzerVersion analyzerVersion = new AnalyzerVersion();
            analyzerVersion.Major = 18;
            analyzerVersion.Minor = 7;
            analyzerVersion.Build = 5;
            analyzerVersion.Version = 1;
            return analyzerVersion;
        }
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        int n = 15;
        // The name test runs first, so only files whose name passes get their tables read.
        if (!NameMatcher.EndsWith(file.Name, ProfileHelper.TransformText("", n)) || !SqliteDatabase.FileContainsAllTables(file, this.requiredTables, options))
        {
            yield break;
        }
        // At most one profile per file; the four remaining arguments are empty strings.
        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Im;
    }
}
