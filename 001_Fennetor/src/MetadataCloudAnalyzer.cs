/*
 * Finds Google Drive metadata files through a heuristic that combines a filename rule and a SQLite
 * header check. Each match becomes a cloud profile through the base class hook.
 */
using EvidenceCenter.DataModel.Cloud.Interface;
using System;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Cloud;

internal sealed class MetadataCloudAnalyzer : CloudFileAnalyzerBase
{
	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			ProfileSearchHeuristic profileSearchHeuristic = ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText(string.Empty, 7));
			// Adds a SQLite header requirement on top of the filename rule built just above.
			profileSearchHeuristic.Headers.Add(SqliteHeaderCheck.SqliteHeader);
			return profileSearchHeuristic;
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 5,
				Minor = 40,
				Revision = 4
			};
		}
	}

	/// <summary>
	/// Builds the profile from the file's full path and name only; sourceFolder is ignored.
	/// </summary>
	protected override CloudFileProfile CreateCloudProfile(FileInfo fileInfo, DirectoryInfo sourceFolder)
	{
		return new CloudFileProfile(CloudFileType.GoogleDrive, this, fileInfo.FullName, fileInfo.Name);
	}

	private const string MetadataFileName = "metadata";
}
