/*
 * Finds remote connection files with a search heuristic based on one transformed file name. Each
 * file it finds becomes a RemoteConnectionProfile.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Profiles;

internal sealed class RemoteConnectionScanner : FileSystemProfileSource<RemoteConnectionProfile>
{
	private const string IncomingConnectionsFileName = "Connections_incoming.txt";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("rrgrrrmmmmmmmcence_iii", 15));
		}
	}

	protected override RemoteConnectionProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
	{
		// The profile takes the source's base.DisplayName instead of the file name, so every
		// profile this source creates carries the same name.
		return new RemoteConnectionProfile(this, file, base.DisplayName);
	}
}
