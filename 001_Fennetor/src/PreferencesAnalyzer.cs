/*
 * Finds preferences by the exact file name app_pref.dat.xml and reports each match as the
 * FlipboardAlt application type.
 */
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class PreferencesAnalyzer : ProfileBase
{
	private const string PreferencesFileName = "app_pref.dat.xml";

	/// <summary>
	/// Matching uses the file name only; this class does not read the XML content.
	/// </summary>
	public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased("app_pref.dat.xml");

	public PreferencesAnalyzer()
	{
	}

	protected override ApplicationType GetApplicationType() => ApplicationType.FlipboardAlt;
}
