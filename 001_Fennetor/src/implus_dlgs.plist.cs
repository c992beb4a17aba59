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

sealed class ImplusProfileAnalyzer : MessengerSearcherAltBase
{
    private const string PlistFileName = "implus_dlgs.plist";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.ImPlus;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (NameMatcher.IsMatch(file.Name, ProfileHelper.TransformText("ӰϿϰϷϨլЯϭОϺϰωϰлϪϵ՞бϢХϪулϹЭМϴу", 3)))
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
