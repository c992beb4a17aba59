/*
 * Identifies history files whose names end in a fixed suffix and whose base name is all digits,
 * and yields one TTL history application profile for each.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class TtlProfileAnalyzer : TypedProfileBase<ApplicationProfile>
{
	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			ProfileSearchHeuristic result = new ProfileSearchHeuristic();
			result.FilenameHeuristics.Add(new FilenameHeuristic(null, ProfileHelper.TransformText(string.Empty, 16)));
			return result;
		}
	}

	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume analyzer, DirectoryInfo sourceFolder, FileInfo fileInfo, IList<string> files, int fileIndex, IList<IProfile> results, ITaskLogger progress)
	{
		string fileName = fileInfo.Name;
		// The suffix match ignores case; a mismatch ends the sequence with no profile.
		if (!NameMatcher.EndsWithIgnoreCase(fileName, ProfileHelper.TransformText(string.Empty, 12)))
		{
			yield break;
		}
		// For 12345.x the stem 12345 passes, while a1.x fails. A name like .x has an empty stem,
		// which passes because All returns true on an empty sequence.
		if (!Path.GetFileNameWithoutExtension(fileName).All(char.IsDigit))
		{
			yield break;
		}
		// The profile is labelled with this analyzer's DisplayName, not the file name.
		yield return new ApplicationProfile(ApplicationType.TtlHistory, this, fileInfo.FullName, DisplayName);
	}

	private const string TtlExtension = ".ttl";
}
