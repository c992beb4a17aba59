/*
 * Marks a directory as a messenger profile when its own name matches an expected folder name,
 * yielding at most one profile per directory visited.
 */
using System.Collections;
using System.Collections.Generic;
using Fennetor;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ChatFolderScanner : MessengerSearcherBase
{
	private const string ProgramName = "X-Chat Aqua";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.XChatAqua;
	}

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int level, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		if (IsProfileFolder(directory))
		{
			yield return ImProfileFactory.CreateFromDirectory((IMessengerProfile)this, directory, context, "", "");
		}
	}

	private bool IsProfileFolder(DirectoryInfo directory)
	{
		// The expected name comes from ProfileHelper.TransformText, and the comparison goes
		// through NameMatcher.AreEqual rather than plain string equality.
		return NameMatcher.AreEqual(directory.Name, ProfileHelper.TransformText("", 19));
	}
}
