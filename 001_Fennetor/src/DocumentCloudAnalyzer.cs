/*
 * Recognizes a SQLite database by its file name and by a table inside it, and yields at most one
 * Google Docs cloud profile for each matching file.
 */
using EvidenceCenter.DataModel.Cloud.Interface;
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Cloud;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class DocumentCloudAnalyzer : TypedProfileBase<CloudFileProfile>
{
	protected override IEnumerable<CloudFileProfile> LoadProfiles(IVolume analyzer, DirectoryInfo sourceFolder, FileInfo fileInfo, IList<string> files, int fileIndex, IList<IProfile> results, ITaskLogger progress)
	{
		// The case-insensitive name check runs first, so the costlier table probe only opens
		// candidate files. A name mismatch ends the sequence empty.
		if (!NameMatcher.EqualsIgnoreCase(fileInfo.Name, ProfileHelper.TransformText(string.Empty, 15)))
		{
			yield break;
		}
		// A file with the right name but without the table is skipped, so an unrelated database
		// with the same name produces no profile.
		if (!SqliteDatabase.FileContainsTable(fileInfo, ProfileHelper.TransformText(string.Empty, 15), progress))
		{
			yield break;
		}
		// Only fileInfo and this analyzer feed the profile; the other parameters go unused.
		yield return new CloudFileProfile(CloudFileType.GoogleDocs, this, fileInfo.FullName, fileInfo.Name);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 2,
				Minor = 19,
				Revision = 252,
				Build = 5,
				Version = 45
			};
		}
	}

	private const string DatabaseFileName = "DocList.db";

	internal const string DocumentTableName = "Document241";
}
