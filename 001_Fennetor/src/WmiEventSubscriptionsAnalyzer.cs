/*
 * Filename-based profile source that wraps each matched file in a WMI event subscriptions profile.
 * The base class runs the search and calls LoadProfile for each file it finds.
 */
using Fennetor.IO;

internal sealed class WmiEventSubscriptionsAnalyzer : FileSystemProfileSource<EvidenceCenter.DataModel.Profiles.WmiEventSubscriptionsProfile>
{
	private const string ObjectsDataFileName = "OBJECTS.DATA";

	public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			return EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 13));
		}
	}

	protected override EvidenceCenter.DataModel.Profiles.WmiEventSubscriptionsProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
	{
		// Passes the FileInfo object itself instead of a path string, unlike the profiles built
		// from FullName.
		return new EvidenceCenter.DataModel.Profiles.WmiEventSubscriptionsProfile(this, file, DisplayName);
	}
}
