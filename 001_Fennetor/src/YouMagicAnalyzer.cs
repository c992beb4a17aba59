/*
 * Recognises YouMagic data by a name test on the file against "youmagic.dat", and reports the
 * messenger type and analyzer version. LoadProfiles is an iterator that yields either one profile
 * built from the file, with four empty strings for its other details, or nothing.
 */
using Fennetor.IO;
using System;
using System.Collections.Generic;

internal sealed class YouMagicAnalyzer : MessengerSearcherAltBase
{
    const string FilenameToCheck = "youmagic.dat";
    [NonSerialized]
    string MessengerNamePrefix;

    public override EvidenceCenter.Base.AnalyzerVersion Version
    {
        get
        {
            return new EvidenceCenter.Base.AnalyzerVersion
            {
                Major = 1,
                Minor = 0,
                Build = 0,
                Version = 1
            };
        }
    }

    public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
    {
        return (EvidenceCenter.Base.Analyzers.Messenger.MessengerType.YouMagic);
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume ingestContext, DirectoryInfo AppStateFolder, FileInfo file, IList<string> pathToFileInUserFolder, int userIndex, IList<IProfile> profiles, ITaskLogger CorrData)
    {
        // Only the file name is tested, so a matching file in any folder produces a profile; any
        // other name yields an empty sequence.
        if (NameMatcher.AreEqual(file.Name, FilenameToCheck))
            yield return ImProfileFactory.CreateFromFile(this, file, ingestContext, "", "", "", "");
    }
}
