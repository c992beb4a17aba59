/*
 * Reports files found by file name as DatabaseApp profiles. ProfileBase does the loading, and this
 * class supplies only the search heuristic, the application type and a fixed analyzer version.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class DatabaseAppAnalyzer : ProfileBase
{
	private const string p = "database.db";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			int schar = 3;
			return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("22e", schar));
		}
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.DatabaseApp;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 3,
				Minor = 252,
				Revision = 8,
				Version = 0
			};
		}
	}
}
