/*
 * Picks out files by a name suffix plus a SQLite header check and yields one profile per matching
 * file, which GetMessengerType tags with a fixed messenger type.
 */
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class HdbFileAnalyzer : MessengerSearcherAltBase
{
    private const string HdbExtension = ".hdb";

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The suffix test runs first, so files with other endings are never opened for the header
        // read.
        if (NameMatcher.EndsWith(file.Name, ProfileHelper.TransformText("", 1)) && SqliteHeaderCheck.IsSqliteFile(file))
        {
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
        }
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Lalamove;
    }

    public HdbFileAnalyzer()
    {
    }
}
