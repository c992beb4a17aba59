/// <summary>
/// Finds an application's profile through a filename-based search heuristic for the constant plist
/// name and reports one fixed application type; the base analyzer supplies everything else.
/// </summary>
internal sealed class PlistProfileAnalyzer3 : BaseApplicationProfileAnalyzer
{
	private const string PlistFileName = "com.nianticlabs.pokemongo.plist";

	public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic => EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic.CreateFilenameBased(PlistFileName);

	protected override EvidenceCenter.DataModel.Interfaces.ApplicationType GetApplicationType()
	{
		return EvidenceCenter.DataModel.Interfaces.ApplicationType.PokemonGo;
	}
}
