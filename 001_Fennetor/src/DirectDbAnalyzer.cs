/*
 * Two messenger analyzers each report their messenger type and version, and when given a candidate
 * file they yield at most one profile built from it. Each compares the file's name with the text
 * that ProfileHelper.TransformText returns for its own index. On a match, the whole file becomes a
 * profile, with four empty strings for the remaining fields. The load methods are iterators, so no
 * comparison runs until the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class KakaoTalkAnalyzer : MessengerSearcherAltBase
{
    // Constants
    private const string KAKAOTALK_DB = "kakaotalk.db";
    
    public override MessengerType GetMessengerType()
    {
        return MessengerType.KAKAOTALK;
    }
    
    // Properties
    public override AnalyzerVersion Version => new AnalyzerVersion
    {
        Major = 8,
        Minor = 4,
        Revision = 8,
        Version = 0,
    };
    
    // Methods
    protected override IEnumerable<ImProfile> LoadProfiles(
        IVolume profile, 
        DirectoryInfo subPath, 
        FileInfo target, 
        IList<string> nameList, 
        int recoverLimit, 
        IList<IProfile> existProfileList, 
        ITaskLogger properties)
    {
        // Index 15 is passed to TransformText with an empty string, and the result is the name the
        // target file must carry.
        int index = 15;
        // The comparison is ordinal and ignores case, so a name that differs only in letter case
        // still matches.
        if (target.Name.Equals(
            ProfileHelper.TransformText(string.Empty, index), 
            StringComparison.OrdinalIgnoreCase))
        {
            // Because there is one yield, each target file gives at most one profile.
            yield return ImProfileFactory.CreateFromFile(
                this, target, profile, 
                string.Empty, string.Empty, string.Empty, string.Empty);
        }
    }
}

internal sealed class DirectDbAnalyzer : MessengerSearcherAltBase
{
    // Constants
    private const string LINE_DB = "direct.db";
    
    public override MessengerType GetMessengerType()
    {
        return MessengerType.LINE;
    }
    
    // Properties
    public override AnalyzerVersion Version => new AnalyzerVersion
    {
        Major = 10,
        Minor = 0,
        Build = 0,
        Version = 27,
    };
    
    // Methods
    protected override IEnumerable<ImProfile> LoadProfiles(
        IVolume profile, 
        DirectoryInfo subPath, 
        FileInfo target, 
        IList<string> nameList, 
        int recoverLimit, 
        IList<IProfile> existProfileList, 
        ITaskLogger properties)
    {
        int index = 2;
        // This analyzer matches through NameMatcher.AreEqual rather than the ordinal,
        // case-insensitive check used above.
        if (NameMatcher.AreEqual(
            target.Name, 
            ProfileHelper.TransformText(string.Empty, index)))
        {
            yield return ImProfileFactory.CreateFromFile(
                this, target, profile, 
                string.Empty, string.Empty, string.Empty, string.Empty);
        }
    }
}
