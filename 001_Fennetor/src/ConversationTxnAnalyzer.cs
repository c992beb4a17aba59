/*
 * Recognizes conversation files during a messenger scan and yields one profile for the directory
 * that holds each matching file, reporting the messenger type as MySpaceIM.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ConversationTxnAnalyzer : MessengerSearcherAltBase
{
	private const string ConversationsFolder = "MySpace\\IM\\Conversations";

	private const string ConversationExtension = ".txn";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.MySpaceIM;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> warnings, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		if (!IsConversationFile(file))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
	}

	/// <summary>
	/// A null file counts as no match, so a scan step without a file yields no profile.
	/// </summary>
	private static bool IsConversationFile(FileInfo file)
	{
		if (file != null)
		{
			return NameMatcher.EndsWith(file.Name, ProfileHelper.TransformText("", 1));
		}
		return false;
	}
}
