/*
 * Detects profile folders for the ES6 messenger type. A folder counts only when its name is a
 * number of at least MinProfileNumber and it holds both a matching subdirectory and a matching
 * file. EnumerateProfiles2 yields at most one profile per visited folder, created from the
 * directory itself with two empty strings.
 */
using Fennetor.Core.Logging;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class InstalledMessengerScanner : MessengerSearcherBase
{
	private const string UninstallKeyPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\&RQ";

	private const string UninstallValueName = "UninstallString";

	private const int MinProfileNumber = 10000;

	internal const string HistoryFolderName = "history";

	internal const string ContactListFileName = "contact.list.txt";

	internal const string DatabaseFolderName = "db";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.ES6;
	}

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo folder, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		if (IsProfileFolder(folder, options))
		{
			yield return ImProfileFactory.CreateFromDirectory(this, folder, context, "", "");
		}
	}

	private bool IsProfileFolder(DirectoryInfo folder, ITaskLogger options)
	{
		bool hasData = false;
		// The check runs inside ExceptionHelper.SafeLoggedHandler with the task logger, and
		// hasData starts false, so a failure before the assignment leaves the folder rejected.
		ExceptionHelper.SafeLoggedHandler(options, delegate
		{
			hasData = false;
			// For example, "12345" passes, while "9999" fails the bound and "abc" or "-5" fail
			// uint parsing.
			if (uint.TryParse(folder.Name, out var result) && result >= MinProfileNumber)
			{
				hasData = folder.GetDirectoryNames(ProfileHelper.TransformText("", 10)).Any() && folder.GetFileNames(ProfileHelper.TransformText("", 10)).Any();
			}
		});
		return hasData;
	}
}
