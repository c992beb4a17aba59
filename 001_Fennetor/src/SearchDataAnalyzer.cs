/*
 * Finds Shareaza artifacts by file name: the heuristic property lists the candidate name patterns,
 * and LoadProfiles sorts each found file into one of three cases. Library1/Library2 .dat files and
 * Searches.dat each yield a profile for the file itself. Hash-named .sd files instead yield a
 * profile for their containing directory, deduplicated against the shared profiles list, which
 * LoadProfiles both reads and appends to. Both regexes are built once in the static constructor
 * and reused on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Fennetor.IO;
using Fennetor.Resources;
using EvidenceCenter.Analyzers.P2P;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class SearchDataAnalyzer : TypedProfileBase<P2PArtifactProfile>
{
	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			ProfileSearchHeuristic heuristic = new ProfileSearchHeuristic();
			heuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 1), ProfileHelper.TransformText("", 1)));
			heuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 1)));
			heuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 1), ProfileHelper.TransformText("", 1)));
			heuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 1), ProfileHelper.TransformText("", 1)));
			heuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 1), ProfileHelper.TransformText("", 1)));
			heuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 1), ProfileHelper.TransformText("", 1)));
			heuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 1), ProfileHelper.TransformText("", 1)));
			return heuristic;
		}
	}

	protected override IEnumerable<P2PArtifactProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> patterns, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		string name = file.Name;
		// The cheap extension test runs before the regex; the IgnoreCase regex accepts
		// Library1.dat or library2.DAT but rejects Library3.dat.
		bool isLibrary = NameMatcher.EndsWith(name, ".dat") && global::SearchDataAnalyzer.LibraryRegex.IsMatch(name);
		if (isLibrary)
		{
			yield return new P2PArtifactProfile(file.FullName, this, ArtifactKind.Shareaza);
			yield break;
		}
		bool isHashFile = NameMatcher.EndsWith(name, ".sd") && global::SearchDataAnalyzer.HashFileRegex.IsMatch(name);
		if (isHashFile)
		{
			string directoryName = Path.GetDirectoryName(file.FullName);
			// Many .sd files can sit in one directory, and only the first should produce a
			// directory profile; with btih_a.sd and sha1_b.sd in the same folder, the second call
			// finds the first's profile here and yields nothing, provided the same profiles list
			// is passed both times.
			bool alreadyAdded = Enumerable.Any<P2PArtifactProfile>(Enumerable.OfType<P2PArtifactProfile>(profiles), (P2PArtifactProfile profile) => profile.P2PArtifactType == ArtifactKind.Shareaza && NameMatcher.AreEqual(profile.Path, directoryName));
			if (alreadyAdded)
			{
				yield break;
			}
			P2PArtifactProfile directoryProfile = new P2PArtifactProfile(directoryName, this, ArtifactKind.Shareaza);
			// Adding to the caller's list, not just yielding, is what lets later calls see this
			// profile in the duplicate check above.
			profiles.Add(directoryProfile);
			yield return directoryProfile;
			yield break;
		}
		// Checked only after both pattern cases fail; a file matching none of the three cases
		// yields no profile.
		bool isSearches = NameMatcher.AreEqual(name, "Searches.dat");
		if (isSearches)
		{
			yield return new P2PArtifactProfile(file.FullName, this, ArtifactKind.Shareaza);
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 2,
				Minor = 1,
				Revision = 0,
				Version = 1
			};
		}
	}

	/// <summary>
	/// Building the compiled regexes once per type avoids rebuilding them for every file
	/// LoadProfiles examines.
	/// </summary>
	static SearchDataAnalyzer()
	{
		SearchDataAnalyzer.LibraryRegex = new Regex("Library[12]\\.dat\\Z", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
		// The name must start with one of five hash prefixes followed by at least one word
		// character, so sha1_ABC.sd matches while md5_.sd and tiger_ABC.sd do not.
		SearchDataAnalyzer.HashFileRegex = new Regex("(btih_|ttr_|sha1_|ed2k_|md5_)\\w+\\.sd\\Z", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
	}

	private const string LibraryPattern = "Library[12]\\.dat\\Z";

	private const string DatExtension = ".dat";

	internal const string SearchesFileName = "Searches.dat";

	private const string HashFilePattern = "(btih_|ttr_|sha1_|ed2k_|md5_)\\w+\\.sd\\Z";

	private const string SdExtension = ".sd";

	private static readonly Regex LibraryRegex;

	private static readonly Regex HashFileRegex;
}
