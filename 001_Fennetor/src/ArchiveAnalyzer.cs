/*
 * Treats a directory as a messenger profile when its full path contains "@" and it holds at least
 * one file, yielding one profile built from that directory; otherwise nothing is yielded.
 */
#define INLINE_ATTRIBUTE
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ArchiveAnalyzer : MessengerSearcherBase
{
	internal const string DataFileName = "data.mra";

	internal const string ArchivePattern = "*@*";

	private const string r_UserNameSeparator = "@";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.MailRuAgent;
	}

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume directoryPath, DirectoryInfo path, IList<string> basePaths, int level, IList<IProfile> generatedProfiles, ITaskLogger errorNotificator)
	{
		if (IsUserDirectory(path))
		{
			yield return ImProfileFactory.CreateFromDirectory(this, path, directoryPath, "", "");
		}
	}

	private bool IsUserDirectory(DirectoryInfo directory)
	{
		// The test uses the full path, not the name, so a child folder inside "a@b" qualifies too.
		if (directory.FullName.Contains("@"))
		{
			return directory.GetFileNames("*").Any();
		}
		return false;
	}
}
