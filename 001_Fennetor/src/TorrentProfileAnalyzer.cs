/*
 * Turns a directory holding .torrent files into one P2P folder profile keyed by that directory's
 * path. The search heuristic matches *.torrent with no SQLite check, and LoadProfiles rechecks the
 * extension itself.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Analyzers.P2P;
using EvidenceCenter.Base.Analyzers;

internal sealed class TorrentProfileAnalyzer : TypedProfileBase<P2PArtifactProfile>
{
    internal const string TorrentExtension = ".torrent";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get { return new ProfileSearchHeuristic("*.torrent", (SQLiteFileHeuristic)null); }
    }

    protected override IEnumerable<P2PArtifactProfile> LoadProfiles(IVolume evidenceSource, DirectoryInfo sourceDir, FileInfo artifactFile, IList<string> sourceFileIds, int depth, IList<IProfile> profiles, ITaskLogger context)
    {
        if (!NameMatcher.EndsWithIgnoreCase(artifactFile.Name, TorrentExtension))
            yield break;

        var dirPath = sourceDir.FullName;

        // With three .torrent files in one directory, the first call adds the profile and the
        // other two find its path here and yield nothing.
        if (profiles.OfType<P2PArtifactProfile>().Any(profile => profile.P2PArtifactType == ArtifactKind.P2PFolder && NameMatcher.EqualsIgnoreCase(profile.Path, dirPath)))
            yield break;

        var artifactProfile = new P2PArtifactProfile(dirPath, this, ArtifactKind.P2PFolder);
        profiles.Add(artifactProfile);

        yield return artifactProfile;
    }
}
