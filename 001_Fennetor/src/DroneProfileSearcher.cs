/*
 * Finds drone-related data sources on a volume and wraps each hit in a DroneProfile. The two
 * searchers override EnumerateProfiles2 as lazy iterators that check a directory's name and then
 * list its files against patterns, yielding at most one profile that points at the directory. The
 * SQLite source supplies a filename-based search heuristic and turns each matched file into a
 * profile that points at the file. All names and patterns come from ProfileHelper.TransformText,
 * computed in static constructors or on each access.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using System.Collections.Generic;
using System.Linq;

internal sealed class DroneProfileSearcher : ProfileProviderRoot
{
	/// <summary>
	/// Checked against the directory's own name, not its files.
	/// </summary>
	internal static string[] ExpectedFileNames;

	internal static readonly string PrimaryPattern;

	internal static readonly string SecondaryPattern;

	static DroneProfileSearcher()
	{
		int key = 4;
		ExpectedFileNames = new string[] { ProfileHelper.TransformText("", key), ProfileHelper.TransformText("", key) };
		PrimaryPattern = ProfileHelper.TransformText("", key);
		SecondaryPattern = ProfileHelper.TransformText("", key);
	}

	/// <summary>
	/// Yields nothing or one profile for the given directory.
	/// </summary>
	protected override IEnumerable<DroneProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> fileNames, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		// The name check comes first, so directories with other names are never listed.
		if (!NameMatcher.MatchesAny(ExpectedFileNames, directory.Name))
		{
			yield break;
		}
		// Either pattern is enough; with ||, the second listing runs only when the first finds
		// nothing.
		if (directory.GetFileNames(PrimaryPattern).Any() || directory.GetFileNames(SecondaryPattern).Any())
		{
			yield return new DroneProfile(ApplicationType.DroneFlightLog, this, directory.FullName, DisplayName);
		}
	}
}

internal class FlightLogProfileSearcher : ProfileProviderRoot
{
	internal const string FlightDetailsName = "flightDetails";

	internal const string AcademyMarker = "ACADEMY";

	internal static readonly string SearchPattern;

	static FlightLogProfileSearcher()
	{
		int key = 15;
		SearchPattern = ProfileHelper.TransformText("", key);
	}

	/// <summary>
	/// Both the directory and its parent must match the same transformed name, built with key 3.
	/// </summary>
	protected override IEnumerable<DroneProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> fileNames, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		int key = 3;
		if (!NameMatcher.AreEqual(directory.Name, ProfileHelper.TransformText("", key)))
		{
			yield break;
		}
		// The using block disposes the parent on every path out of the iterator, including both
		// yield breaks.
		using (DirectoryInfo parent = directory.Parent)
		{
			// A null parent passes this check, so a directory with no parent needs only its own
			// name to match.
			if (parent != null && !NameMatcher.AreEqual(parent.Name, ProfileHelper.TransformText("", key)))
			{
				yield break;
			}
			if (directory.GetFileNames(SearchPattern).Any())
			{
				yield return new DroneProfile(ApplicationType.DroneFlightLog, this, directory.FullName, DisplayName);
			}
		}
	}
}

internal class SqliteDroneProfileSource : FileSystemProfileSource<DroneProfile>
{
	private const string DatabaseFileName = "jkdb.sqlite";

	public const string JourneyName = "SQJourney";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			int key = 7;
			// Builds a new heuristic on each read, with both strings transformed using key 7.
			return ProfileSearchHeuristic.CreateSqliteFilenameBased(ProfileHelper.TransformText("", key), new SQLiteFileHeuristic(new string[] { ProfileHelper.TransformText("", key) }));
		}
	}

	protected override DroneProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
	{
		// The profile's path is the matched file, not its directory.
		return new DroneProfile(ApplicationType.SqJourney, this, file.FullName, DisplayName);
	}
}
