/*
 * Yields one profile for a scanned file whose name matches DatabaseFileName and nothing otherwise;
 * GetMessengerType gives that profile its type.
 */
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;
using System.Data.SQLite;

internal sealed class TouchMessengerAnalyzer : MessengerSearcherAltBase
{
    private const string DatabaseFileName = "Touch.sqlite";

    public override MessengerType
        GetMessengerType()
    {
        return MessengerType.Touch;
    }

    protected override IEnumerable<ImProfile>
        LoadProfiles(IVolume context,
        Fennetor.IO.DirectoryInfo directory,
        Fennetor.IO.FileInfo rootFile,
        IList<string> filters,
        int depth,
        IList<IProfile> existingProfiles,
        ITaskLogger options)
    {
        // Matching is by file name alone; the file's contents are not checked.
        if (NameMatcher.AreEqual(
          rootFile.Name,
          DatabaseFileName))
        {
            // Only the analyzer, file and volume are passed; all four string arguments are empty.
            yield return
                ImProfileFactory.CreateFromFile
                (this,
                rootFile,
                context,
                "",
                "",
                "",
                "");
        }
    }

    public TouchMessengerAnalyzer()
    {
    }
}
