/*
 * Yields one cloud-file profile, marked encrypted, for a directory that holds at least one file
 * matching a pattern from ProfileHelper.TransformText with key 19; otherwise it yields nothing.
 */
using EvidenceCenter.DataModel.Cloud.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Cloud;
using Fennetor.IO;

internal sealed class DropboxProfile : CloudProfileBase
{
	internal const string DatabaseFileName = "filecache.dbx";

	[NonSerialized]
	private string tag;

	protected override IEnumerable<CloudFileProfile> EnumerateProfiles2(IVolume searcher, DirectoryInfo eventLocationDirectory, IList<string> facts, int level, IList<IProfile> profiles, ITaskLogger options)
	{
		// FirstOrDefault stops at the first match, so one matching file is enough, and a null
		// result leaves the iterator empty.
		if (eventLocationDirectory.GetFileNames(ProfileHelper.TransformText("", 19)).FirstOrDefault() != null)
		{
			yield return new CloudFileProfile(CloudFileType.CloudFile, this, eventLocationDirectory.FullName, DisplayName)
			{
				EncryptedDataStatus = SortKind.Encrypted
			};
		}
	}
}
