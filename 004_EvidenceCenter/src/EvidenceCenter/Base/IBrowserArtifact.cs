namespace EvidenceCenter.Base;

/// <summary>
/// Common base for browser artifacts, tagging each record with the browser and the kind of
/// artifact.
/// </summary>
public interface IBrowserArtifact : IProfileItemKeyAbstraction
{
	/// <summary>Browser type</summary>
	BrowserType BrowserType { get; }

	/// <summary>Browser artifact type</summary>
	BrowserArtifactType ArtifactType { get; }
}
