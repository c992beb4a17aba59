/*
 * Recognises a folder by its place in the tree: EnumerateProfiles2 yields one ApplicationProfile
 * for a directory only when the directory, its parent and its grandparent all match names from
 * ProfileHelper.TransformText, and yields nothing otherwise.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using System;
using System.Collections.Generic;

internal sealed class CacheProfileAnalyzer : ProfileSearcherBase<ApplicationProfile>
{
	private const string CacheDirectoryName = "image_manager_disk_cache";

	private const string CacheParentName = "cache";

	private const string PackageName = "com.foursquare.robin";

	[NonSerialized]
	private string label;

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 2015,
		Minor = 4,
		Build = 6,
		Version = 1
	};

	protected override IEnumerable<ApplicationProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// Checking the directory itself first means no parent is opened when its own name does not
		// match.
		if (!NameMatcher.AreEqual(directory.Name, ProfileHelper.TransformText("", 18)))
		{
			yield break;
		}
		using (DirectoryInfo parent = directory.Parent)
		{
			// A null parent means the directory is at the top of the tree, so no profile is
			// yielded.
			if (parent != null && NameMatcher.AreEqual(parent.Name, ProfileHelper.TransformText("", 18)))
			{
				using (DirectoryInfo grandParent = parent.Parent)
				{
					if (grandParent != null && NameMatcher.AreEqual(grandParent.Name, ProfileHelper.TransformText("", 18)))
					{
						yield return new ApplicationProfile(ApplicationType.Swarm, this, directory.FullName, DisplayName);
					}
				}
			}
		}
	}
}
