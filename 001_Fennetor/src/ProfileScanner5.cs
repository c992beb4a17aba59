/*
 * Finds GigaTribe profiles during a directory walk: a directory qualifies only when its own name
 * and its parent's name match strings from ProfileHelper.TransformText, and each matching child
 * that holds a matching subfolder yields one profile.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ProfileScanner5 : MessengerSearcherBase
{
	internal const string ChatTag = "chat";

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 3,
				Minor = 4,
				Build = 13,
				Version = 6884
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.GigaTribe;
	}

	/// <summary>
	/// Lazy iterator; checks run only as the caller enumerates, and each yield break ends it with
	/// no profiles.
	/// </summary>
	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, Fennetor.IO.DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (!NameMatcher.AreEqual(directory.Name, ProfileHelper.TransformText("", 10)))
		{
			yield break;
		}
		// A root directory has no parent and yields nothing; the parent is disposed when
		// enumeration ends or is abandoned.
		using (Fennetor.IO.DirectoryInfo parent = directory.Parent)
		{
			if (parent == null)
			{
				yield break;
			}
			if (NameMatcher.AreEqual(parent.Name, ProfileHelper.TransformText("", 10)))
			{
				foreach (Fennetor.IO.DirectoryInfo subDirectory in directory.GetDirectories(ProfileHelper.TransformText("", 10)))
				{
					// Each subdirectory is disposed after its check, whether or not it produced a
					// profile.
					using (subDirectory)
					{
						if (subDirectory.GetDirectoryNames(ProfileHelper.TransformText("", 10)).Any())
						{
							yield return ImProfileFactory.CreateFromDirectory(this, subDirectory, context, "", "");
						}
					}
				}
			}
		}
	}
}
