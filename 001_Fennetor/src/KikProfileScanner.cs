/*
 * Reports Kik as its messenger type and, through the lazy iterator LoadProfiles, yields at most
 * one profile built from the given file, only when the file name matches the pattern from
 * ProfileHelper.TransformText.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class KikProfileScanner : MessengerSearcherAltBase
{
    private const string kikPath = "kik.sqlite";

    [NonSerialized]
    private string path;

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Kik;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo proj, FileInfo file, IList<string> list, int val, IList<IProfile> profiles, ITaskLogger thread)
    {
        // If the name does not match, the iterator stops before calling the factory, so the caller
        // gets an empty sequence, not null.
        if (!NameMatcher.Matches(file.Name, ProfileHelper.TransformText("", 16)))
        {
            yield break;
        }

        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
