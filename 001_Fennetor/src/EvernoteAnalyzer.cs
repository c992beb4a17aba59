/*
 * Finds Evernote profiles through a "-Evernote.db" search heuristic and turns each matching
 * directory into an application profile.
 */
using Fennetor.IO;

using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Base;

internal sealed class EvernoteAnalyzer : ProfileFinder<ApplicationProfile>
{
	internal const string DatabaseSuffix = "-Evernote.db";

	public override ProfileSearchHeuristic ProfileSearchHeuristic => new ProfileSearchHeuristic("-Evernote.db", null);

	public EvernoteAnalyzer()
	{
	}

	/// <summary>
	/// The profile's path is the directory's full path, not the database file's, and its name is
	/// this analyzer's DisplayName.
	/// </summary>
	protected override ApplicationProfile CreateProfile(IVolume context, DirectoryInfo directory) => new ApplicationProfile(ApplicationType.Evernote, this, directory.FullName, DisplayName);
}
