/*
 * Finds P2P share-data artifacts on a volume: the search heuristic supplies filename rules, and
 * LoadProfiles turns each matching file into a P2PArtifactProfile of kind Ab. A file whose name
 * ending qualifies yields a profile for its own path. Otherwise, a file whose full path matches
 * the static regex yields one profile for its containing directory, and that profile is also added
 * to the shared profiles list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Analyzers.P2P;

namespace EvidenceCenter.Analyzers.P2P
{
	[Serializable]
	internal sealed partial class ShareFileProfileSearcher : TypedProfileBase<P2PArtifactProfile>
	{
		public override ProfileSearchHeuristic ProfileSearchHeuristic
		{
			get
			{
				// A new heuristic is built on every get, holding three filename rules whose texts
				// come from ProfileHelper.TransformText; the third rule pairs two texts.
				ProfileSearchHeuristic profileSearchHeuristic = new ProfileSearchHeuristic();
				profileSearchHeuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("\u001a&7'/~!*|", 12)));
				profileSearchHeuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("2\u0001\u0018\u0000&2\b\n", 12)));
				profileSearchHeuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("2\u0001\u0018\u0000&2\b\n", 12), ProfileHelper.TransformText(";6+>0)|", 12)));
				return profileSearchHeuristic;
			}
		}

		protected override IEnumerable<P2PArtifactProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
		{
			string fullName = file.FullName;
			string name = file.Name;
			if (name.EndsWith(ProfileHelper.TransformText("", 15), StringComparison.OrdinalIgnoreCase))
			{
				yield return new P2PArtifactProfile(fullName, this, ArtifactKind.Ab);
			}
			else if (name.EndsWith(ProfileHelper.TransformText("", 15), StringComparison.OrdinalIgnoreCase))
			{
				yield return new P2PArtifactProfile(fullName, this, ArtifactKind.Ab);
			}
			else
			{
				// The whole file path, not just the name, is tested against the regex built in the
				// static constructor.
				Match match = i.Match(fullName);
				string targetPath = directory.FullName;
				// Before adding, the shared list is checked for an Ab profile whose path equals
				// this directory under NameMatcher, so several matching files in one folder yield
				// a single directory profile.
				if (match.Success && !profiles.OfType<P2PArtifactProfile>().Any(existing => existing.P2PArtifactType == ArtifactKind.Ab && NameMatcher.AreEqual(existing.Path, targetPath)))
				{
					P2PArtifactProfile profile = new P2PArtifactProfile(targetPath, this, ArtifactKind.Ab);
					profiles.Add(profile);
					yield return profile;
				}
			}
		}

		static ShareFileProfileSearcher()
		{
			// Built once for all instances, compiled, case-insensitive and culture-invariant.
			i = new Regex(ProfileHelper.TransformText("*6|f~fbme}bc7<ZP%4(0!#*", 4), RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
		}

		public const string HashShareFileName = "ShareH.dat";

		public const string ListShareFileName = "ShareL.dat";

		private const string HashFilePattern = "PBTHash_(\\w{40})\\.dat\\Z";

		/// <summary>
		/// Excluded from serialization, so it is null after deserialization.
		/// </summary>
		[NonSerialized]
		private string cachedPath;

		private static readonly Regex i;
	}
}
