/*
 * Finds a SQLite file named Scalars under a profile name from ProfileHelper.TransformText and
 * reads it with the Scalars reader.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class ScalarsProfile : ProfileNameBase
{
	internal const string ScalarsName = "Scalars";

	protected override string GetProfileName()
	{
		return ProfileHelper.TransformText("", 6);
	}

	public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateSqliteFilenameBased(GetProfileName(), new SQLiteFileHeuristic("Scalars", null));

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 12,
		Minor = 3,
		Build = 1,
		Version = 0
	};

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.Scalars;
	}
}
