/*
 * Recognizes a TextMe2.sqlite database and yields a single profile for it, tagged as TextPlus,
 * only when its directory also holds the metadata file named by metadataName; every other file
 * yields an empty sequence.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using Newtonsoft.Json;

internal sealed class DirectoryFileAnalyzer : SharedDataProfileSourceBase
{
    public override EvidenceCenter.Base.AnalyzerVersion Version => new EvidenceCenter.Base.AnalyzerVersion
    {
        Major = 6,
        Minor = 3,
        Revision = 4,
        Version = 1
    };

    public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
    {
        return EvidenceCenter.Base.Analyzers.Messenger.MessengerType.TextPlus;
    }

    protected override System.Collections.Generic.IEnumerable<ImProfile> LoadProfiles(IVolume context, Fennetor.IO.DirectoryInfo directory, Fennetor.IO.FileInfo file, System.Collections.Generic.IList<string> fileNames, int level, System.Collections.Generic.IList<IProfile> profiles, ITaskLogger options)
    {
        // The cheap name check runs first, so the directory lookup happens only for the database
        // file.
        if (!NameMatcher.AreEqual(file.Name, "TextMe2.sqlite"))
        {
            yield break;
        }

        if (!HasMetadataFile(directory, false, metadataName))
        {
            yield break;
        }

        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }

    /// <summary>
    /// Set once in the constructor and read by LoadProfiles.
    /// </summary>
    private string metadataName;

    public DirectoryFileAnalyzer()
    {
        metadataName = "com.mysticmatrix.texter";
    }
}
