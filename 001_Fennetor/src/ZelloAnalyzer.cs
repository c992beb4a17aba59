/*
 * Picks out files by file name and reports them as Zello profiles with an empty label and a fixed
 * analyzer version. The base analyzer does the search and loading.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class ZelloAnalyzer : BaseApplicationProfileAnalyzer
{
	private const string p = "zello.sqlite";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			int schar = 5;
			return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("22e", schar));
		}
	}

	protected override string GetProfileLabel(FileInfo file)
	{
		return string.Empty;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 3,
				Minor = 13,
				Build = 1,
				Version = 1
			};
		}
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.Zello;
	}
}
