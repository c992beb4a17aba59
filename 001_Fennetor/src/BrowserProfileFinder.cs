/*
 * Finds browser profiles whose browser type is Firefox. LoadProfiles runs lazily and yields at
 * most one profile. It yields only when the first profile file's name passes a name check and the
 * root directory holds at least one file matching a name pattern.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Browser;

internal sealed class BrowserProfileFinder : TypedProfileBase<BrowserProfile>, IBrowserProfileSearch
{
    internal const string HistoryFileName = "history.dat";

    internal const string CookiesFileName = "cookies.txt";

    protected override IEnumerable<BrowserProfile> LoadProfiles(IVolume ctx, DirectoryInfo rootDir, FileInfo firstProfileFile, IList<string> detectArguments, int detectLevel, IList<IProfile> upperProfiles, ITaskLogger scanOptions)
    {
        // Any other first file ends the sequence empty, so nothing else is probed for this root.
        if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 4), firstProfileFile.Name))
        {
            yield break;
        }

        // The second check needs at least one matching file in the root directory itself. An empty
        // result ends the sequence with no profile.
        if (!rootDir.GetFileNames(ProfileHelper.TransformText("", 4)).Any())
        {
            yield break;
        }

        // The profile records the type from GetBrowserType, this finder, the first file's full
        // path and the value GetDirectoryPath gives for the root.
        yield return new BrowserProfile(GetBrowserType(), this, firstProfileFile.FullName, GetDirectoryPath(rootDir));
    }

    public override AnalyzerVersion Version => new AnalyzerVersion {
        Major = 2,
        Minor = 0,
        Revision = 0,
        Build = 20
    };

    public BrowserType GetBrowserType() => BrowserType.Firefox;
}
