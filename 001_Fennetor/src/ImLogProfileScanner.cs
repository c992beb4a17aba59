/*
 * Finds AIM messenger profiles while directories are walked. When the current directory's name
 * matches a name produced by ProfileHelper.TransformText, a profile directory is chosen from it.
 * That directory goes to ImProfileFactory, and its own name becomes the profile name.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class ImLogProfileScanner : MessengerSearcherBase
{
	public override MessengerType GetMessengerType()
	{
		return MessengerType.AIM;
	}

	/// <summary>
	/// Yields at most one profile per call. The names, depth, profiles and options parameters are
	/// not read here.
	/// </summary>
	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume scanContext, DirectoryInfo rootDirectory, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (NameMatcher.AreEqual(rootDirectory.Name, ProfileHelper.TransformText("", 7)))
		{
			// Parent can be null at a volume root, and then nothing is yielded.
			using (DirectoryInfo profileDirectory = rootDirectory.Parent)
			{
				if (profileDirectory != null)
				{
					yield return ImProfileFactory.CreateFromDirectory(this, profileDirectory, scanContext, GetProfileName(profileDirectory), "");
				}
			}
		}
		else if (NameMatcher.AreEqual(rootDirectory.Name, ProfileHelper.TransformText("", 7)))
		{
			// Only the first matching subdirectory is used, and any others are ignored.
			using (DirectoryInfo profileDirectory = rootDirectory.GetDirectories(ProfileHelper.TransformText("", 7)).FirstOrDefault<DirectoryInfo>())
			{
				if (profileDirectory != null)
				{
					yield return ImProfileFactory.CreateFromDirectory(this, profileDirectory, scanContext, GetProfileName(profileDirectory), "");
				}
			}
		}
	}

	private string GetProfileName(DirectoryInfo directory)
	{
		return directory.Name;
	}

	private const string AimLogsName = "AIM Logs";

	internal const string ImLogsName = "IM Logs";
}
