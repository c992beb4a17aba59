/*
 * Recognizes a Grindr messenger profile during a volume search by file name alone; a matching file
 * yields one profile and its contents are not checked.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class GrindrDatabaseExtractor : MessengerSearcherAltBase
{
    private const string DatabaseFileName = "Grindr.sqlite";

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return MessengerType.Grindr;
    }

    /// <summary>
    /// Non-matching files yield nothing, giving an empty sequence rather than null.
    /// </summary>
    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 8)))
        {
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
        }
    }
}
