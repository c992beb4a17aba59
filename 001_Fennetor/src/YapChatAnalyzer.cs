/*
 * Recognises YapChat data by testing a file's name against "YapChat.swf" and its containing
 * folder's name against "local.", and reports the messenger type and analyzer version.
 * LoadProfiles is an iterator, so it yields either one profile built from the file or nothing. The
 * profile gets four empty strings for its remaining details.
 */
using Fennetor.IO;
using System;
using System.Collections.Generic;

internal sealed class YapChatAnalyzer : MessengerSearcherAltBase
{
    const string FilenameToCheck = "YapChat.swf";
    const string CacheFolderPrefix = "local.";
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
                Build = 5,
                Version = 1
            };
        }
    }

    public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
    {
        return EvidenceCenter.Base.Analyzers.Messenger.MessengerType.YapChat;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume ingestContext, DirectoryInfo AppStateFolder, FileInfo file, IList<string> pathToFileInUserFolder, int userIndex, IList<IProfile> profiles, ITaskLogger CorrData)
    {
        // Both tests must pass: a matching file name in any other folder yields nothing, and so
        // does a different file in a "local." folder.
        if (NameMatcher.StartsWith(file.Name, FilenameToCheck) && NameMatcher.AreEqual(AppStateFolder.Name, CacheFolderPrefix))
            yield return ImProfileFactory.CreateFromFile(this, file, ingestContext, "", "", "", "");
    }
}
