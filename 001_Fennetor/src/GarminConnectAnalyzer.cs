/*
 * Recognizes Garmin Connect profiles by file name alone: the heuristic matches the name from
 * ProfileHelper.TransformText, and every match is typed GarminConnect.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class GarminConnectAnalyzer : BaseApplicationProfileAnalyzer
{
	private const string PreferencesFileName = "com.garmin.connect.mobile.plist";

	public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 11));

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.GarminConnect;
	}
}
