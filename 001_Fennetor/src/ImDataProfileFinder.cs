/*
 * Yields one file-based profile, reported as MessengerType.Mail_Ru, for a candidate file that
 * passes IsImDataFile. That check needs the file name to pass NameMatcher.EndsWith against
 * "im_data.dat" and the file to contain an SQLite table named by MessagesFolderName.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;

internal sealed class ImDataProfileFinder : MessengerSearcherAltBase
{
    internal const string ImDataFileName = "im_data.dat";

    internal const string MessagesFolderName = "IMMessages";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Mail_Ru;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (IsImDataFile(file, options))
        {
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
        }
    }

    private bool IsImDataFile(FileInfo file, ITaskLogger options)
    {
        // The name test runs first, so files with other names never reach the SQLite table lookup.
        if (!NameMatcher.EndsWith(file.Name, "im_data.dat"))
        {
            return false;
        }
        // The table looked up is "IMMessages", which is the value held in MessagesFolderName.
        return SqliteDatabase.FileContainsTable(file, MessagesFolderName, options);
    }
}
