/*
 * Yields a profile for a directory holding at least one chat file, except when its parent passes
 * IsValidFolder and its grandparent is itself a chat folder.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;
internal sealed class ParentFolderAnalyzer : ChatFolderBase
{
	public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType() => (EvidenceCenter.Base.Analyzers.Messenger.MessengerType)44;

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, Fennetor.IO.DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// Only the existence of a file matters, so the first match is disposed straight away.
		using (Fennetor.IO.FileInfo chatFile = GetChatFiles(directory).FirstOrDefault())
		{
			if (chatFile == null)
				yield break;
		}
		using (Fennetor.IO.DirectoryInfo parent = directory.Parent)
		{
			if (parent == null)
				yield break;
			if (IsValidFolder(parent))
			{
				using (Fennetor.IO.DirectoryInfo grandParent = parent.Parent)
				{
					if (IsChatFolder(grandParent))
						yield break;
				}
			}
		}
		// Unlike the parent checks, the profile is rooted at the visited directory itself.
		yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
	}
}
