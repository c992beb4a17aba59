/*
 * Finds Windows timeline databases with a search heuristic based on one transformed file name.
 * Each file it finds becomes a WindowsTimelineProfile.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Profiles;

internal sealed class WindowsTimelineScanner : FileSystemProfileSource<WindowsTimelineProfile>
{
	private const string ActivitiesCacheFileName = "ActivitiesCache.db";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("CbbgActivitiiiesCCache.7<.TbbTT", 14));
		}
	}

	protected override WindowsTimelineProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
	{
		// Unlike RemoteConnectionScanner, each profile here is named after its own file.
		return new WindowsTimelineProfile(this, file, ((System.IO.FileSystemInfo)file).Name);
	}
}
