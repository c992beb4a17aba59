/*
 * Turns the subdirectories of one specific folder into GigaTribe profiles. Each profile is
 * registered in the shared list as it is yielded.
 */
using Fennetor.IO;
using EvidenceCenter;
using EvidenceCenter.Analyzers.P2P;
using EvidenceCenter.Base;
using System.Collections.Generic;

internal sealed class GigaTribeDownloadsAnalyzer : ProfileSearcherBase<P2PArtifactProfile> {
	private const string GigaTribeDownloadsFolderName = "GigaTribe Downloads";

	public override AnalyzerVersion Version => new AnalyzerVersion {
		Major = 3,
		Minor = 4,
		Build = 13,
		Version = 6884
	};

	protected override IEnumerable<P2PArtifactProfile> EnumerateProfiles2(IVolume conf, DirectoryInfo dir, IList<string> pathComps, int fromDepth, IList<IProfile> profiles, ITaskLogger logger) {
		// The name comparison goes through NameMatcher, and every other folder produces nothing.
		if (!NameMatcher.AreEqual(dir.Name, ProfileHelper.TransformText("", 0))) {
			yield break;
		}

		// Each path from GetDirectoryNames with this filter becomes its own profile, in the order
		// returned.
		foreach (string path in dir.GetDirectoryNames(ProfileHelper.TransformText("", 0))) {
			P2PArtifactProfile profile = new P2PArtifactProfile(path, this, ArtifactKind.GigaTribe);
			profiles.Add(profile);
			yield return profile;
		}
	}
}
