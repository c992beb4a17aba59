/*
 * Finds mail profile folders for this client during a directory walk and records them in shared
 * lists. A directory counts only if it holds *.tbl files. An existing profile of this client at or
 * below the directory means nothing is added; an existing profile whose parent folder lies at or
 * below it is moved up to that parent; otherwise a new profile is created. The caller's paths and
 * profiles lists are changed in place, so later calls see earlier results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;

internal sealed class TheBatProfileFinder : MailClientBase
{
	private sealed class ProfileFilter
	{
		public TheBatProfileFinder Owner;

		public DirectoryInfo Directory;

		internal bool MatchesClient(MailProfile profile)
		{
			return profile.MailClientType == Owner.GetClientType();
		}

		internal bool MatchesPath(MailProfile profile)
		{
			return FileMatchHelper.IsAtOrBelow(((Profile)profile).Path, Directory);
		}

		internal bool HasMatchingParent(MailProfile profile)
		{
			using (DirectoryInfo directoryInfo = Fennetor.IO.Directory.GetParent(((Profile)profile).Path))
			{
				return FileMatchHelper.IsAtOrBelow(((System.IO.FileSystemInfo)directoryInfo).FullName, Directory);
			}
		}
	}

	internal const string TbbExtension = ".tbb";

	private const string ClientName = "The Bat!";

	private static bool HasTableFiles(DirectoryInfo directory)
	{
		return directory.GetFileNames("*.tbl").Any();
	}

	protected override IEnumerable<MailProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		ProfileFilter filter = new ProfileFilter();
		filter.Owner = this;
		filter.Directory = directory;
		// Directories without any .tbl file yield nothing and leave both lists unchanged.
		if (!HasTableFiles(filter.Directory))
		{
			yield break;
		}
		// This query is lazy and is run twice below, reading the profiles list each time.
		IEnumerable<MailProfile> existing = profiles.OfType<MailProfile>().Where(filter.MatchesClient);
		string fullName = ((System.IO.FileSystemInfo)filter.Directory).FullName;
		if (existing.Any(filter.MatchesPath))
		{
			yield break;
		}
		MailProfile mailProfile = existing.Where(filter.HasMatchingParent).FirstOrDefault();
		if (mailProfile == null)
		{
			// Both lists are updated before yielding, so the next visited directory already sees
			// this profile.
			MailProfile newProfile = CreateProfile(fullName, PathHelper.GetLastName(fullName));
			paths.Add(fullName);
			profiles.Add(newProfile);
			yield return newProfile;
			yield break;
		}
		// Nothing is yielded on this path; the existing profile and its entry in paths are
		// re-pointed to its parent folder.
		using (DirectoryInfo parent = Directory.GetParent(((Profile)mailProfile).Path))
		{
			paths.Remove(((Profile)mailProfile).Path);
			paths.Add(((System.IO.FileSystemInfo)parent).FullName);
			((Profile)mailProfile).Path = ((System.IO.FileSystemInfo)parent).FullName;
			((Profile)mailProfile).DisplayName = PathHelper.GetLastName(((System.IO.FileSystemInfo)parent).FullName);
		}
	}

	private static string GetDataFolder()
	{
		return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "The Bat!");
	}

	[SpecialName]
	public override MailClientType GetClientType()
	{
		return MailClientType.TheBat;
	}
}
