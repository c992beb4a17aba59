/*
 * Yields at most one profile per anchor file when the anchor is owner.db and its directory also
 * holds history.db, naming the profile after that directory.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

/// <summary><c>Profile</c>s container for Telegram messenger.</summary>
internal abstract class DatabaseProfileSource : MessengerSearcherAltBase
{
    private const string HistoryDbFileName = "history.db";
    private const string OwnerDbFileName = "owner.db";
    private readonly MessengerType _type;

    public override MessengerType GetMessengerType() => this._type;

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo profileDirectory, FileInfo anchorFile, IList<string> anchorFileRelativeNames, int startProfileOrder, IList<IProfile> alreadyParsedProfiles, ITaskLogger exeVersion)
    {
        // The guards run in order: the anchor must be named owner.db in any case, a history.db
        // file must sit beside it, and no subdirectory may be named owner.db; failing any guard
        // yields an empty sequence.
        if (!NameMatcher.EqualsIgnoreCase(anchorFile.Name, OwnerDbFileName))
            yield break;
        if (!profileDirectory.GetFileNames(HistoryDbFileName).Any())
            yield break;
        if (profileDirectory.GetDirectoryNames(OwnerDbFileName).Any())
            yield break;

        yield return ImProfileFactory.CreateFromFile(this, anchorFile, context, profileDirectory.Name, "", "", "");
    }
}
