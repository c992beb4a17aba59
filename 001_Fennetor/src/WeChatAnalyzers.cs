/*
 * Two messenger searchers each decide whether a directory holding a roster database is a profile
 * of their messenger type, and yield at most one profile built from that directory. The first also
 * needs a ChatMoments.db beside it and checks both files for an SQLite header, while the second
 * only needs a ChatHistory.db name.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class ChatMomentsFinder : MessengerSearcherAltBase
{
    internal const string RosterDbName = "Roster.db";
    internal const string ChatMomentsDbName = "ChatMoments.db";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.WeChatModernBasic;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo rosterDb, IList<string> chatDbsRoots, int dbVersion, IList<IProfile> allProfiles, ITaskLogger options)
    {
        // The roster name is checked before any directory lookup, so other databases yield
        // nothing.
        if (NameMatcher.AreEqual(rosterDb.Name, RosterDbName))
        {
            // Only the first match is used, and the using block disposes it once the check ends.
            using (FileInfo chatMomentsDb = directory.GetFiles(ChatMomentsDbName).FirstOrDefault())
            {
                if (chatMomentsDb != null && SqliteHeaderCheck.IsSqliteFile(rosterDb) && SqliteHeaderCheck.IsSqliteFile(chatMomentsDb))
                {
                    yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
                }
            }
        }
    }
}

internal sealed class ChatHistoryFinder : MessengerSearcherAltBase
{
    internal const string RosterDbName = "Roster.db";
    internal const string ChatHistoryDbName = "ChatHistory.db";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.WeChatClassicBasic;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo rosterDb, IList<string> chatDbsRoots, int dbVersion, IList<IProfile> allProfiles, ITaskLogger options)
    {
        // No file contents are checked here; a matching name alone is enough.
        if (NameMatcher.AreEqual(rosterDb.Name, RosterDbName) && directory.GetFileNames(ChatHistoryDbName).Any())
        {
            yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
        }
    }
}
