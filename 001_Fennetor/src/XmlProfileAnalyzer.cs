/*
 * Two messenger analyzers, one for YuBo and one for Zangi, each report their messenger type and a
 * fixed analyzer version. Each yields at most one profile per visited file: if the file name
 * matches a name from ProfileHelper.TransformText, ImProfileFactory builds a profile from that
 * file, and otherwise nothing is produced. The classes differ only in messenger type, version
 * numbers and the TransformText argument.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ProfileFileAnalyzer2 : MessengerSearcherAltBase
{
    private const string ResourceName = "yubo-main";

    public override AnalyzerVersion Version
    {
        get
        {
            // A new AnalyzerVersion is built on every read, so callers never share one instance.
            return new AnalyzerVersion 
            {
                Major = 3,
                Minor = 69,
                Version = 2
            };
        }
    }

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return MessengerType.YuBo;
    }

    /// <summary>
    /// As an iterator, nothing runs until the caller enumerates, and only file, context and this
    /// are read.
    /// </summary>
    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
    {
        // Argument 14 here versus 15 in the Zangi analyzer is what gives each class its own file
        // name.
        if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 14)))
        {
            yield break;
        }
        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}

internal class XmlProfileAnalyzer : MessengerSearcherAltBase
{
    internal const string ConfigResourcePath = "com.beint.zangi.core.c.b.xml";

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return MessengerType.Zangi;
    }

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion 
            {
                Major = 5,
                Minor = 4,
                Build = 3,
                Version = 0
            };
        }
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 15)))
        {
            yield break;
        }
        // The four trailing arguments are all empty strings, so the profile's details come from
        // the factory and the file alone.
        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
