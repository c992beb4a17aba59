using System.Collections.Generic;
using Fennetor.Baza.ProtoContracts.Entities;
using Fennetor.IO;
using Fennetor.EvidenceSourceInterfaces;
using Fennetor.RecognizerTaskEnums;
using Fennetor.BazaInterfaces;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.Parsers.Interfaces.Entities;
using Fennetor.Parsers.Interfaces.HTMLReport;
using Fennetor.Parsers.Interfaces.Utilities;
using Fennetor.Utils;
using Fennetor.Data;
using Fennetor.Baza.Contexts;
using Fennetor.BazaInterfaces.Queries;
using Fennetor.Collections;
using Fennetor.Baza.ProtoContracts.Plugins;
using Fennetor.Baza.ProtoContracts.Interfaces;
using Fennetor.Baza.ProtoContracts.Helpers;
using Fennetor.Nullability;
using Fennetor.Parsers;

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
        if (NameMatcher.IsMatch(file.Name, ProfileHelper.TransformText("χЧ̀Ψ̌̿̏̊̽͆ѧ͉ͱѪѫϲ͍ͩͱͻͩ͜͏Ͳ̀̉ʹͽͼͼ͉ͯ̊ͫ͂̏̓̑ͭ̐̓͜͡ͳΟͼΘͲͳΦ", 99)) && SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("ΩΕ΅ΘΙΑ", 99), new string[] { ProfileHelper.TransformText("ަݾݺݵܨ", 99), ProfileHelper.TransformText("ܱܸܲܵ", 99), ProfileHelper.TransformText("ܱܲܡܽܢܣܻݿݩݴݯܳܣܡܡܯݱݱܩܩܬݶܡݿܷܰ۶ݱ", 99) }, options))
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
