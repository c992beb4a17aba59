/*
 * Identifies itself as the Kik messenger searcher and turns matching files, handed in by the base
 * searcher, into profiles, one per file.
 */
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class KikExtractor : MessengerSearcherAltBase
{
    public override MessengerType GetMessengerType()
    {
        return MessengerType.Kik;
    }

    public string GetStatusAccumulator()
    {
        return ProfileHelper.Format("", 5);
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, Fennetor.IO.DirectoryInfo directory, Fennetor.IO.FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // Only the file name is tested here, by suffix. The file's contents are not opened, and a
        // file that does not match yields nothing.
        if (NameMatcher.EndsWith(file.Name, ProfileHelper.Format("", 4)))
        {
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
        }
    }

    internal const string KikDatabaseFileName = "kikDatabase.db";
}
