/// <summary>
/// Finds profiles by folder name, not file name: the heuristic holds a single folder-name heuristic
/// for the app domain constant. Each matched directory becomes a profile of one fixed application
/// type, given its full path and the analyzer's display name. The version reads 3.2.0.0.
/// </summary>
internal sealed class RichNoteProfileAnalyzer : ProfileFinder<EvidenceCenter.DataModel.Interfaces.ApplicationProfile>
{
	private const string RichNoteDomainName = "AppDomain-com.airofficeapp.richnote";

	public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic => new EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic
	{
		FolderNameHeuristics = { new EvidenceCenter.Base.Analyzers.FilenameHeuristic(RichNoteDomainName) }
	};

	protected override EvidenceCenter.DataModel.Interfaces.ApplicationProfile CreateProfile(IVolume context, Fennetor.IO.DirectoryInfo directory)
	{
		return new EvidenceCenter.DataModel.Interfaces.ApplicationProfile(EvidenceCenter.DataModel.Interfaces.ApplicationType.RichNote, this, directory.FullName, DisplayName);
	}

	public override EvidenceCenter.Base.AnalyzerVersion Version => new EvidenceCenter.Base.AnalyzerVersion
	{
		Major = 3,
		Minor = 2,
		Build = 0,
		Version = 0
	};
}
