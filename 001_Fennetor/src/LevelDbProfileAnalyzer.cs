/*
 * Yields a messenger profile for a file when a LevelDb directory check on the file and its
 * directory succeeds, and reports a fixed analyzer version and the CallBar messenger type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class LevelDbProfileAnalyzer : MessengerSearcherAltBase
{
    private const string IndexedDbFolderName = "file__0.indexeddb.leveldb";

    [global::System.NonSerialized]
    private string profileName;

    protected override global::System.Collections.Generic.IEnumerable<global::ImProfile> LoadProfiles(global::IVolume context, global::Fennetor.IO.DirectoryInfo directory, global::Fennetor.IO.FileInfo file, global::System.Collections.Generic.IList<string> searchPatterns, int depth, global::System.Collections.Generic.IList<global::IProfile> existingProfiles, global::ITaskLogger options)
    {
        // If the check fails, the sequence ends empty, so each call yields at most one profile.
        if (!global::LevelDbFiles.IsLevelDbDirectory(file, directory, global::ProfileHelper.TransformText("", 0)))
        {
            yield break;
        }

        // The file's own name becomes the profile name, and the three trailing arguments are empty
        // strings.
        yield return global::ImProfileFactory.CreateFromFile(this, file, context, file.Name, "", "", "");
    }

    public override global::EvidenceCenter.Base.AnalyzerVersion Version
    {
        get
        {

            // Each read of the property builds a new version object.
            return new global::EvidenceCenter.Base.AnalyzerVersion
            {
                Major = 8,
                Minor = 36,
                Revision = 52,
                Version = 1
            };

        }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public override MessengerType GetMessengerType()
    {

        return MessengerType.CallBar;

    }
}
