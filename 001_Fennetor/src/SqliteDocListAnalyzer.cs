/*
 * Matches a SQLite database through a combined filename and SQLite heuristic. Each hit becomes a
 * generic Google cloud profile through the base class hook.
 */
using EvidenceCenter.DataModel.Cloud.Interface;
using System;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Cloud;

internal sealed class SqliteDocListAnalyzer : CloudFileAnalyzerBase
{
	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			// Both heuristic parts come from identical TransformText calls, so the filename rule
			// and the SQLite check use the same text.
			return ProfileSearchHeuristic.CreateSqliteFilenameBased(ProfileHelper.TransformText(string.Empty, 15), new SQLiteFileHeuristic(ProfileHelper.TransformText(string.Empty, 15), null));
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 1,
				Minor = 19,
				Revision = 392,
				Build = 3,
				Version = 45
			};
		}
	}

	/// <summary>
	/// Unlike the Google Docs analyzer, which probes the table itself, this class opens nothing
	/// here. It relies on the heuristic and tags the profile CloudFileType.Google.
	/// </summary>
	protected override CloudFileProfile CreateCloudProfile(FileInfo fileInfo, DirectoryInfo sourceFolder)
	{
		return new CloudFileProfile(CloudFileType.Google, this, fileInfo.FullName, fileInfo.Name);
	}

	private const string DatabaseFileName = "DocList.db";

	internal const string EntryTableName = "Entry241";
}
