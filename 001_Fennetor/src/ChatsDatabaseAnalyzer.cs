/*
 * Identifies a messenger database only when the file name matches and the SQLite file holds every
 * table in requiredTables, then yields one profile labelled with DisplayName. The constructor
 * fills that table list, so it is ready before the base class calls LoadProfiles.
 */
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ChatsDatabaseAnalyzer : MessengerSearcherAltBase
{
    private const string ChatsFileName = "chats.db";

    private const string ChatsTableName = "chats";

    private const string DictionaryTableName = "dictionary";

    internal const string MessagesName = "messages";

    private readonly string[] requiredTables;

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, Fennetor.IO.DirectoryInfo directory, Fennetor.IO.FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The && short-circuits, so FileContainsAllTables only probes files whose name already
        // matched.
        if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 2)) && SqliteDatabase.FileContainsAllTables(file, requiredTables, options))
        {
            yield return ImProfileFactory.CreateFromFile(this, file, context, DisplayName, "", "", "");
        }
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Tango;
    }

    public ChatsDatabaseAnalyzer()
    {
        int num = 11;
        // Built once per instance; the same array is reused by every LoadProfiles call and not
        // changed afterwards.
        requiredTables = new string[3] { ProfileHelper.TransformText("蜹\ueb64鐗瀡뱭趬쏟ͳ춬\ue859\ued8b㻺劧탙\udf86ꔦ\ua24c␢", num), ProfileHelper.TransformText("蜹\ueb64鐗瀡뱭趬쏟ͳ춬\ue859\ued8b㻺劧탙\udf86ꔦ\ua24c␢", num), ProfileHelper.TransformText("경\udbb1ⶫ蜱\uee43␭䤦욍\ue74f흟ꂣ\ue643≺螩\ue91f가閼\uf788䋺圊板퀋", num) };
    }
}
