/*
 * Recognises mission-planner data directories and reports each as one MissionPlanner drone
 * profile. A directory qualifies in either of two ways, tried in order. In the first, its name
 * equals a transformed text and its parent is named "Planner". In the second, its name contains
 * another transformed text and its full path matches a case-insensitive regex built once in the
 * static constructor.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;

internal class MissionProfileProvider : BaseProfileProvider
{
	private const string KMlDataDirName = "Mission";

	private const string KMPlannerDirPartName = "Planner";

	private const string KEngineDataDirName = "APM";

	private const string KLogsDirPartName = "Logs";

	private const string kmz = ".kmz";

	private const string gpx = ".gpx";

	private static readonly string PlannerDataDirPattern;

	private static readonly string EngineDataDirPattern;

	private static readonly string LogsDirPattern;

	private static readonly Regex AP_MavDirPattern;

	static MissionProfileProvider()
	{
		PlannerDataDirPattern = ProfileHelper.TransformText("", 11);
		// Must follow the line above, because the regex is compiled from PlannerDataDirPattern.
		AP_MavDirPattern = new Regex(PlannerDataDirPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
		EngineDataDirPattern = ProfileHelper.TransformText("", 11);
		LogsDirPattern = ProfileHelper.TransformText("", 11);
	}

	public MissionProfileProvider()
	{
	}

	/// <summary>
	/// Gives the same result as the base enumeration, because GetApplicationType also returns
	/// MissionPlanner.
	/// </summary>
	protected override IEnumerable<DroneProfile> EnumerateProfiles2(IVolume context, DirectoryInfo rootDir, IList<string> rootNames, int totalMagicsCount, IList<IProfile> parentProfiles, ITaskLogger options)
	{
		if (this.IsMissionDirectory(rootDir))
		{
			yield return new DroneProfile(ApplicationType.MissionPlanner, this, rootDir.FullName, this.DisplayName);
		}
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.MissionPlanner;
	}

	protected override bool IsMissionDirectory(DirectoryInfo info)
	{
		if (IsMissionPlannerDir(info))
		{
			return true;
		}
		return IsAP_MavDirPattern(info);
	}

	private static bool IsMissionPlannerDir(DirectoryInfo info)
	{
		if (!NameMatcher.EqualsNoCase(ProfileHelper.TransformText("", 15), info.Name))
		{
			return false;
		}
		bool result;
		// A directory without a parent makes the null-conditional pass null to the comparison
		// rather than throw.
		using (DirectoryInfo parent = info.Parent)
		{
			result = NameMatcher.EqualsNoCase("Planner", parent?.Name);
		}
		return result;
	}

	private static bool IsAP_MavDirPattern(DirectoryInfo info)
	{
		// This substring test gates the regex, so only candidate names get their full path
		// matched.
		if (!NameMatcher.Contains(info.Name, ProfileHelper.TransformText("", 0)))
		{
			return false;
		}
		return MissionProfileProvider.AP_MavDirPattern.IsMatch(info.FullName);
	}
}
