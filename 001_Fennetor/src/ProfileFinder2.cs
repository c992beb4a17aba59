/*
 * Treats a directory named "logs" as an application marker, checking that its parent holds a
 * "cache" folder containing both "text" and "events" subfolders, and yields one profile built from
 * that parent; any failed check yields nothing.
 */
using System.Collections.Generic;
using Fennetor.IO;
using System.Linq;
using System;

using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

/// <summary>
/// Searches general (not profile-specific) artifacts
/// </summary>
internal sealed class ProfileFinder2 : MessengerSearcherBase
{
	internal const string LogsDirName = "logs";
	const string CacheFolderName = "cache";
	internal const string TextDirName = "text";
	const string EventsFolderName = "events";

	protected override IEnumerable<ImProfile> EnumerateProfiles2(
		IVolume scanner,
		DirectoryInfo directoryInfo,
		IList<string> maskList,
		int maskIndex,
		IList<IProfile> mask,
		ITaskLogger notificationsHolder)
	{
		// The string Equals overload compares ordinally and case-sensitively, so "Logs" is not
		// matched.
		if(directoryInfo.Name.Equals($"{LogsDirName}"))
		{
			using (var appDir = directoryInfo.Parent)
			{
				using (var cacheDir = appDir?.GetDirectories(CacheFolderName).FirstOrDefault())
				{
					// A null parent or a missing cache folder ends the sequence without a profile.
					if (cacheDir == null)
						yield break;

					if (!cacheDir.GetDirectoryNames(TextDirName).Any())
						yield break;

					if (!cacheDir.GetDirectoryNames(EventsFolderName).Any())
						yield break;

					// The profile is created from the parent directory, not from "logs" itself.
					yield return ImProfileFactory.CreateFromDirectory(this, appDir, scanner, string.Empty, string.Empty);
				}
			}
		}
	}


	public override MessengerType GetMessengerType()
	{
		return MessengerType.Logs;
	}
}
