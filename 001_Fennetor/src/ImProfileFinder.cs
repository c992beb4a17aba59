/*
 * Finds messenger profiles by lazily walking two directory levels below a root whose name passes a
 * name check. It yields a profile built from each second-level directory that holds both
 * subdirectories and files matching a pattern. Each visited directory is disposed once its
 * children have been processed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class ImProfileFinder : MessengerSearcherBase
{
	private const string ProfileExtension = ".psi";

	private const string ProfilesFolderName = "profiles";

	internal const string HistoryFolderName = "history";

	private const string VCardFolderName = "vcard";

	private const string PicturesFolderName = "pictures";

	internal const string AccountsFileName = "accounts.xml";

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo rootDirectory, IList<string> names, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
	{
		// Stops before any enumeration when the root's name does not match, so a wrong root yields
		// an empty sequence.
		if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 17), rootDirectory.Name))
		{
			yield break;
		}
		foreach (DirectoryInfo profilesDirectory in rootDirectory.GetDirectories(ProfileHelper.TransformText("", 17)))
		{
			using (profilesDirectory)
			{
				foreach (DirectoryInfo profileDirectory in profilesDirectory.GetDirectories(ProfileHelper.TransformText("", 17)))
				{
					// Because this is an iterator, the using block ends only when the consumer
					// asks for the next item, so the directory stays undisposed while the yielded
					// profile is handled.
					using (profileDirectory)
					{
						if (HasProfileData(profileDirectory))
						{
							yield return ImProfileFactory.CreateFromDirectory(this, profileDirectory, context, "", "");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Both checks must find at least one match, and the file check runs only if a directory
	/// matched.
	/// </summary>
	private static bool HasProfileData(DirectoryInfo directory)
	{
		if (!directory.GetDirectoryNames(ProfileHelper.TransformText("", 2)).Any())
		{
			return false;
		}
		return directory.GetFileNames(ProfileHelper.TransformText("", 2)).Any();
	}

	[SpecialName]
	public override MessengerType GetMessengerType()
	{
		return MessengerType.Psi;
	}
}
