/*
 * Supplies a file-name-based search heuristic and turns a given file into a cloud-file profile
 * that carries the file's full path and the analyzer's display name.
 */
using EvidenceCenter.DataModel.Cloud.Interface;
using System;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Cloud;
using Fennetor.IO;

internal sealed class SyncHistoryProfile : CloudFileAnalyzerBase
{
	private const string DatabaseFileName = "sync_history.db";

	[NonSerialized]
	private string tag;

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			// Each read of this property builds a new heuristic from the name returned by
			// ProfileHelper.TransformText with key 4.
			return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 4));
		}
	}

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 115,
		Minor = 4,
		Revision = 601,
		Version = 1
	};

	protected override CloudFileProfile CreateCloudProfile(FileInfo file, DirectoryInfo root)
	{
		return new CloudFileProfile(CloudFileType.CloudFile, this, file.FullName, DisplayName);
	}
}
