/*
 * Yields one profile, tagged as TextMe, for any file named TextMe2.sqlite, with no metadata check,
 * so the same database also matches the TextPlus analyzer when its metadata file is present.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using Newtonsoft.Json;

internal sealed class TextMeAnalyzer : MessengerSearcherAltBase
{
    public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
    {
        return EvidenceCenter.Base.Analyzers.Messenger.MessengerType.TextMe;
    }

    public override EvidenceCenter.Base.AnalyzerVersion Version => new EvidenceCenter.Base.AnalyzerVersion
    {
        Major = 1,
        Minor = 0,
        Revision = 0,
        Version = 2
    };

    protected override System.Collections.Generic.IEnumerable<ImProfile> LoadProfiles(IVolume context, Fennetor.IO.DirectoryInfo directory, Fennetor.IO.FileInfo file, System.Collections.Generic.IList<string> fileNames, int level, System.Collections.Generic.IList<IProfile> profiles, ITaskLogger options)
    {
        // A file with any other name ends the iterator without yielding, giving an empty sequence.
        if (NameMatcher.AreEqual(file.Name, DatabaseFileName))
        {
            // The four trailing arguments are passed as empty strings.
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
        }
    }

    private const string DatabaseFileName = "TextMe2.sqlite";
}
