/*
 * Recognizes a Fring messenger profile from one file met during a volume search, yielding a single
 * profile when the file's name matches and the file holds the expected SQLite table.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class FringDatabaseExtractor : MessengerSearcherAltBase
{
    private const string DatabaseFileName = "fring.db";

    internal const string ChatDataFolderName = "ChatData";

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return MessengerType.Fring;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The && short-circuits, so the database is only opened for files whose name already
        // matches.
        if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 5))
            && SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 5), options))
        {
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
        }
    }
}
