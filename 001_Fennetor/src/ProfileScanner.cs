/*
 * Treats a directory as a KMess profile when it holds at least one XML file and a settings
 * subdirectory that also holds XML files, then yields one profile built from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class ProfileScanner : MessengerSearcherBase
{
	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> userDirectories, int level, IList<IProfile> knownProfiles, ITaskLogger options)
	{
		// Only this directory is tested; the remaining parameters don't affect the result.
		if (IsProfileDirectory(directory))
		{
			yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
		}
	}

	private static bool IsProfileDirectory(DirectoryInfo directory)
	{
		if (!directory.GetFileNames("*.xml").Any<string>())
		{
			return false;
		}
		// FirstOrDefault yields null when no settings subdirectory exists, which using accepts; a
		// found one is disposed after the check.
		using (DirectoryInfo settingsDirectory = directory.GetDirectories("settings").FirstOrDefault<DirectoryInfo>())
		{
			return settingsDirectory != null && settingsDirectory.GetFileNames("*.xml").Any<string>();
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.KMess;
	}

	private const string KMess = "KMess";

	internal const string ChatLogsFolder = "chatlogs";

	private const string contactlist = "contactlist";

	private const string settings = "settings";

	internal const string XmlPattern = "*.xml";

	[NonSerialized]
	private string _Session;
}
