/*
 * Decides whether one file found during a profile search belongs to a known application and lazily
 * yields an ApplicationProfile for it. LoadProfiles compares the file's short name with names from
 * ProfileHelper.TransformText and yields at most one profile per file.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using System;
using System.Collections.Generic;

internal sealed class ActivityProfileAnalyzer : TypedProfileBase<ApplicationProfile>
{
	internal const string MainActivitiesFileName = "main-activities.json";

	internal const string FoursquareDatabaseFileName = "fsq.db";

	internal const string PilgrimDatabaseFileName = "pilgrimsdk.db";

	[NonSerialized]
	private string label;

	/// <summary>
	/// Builds a new AnalyzerVersion object on every read instead of caching one.
	/// </summary>
	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 2015,
		Minor = 4,
		Build = 6,
		Version = 1
	};

	private static ApplicationType GetApplicationType()
	{
		return ApplicationType.Foursquare;
	}

	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		string name = file.Name;
		string fullName = file.FullName;
		// NameMatcher.AreEqual decides each match, and the first matching branch wins.
		if (NameMatcher.AreEqual(name, ProfileHelper.TransformText("", 1)))
		{
			// Only this branch casts the volume to IKeyAbstraction for its Id, so a volume that
			// does not implement that interface makes the cast throw.
			yield return new ApplicationProfile(GetApplicationType(), this, fullName, DisplayName, ((IKeyAbstraction)context).Id, DisplayName, true);
		}
		else if (NameMatcher.AreEqual(name, ProfileHelper.TransformText("", 1)))
		{
			yield return new ApplicationProfile(ApplicationType.FoursquarePilgrim, this, fullName, DisplayName);
		}
		else if (NameMatcher.AreEqual(name, ProfileHelper.TransformText("", 1)))
		{
			yield return new ApplicationProfile(ApplicationType.FoursquarePilgrim, this, fullName, name);
		}
	}
}
