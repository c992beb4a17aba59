/*
 * Supplies a file-system profile source that finds candidates through a filename-based heuristic
 * built from "assets" and turns each candidate file into a drone profile.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using Fennetor.IO;

class DjiGoV4ProfileSource : FileSystemProfileSource<DroneProfile>
{
	internal const string ProfileFileName = "dji.go.v4.xml";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		// A new heuristic is created on each read.
		get { return ProfileSearchHeuristic.CreateFilenameBased( "assets" ); }
	}

	protected override DroneProfile LoadProfile( IVolume context, FileInfo fiCandidate, DirectoryInfo rootFolder )
	{
		// The profile records the candidate file's full path.
		return new DroneProfile( ApplicationType.DJIGo, this, fiCandidate.FullName, this.DisplayName );
	}
}
