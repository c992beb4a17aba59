/*
 * Yields at most one AOL messenger profile for a candidate file. The file's name must start and
 * end with text returned by ProfileHelper.TransformText, and the file must pass SqliteHeaderCheck.
 * If all three checks pass, the profile is built from the base directory.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.Core;

internal sealed class AimLocalStorageAnalyzer : MessengerSearcherAltBase
{
    const string FILE_PREFIX = "http_www.aim.com_";
    const string FILE_EXTENSION = ".localstorage";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Aol;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume job, DirectoryInfo basedir, FileInfo htmlFile, IList<string> files, int expectedProfilesCount, IList<IProfile> existingProfiles, ITaskLogger options)
    {
        // Each failed check ends the sequence empty, so the caller gets no profile instead of an
        // error.
        if (!NameMatcher.StartsWith(htmlFile.Name, ProfileHelper.TransformText("", 0)))
            yield break;
        if (!NameMatcher.EndsWith(htmlFile.Name, ProfileHelper.TransformText("", 0)))
            yield break;
        if (!SqliteHeaderCheck.IsSqliteFile(htmlFile))
            yield break;
        yield return ImProfileFactory.CreateFromDirectory(this, basedir, job, "", "");
    }
}
