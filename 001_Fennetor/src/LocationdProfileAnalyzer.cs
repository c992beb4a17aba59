/*
 * Describes locationd profiles as files named cache.plist inside a folder matching "locationd",
 * labelled "Driver" and typed ApplicationType.Locationd.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class LocationdProfileAnalyzer : BaseApplicationProfileAnalyzer
{
	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			// A new heuristic is built on every get, so adding folder heuristics to one returned
			// instance does not affect later callers.
			ProfileSearchHeuristic profileSearchHeuristic = ProfileSearchHeuristic.CreateFilenameBased("cache.plist");
			profileSearchHeuristic.FolderNameHeuristics.Add(new FilenameHeuristic("locationd"));
			return profileSearchHeuristic;
		}
	}

	protected override string GetProfileLabel(FileInfo drive)
	{
		// Every matched file gets the same label, whatever its path.
		return "Driver";
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.Locationd;
	}

	private const string CacheFileName = "cache.plist";

	private const string FolderName = "locationd";

	private const string ProfileLabel = "Driver";
}
