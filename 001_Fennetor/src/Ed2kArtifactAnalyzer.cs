/*
 * Finds eD2k client data folders from single files. A file qualifies when its name ends with
 * either of two runtime-built suffixes or matches the part-met regex. Its directory then becomes
 * one Ed2k profile, unless the shared profile list already holds an Ed2k profile for that path.
 * The search heuristic limits candidates to .ini, .met and .dat names.
 */
using Fennetor.IO;
using EvidenceCenter;
using EvidenceCenter.Analyzers.P2P;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

internal sealed class Ed2kArtifactAnalyzer : TypedProfileBase<P2PArtifactProfile> {
	/// <summary>
	/// Describes names like 001.part.met or 001.part.met.bak: three or more digits, an optional
	/// .bak, anchored at the end by \Z.
	/// </summary>
	private const string PartMetPattern = @"\d{3,}\.part\.met(\.bak)?\Z";
	internal const string WildcardFormat = "*{0}";
	private const string KnownMetFileName = "known.met";
	private const string DownloadsFileName = "downloads.txt";
	internal const string SharedFilesFileName = "sharedfiles.dat";
	internal static readonly string PrimaryFormat;
	internal static readonly string SecondaryFormat;
	private static readonly Regex PartMetRegex;

	static Ed2kArtifactAnalyzer() {
		PrimaryFormat = string.Format(ProfileHelper.TransformText("", 13), ProfileHelper.TransformText("", 13));
		SecondaryFormat = string.Format(ProfileHelper.TransformText("", 13), ProfileHelper.TransformText("", 13));
		// Case-insensitive, culture-invariant matching makes upper-case names compare the same
		// under any locale.
		PartMetRegex = new Regex(ProfileHelper.TransformText("", 13), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
	}

	public override ProfileSearchHeuristic ProfileSearchHeuristic {
		get {
			return ProfileSearchHeuristic.CreateFilenameListBased(new string[] { "*.ini", "*.met", "*.dat" });
		}
	}

	public override AnalyzerVersion Version {
		get {
			AnalyzerVersion result = default(AnalyzerVersion);
			result.Major = 0;
			result.Minor = 50;
			result.Build = 0;
			result.Version = 1;
			return result;
		}
	}

	protected override IEnumerable<P2PArtifactProfile> LoadProfiles(IVolume context, DirectoryInfo dir, FileInfo singleFile, IList<string> pathComps, int fromDepth, IList<IProfile> profiles, ITaskLogger logger) {
		string name = singleFile.Name;
		// Any of the three tests passing is enough; a file failing all of them yields nothing.
		if (!NameMatcher.EndsWith(name, ProfileHelper.TransformText("", 19))
			&& !NameMatcher.EndsWith(name, ProfileHelper.TransformText("", 19))
			&& !PartMetRegex.IsMatch(name)) {
			yield break;
		}

		string directoryPath = Path.GetDirectoryName(singleFile.FullName);
		// Several qualifying files in one folder would otherwise each add a profile for the same
		// directory.
		if (profiles.OfType<P2PArtifactProfile>().Any(p => p.P2PArtifactType == ArtifactKind.Ed2k && NameMatcher.AreEqual(((Profile)p).Path, directoryPath))) {
			yield break;
		}

		P2PArtifactProfile profile = new P2PArtifactProfile(directoryPath, this, ArtifactKind.Ed2k);
		// Adding before yielding lets the check above see this profile when the next file in the
		// folder arrives.
		profiles.Add(profile);
		yield return profile;
	}
}
