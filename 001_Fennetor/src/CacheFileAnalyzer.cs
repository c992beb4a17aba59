/*
 * Declares a filename-based search heuristic and turns each matched file into a single LimeWire
 * P2P artifact profile that records the file's full path, this analyzer and its display name.
 */
using Fennetor.IO;
using EvidenceCenter.Analyzers.P2P;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class CacheFileAnalyzer : FileSystemProfileSource<P2PArtifactProfile>
{
	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			return ProfileSearchHeuristic.CreateFilenameBased(global::ProfileHelper.TransformText("fileurns.cache", 10));
		}
	}

	protected override P2PArtifactProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
	{
		return new P2PArtifactProfile(file.FullName, this, ArtifactKind.LimeWire, base.DisplayName);
	}

	private const string CacheFileName = "fileurns.cache";
}
