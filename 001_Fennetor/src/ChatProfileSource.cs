/*
 * Analyzer that turns matching files into messenger profiles. For each candidate file,
 * LoadProfiles yields one profile built from that file when its name starts with a text from
 * ProfileHelper.TransformText, and nothing otherwise. The version and messenger type are fixed
 * values.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

sealed class ChatProfileSource : MessengerSearcherAltBase
{
    const String AnalyzerName = "SkypeSpacesDogfood";
    
    [NonSerialized]
    String cachedName;
    
    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 2, 
                Minor = 3, 
                Build = 1
            };
        }
    }
    
    public override MessengerType GetMessengerType()
    {
        return MessengerType.SkypeSpacesDogfood;
    }
    
    /// <summary>
    /// Yields at most one profile per call. Only the file's name is checked, so names, depth,
    /// profiles, options and the directory never affect the result.
    /// </summary>
    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<String> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!NameMatcher.StartsWith(file.Name, ProfileHelper.TransformText("", 4)))
        {
            yield break;
        }
        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
