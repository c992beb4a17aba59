/*
 * Finds Skype profiles while a folder tree is walked and yields them through ImProfileFactory.
 * LoadProfiles first tests whether the visited file is a matching database, in a folder that
 * IsLegacyProfileFolder rejects, holding at least one of the checked tables. If so, it yields one
 * profile built from that file. Otherwise, when the file is the root marker, it yields one profile
 * per subfolder that EnumerateAccountFolders accepts. A subfolder is accepted only if it is
 * outside the constructor's ignore list, passes IsAccountName and has no files matching the
 * pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class SkypeProfileProvider : MessengerSearcherAltBase
{
	internal const string DatabaseFileName = "main.db";

	internal const string MessagesTable = "Messages";

	internal const string CallsTable = "Calls";

	internal const string ChatsTable = "Chats";

	internal const string ContactsTable = "Contacts";

	/// <summary>
	/// Filled once in the constructor and only read afterwards, by EnumerateAccountFolders.
	/// </summary>
	private readonly IList<string> ignoredFolderNames;

	private const string MessengerName = "Skype";

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo folder, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 17))
			&& !SkypeProfileProvider.IsLegacyProfileFolder(folder, options)
			&& (SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 17), options)
				|| SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 17), options)
				|| SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 17), options)
				|| SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 17), options)))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
			// Without this break the same file would go on to the root-marker check.
			yield break;
		}
		if (!SkypeProfileProvider.IsRootMarkerFile(file))
		{
			yield break;
		}
		foreach (string path in this.EnumerateAccountFolders(folder))
		{
			yield return ImProfileFactory.CreateFromStrings(this, path, Path.GetFileName(path), context);
		}
	}

	private static bool IsLegacyProfileFolder(DirectoryInfo folder, ITaskLogger options)
	{
		// Only the first matching file is analyzed. A folder with no match is never treated as
		// legacy.
		using (FileInfo legacyFile = folder.GetFiles(ProfileHelper.TransformText("", 11)).FirstOrDefault<FileInfo>())
		{
			return legacyFile != null && SkypeAnalyzer.TryAnalyzeFile(legacyFile, options);
		}
	}

	private static bool IsRootMarkerFile(FileInfo file)
	{
		return NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 2));
	}

	private IEnumerable<string> EnumerateAccountFolders(DirectoryInfo root)
	{
		if (!root.Exists)
		{
			yield break;
		}
		foreach (DirectoryInfo directory in root.GetDirectories(ProfileHelper.TransformText("", 12)))
		{
			// Each directory is disposed after its checks, including when the continue skips it.
			using (directory)
			{
				string name = directory.Name;
				if (NameMatcher.MatchesAny(this.ignoredFolderNames, name)
					|| !SkypeProfileProvider.IsAccountName(name)
					|| directory.GetFileNames(ProfileHelper.TransformText("", 12)).Any<string>())
				{
					continue;
				}
				yield return directory.FullName;
			}
		}
	}

	private static bool IsAccountName(string name)
	{
		// Example: "user.name_1" has 11 allowed characters and passes; "abc" fails on length, and
		// "User" fails on the uppercase letter.
		return !string.IsNullOrEmpty(name) && name.Length >= 6 && name.Length <= 32 && name.All(new Func<char, bool>(SkypeProfileProvider.IsAccountChar));
	}

	private static bool IsAccountChar(char symbol)
	{
		// Letters must be lowercase and at most 'z', which leaves only ASCII a to z. char.IsDigit,
		// however, also accepts non-ASCII decimal digits.
		return char.IsDigit(symbol) || (char.IsLetter(symbol) && char.IsLower(symbol) && symbol <= 'z') || symbol == '.' || symbol == ',' || symbol == '_' || symbol == '-';
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Skype;
	}

	public SkypeProfileProvider()
	{
		// The same key is applied to every entry of the ignore list.
		int key = 13;
		this.ignoredFolderNames = new string[]
		{
			ProfileHelper.TransformText("", key),
			ProfileHelper.TransformText("", key),
			ProfileHelper.TransformText("", key),
			ProfileHelper.TransformText("", key),
			ProfileHelper.TransformText("", key),
			ProfileHelper.TransformText("", key),
			ProfileHelper.TransformText("", key),
			ProfileHelper.TransformText("", key),
			ProfileHelper.TransformText("", key),
			ProfileHelper.TransformText("", key)
		};
	}
}
