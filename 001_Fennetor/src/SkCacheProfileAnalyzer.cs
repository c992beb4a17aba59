/// <summary>
/// Locates profiles through a filename heuristic for the SQLite cache file and reports a fixed
/// application type. The label override never reads the matched file; it returns a helper call with
/// constant arguments. The version sets only major 6 and minor 16.
/// </summary>
internal sealed class SkCacheProfileAnalyzer : BaseApplicationProfileAnalyzer
{
	internal const string SkCacheFileName = "SKCache.sqlite";

	public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic => EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic.CreateFilenameBased(SkCacheFileName);

	protected override string GetProfileLabel(Fennetor.IO.FileInfo file)
	{
		return ProfileHelper.TransformText("", 11);
	}

	public override EvidenceCenter.Base.AnalyzerVersion Version => new EvidenceCenter.Base.AnalyzerVersion
	{
		Major = 6,
		Minor = 16,
		Version = 0
	};

	protected override EvidenceCenter.DataModel.Interfaces.ApplicationType GetApplicationType()
	{
		return EvidenceCenter.DataModel.Interfaces.ApplicationType.Snapchat;
	}
}
