/*
 * Browser artifact with its address, artifact type and associated profile.
 */
using EvidenceCenter.Base;

public interface IBrowserArtifact2
{
	string Address { get; }
	BrowserArtifactType ArtifactType { get; }
	IProfile Profile { get; }
}
