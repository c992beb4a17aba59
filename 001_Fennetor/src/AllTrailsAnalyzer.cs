/*
 * Declares a GPS-type application analyzer whose profiles are located only by file name, matching
 * the Accounts constant, and which reports a fixed analyzer version.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;


internal sealed class AllTrailsAnalyzer : BaseApplicationProfileAnalyzer
{
	private const string Accounts = "alltrails";

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.GPS;
	}

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get { return ProfileSearchHeuristic.CreateFilenameBased(Accounts); }
	}

	public override AnalyzerVersion Version
	{
		get { return new AnalyzerVersion {Major = 13, Minor = 5, Revision = 0, Version = 0}; }
	}
}
