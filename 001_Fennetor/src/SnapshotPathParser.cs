/*
 * Reads named segments out of file system paths. Each method splits the path on both directory
 * separator characters. It then finds a marker segment, compared through NameMatcher, and reads a
 * segment at a fixed offset from that marker or from the end of the path. A failed match gives an
 * empty string, except in GetBrowserProfileName, which falls back to transformed text.
 */
using System;
using System.Linq;
using Fennetor.IO;
using JetBrains.Annotations;

public static class SnapshotPathParser
{
	private const string UsersFolderName = "Users";
	private const string AppDataFolderName = "AppData";
	private const string ChromeFolderName = "Chrome";
	private const string SnapshotsFolderName = "Snapshots";

	public const string SnapshotLabelFormat = "{0} [{1}] [Snapshot <{2}>]";

	/// <summary>
	/// Extract user name
	/// </summary>
	/// <param name="path">File path</param>
	/// <returns>User name or an empty string if path isn't relevant to the user directory</returns>
	[NotNull]
	public static string GetUserFolderName([NotNull] string path)
	{
		string[] array = path.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
		// The first matching segment is used, so a second occurrence of the marker later in the
		// path is ignored.
		int num = Array.FindIndex(array, (string stringFile) => NameMatcher.AreEqual(ProfileHelper.TransformText("", 17), stringFile));
		// The name is returned only when a segment two places after the marker exists and matches
		// the second marker; for segments [C:, marker, alice, second marker], the result is alice.
		if (num < 0 || num + 2 >= array.Length)
		{
			return string.Empty;
		}
		if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 16), array[num + 2]))
		{
			return string.Empty;
		}
		return array[num + 1];
	}

	[NotNull]
	public static string GetBrowserProfileName([NotNull] string path)
	{
		string[] array = path.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
		int n = Array.FindIndex(array, (string stringFile) => NameMatcher.AreEqual(ProfileHelper.TransformText("", 15), stringFile));
		// This returns the third segment after the marker when one exists; otherwise it returns
		// the same transformed text that GetUserFolderName uses as its second marker, not an empty
		// string.
		if (n >= 0 && n + 3 < array.Length)
		{
			return array[n + 3];
		}
		return ProfileHelper.TransformText("", 16);
	}

	[CanBeNull]
	public static string GetVersionSegment([NotNull] string path)
	{
		string[] array = path.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
		// The third-from-last segment must match the marker. The second-from-last segment is
		// returned only if it is non-empty and all digits and dots, so 120.0.1 is returned and
		// 120a gives an empty string.
		if (array.Length >= 3 && NameMatcher.AreEqual(ProfileHelper.TransformText("", 15), array[array.Length - 3]))
		{
			string text = array[array.Length - 2];
			if (!string.IsNullOrEmpty(text) && text.All((char ch) => char.IsDigit(ch) || ch == '.'))
			{
				return text;
			}
			return string.Empty;
		}
		return string.Empty;
	}
}
