/*
 * Turns a matching file into a messenger profile rooted one folder above the file's own folder.
 * Each call yields at most one profile.
 */
using System.Collections;
using System.Collections.Generic;
using Fennetor;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ChatFileScanner : MessengerSearcherAltBase
{
	internal const string FileExtension = ".ychat";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.YahooMessenger;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int level, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		// Files whose names lack the suffix built by ProfileHelper.TransformText yield nothing.
		if (!NameMatcher.EndsWith(file.Name, ProfileHelper.TransformText("", 11)))
		{
			yield break;
		}
		using (DirectoryInfo parent = directory.Parent)
		{
			// When the folder has no parent, nothing is yielded. The parent handle is disposed
			// once enumeration leaves the using block.
			if (parent != null)
			{
				yield return ImProfileFactory.CreateFromDirectory((IMessengerProfile)this, parent, context, "", "");
			}
		}
	}
}
