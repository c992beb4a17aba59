/*
 * Acts as the Kik messages searcher. A file becomes a profile only when its name passes both a
 * prefix and a suffix test and it also passes SqliteDatabase.FileContainsAllTables against
 * requiredTables.
 */
using Fennetor.IO;
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MessageExtractor : MessengerSearcherAltBase
{
    public override MessengerType GetMessengerType()
    {
        return MessengerType.KikMessages;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The && chain short-circuits, so the database check runs only on files whose names
        // already match.
        if (NameMatcher.StartsWith(file.Name, ProfileHelper.Format("", 12))
            && NameMatcher.EndsWith(file.Name, ProfileHelper.Format("", 12))
            && SqliteDatabase.FileContainsAllTables(file, requiredTables, options))
        {
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
        }
    }

    public MessageExtractor()
    {
        // The table list is built once per instance and reused by every LoadProfiles call.
        requiredTables = new string[2]
        {
            ProfileHelper.Format("", 4),
            ProfileHelper.Format("", 4)
        };
    }

    internal const string MessageDbPrefix = "message_u";
    internal const string DbExtension = ".db";
    internal const string ChatsTable = "chats";
    internal const string MessagesTable = "messages";
    private readonly string[] requiredTables;
}
