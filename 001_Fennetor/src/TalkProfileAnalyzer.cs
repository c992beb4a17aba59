/*
 * Finds KakaoTalk profiles in two steps: a file must first match a name pattern, and then its
 * SQLite contents must pass a table check. Every pattern is computed with
 * ProfileHelper.TransformText and key 99. At most one profile is yielded per file.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

sealed class TalkProfileAnalyzer : MessengerSearcherAltBase
{
    internal const string DatabaseFileName = "Talk.sqlite";
    internal const string UpdatedAtColumn = "ZUPDATEDAT";
    internal const string UserInfoTable = "ZUSERINFO";
    internal const string ExtraInfoTable = "ZEXTRAINFO";
    internal const string ChatTable = "ZCHAT";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.KakaoTalk;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // Because && short-circuits, the database file is only inspected after the name matches.
        // FileContainsTableMatching gets one table pattern plus three more derived strings. It
        // also receives the logger, so problems reading the file can be reported rather than
        // thrown here.
        if (NameMatcher.IsMatch(file.Name, ProfileHelper.TransformText("χЧ̀Ψ̌̿̏̊̽͆ѧ͉ͱѪѫϲ͍ͩͱͻͩ͜͏Ͳ̀̉ʹͽͼͼ͉ͯ̊ͫ͂̏̓̑ͭ̐̓͜͡ͳΟͼΘͲͳΦ", 99)) && SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("ΩΕ΅ΘΙΑ", 99), new string[] { ProfileHelper.TransformText("ަݾݺݵܨ", 99), ProfileHelper.TransformText("ܱܸܲܵ", 99), ProfileHelper.TransformText("ܱܲܡܽܢܣܻݿݩݴݯܳܣܡܡܯݱݱܩܩܬݶܡݿܷܰ۶ݱ", 99) }, options))
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
