/*
 * Converts file paths between absolute form and a form relative to a base directory, using Uri
 * arithmetic to get the relative form.
 */
using System;
using System.IO;

public static class PathHelper2
{
	/// <summary>
	/// Returns path relative to <paramref name="relativeTo"/>.<see cref="Uri.MakeRelativeUri"/>
	/// </summary>
	/// <remarks>
	/// Returns <paramref name="path"/> unchanged unless both arguments are absolute paths
	/// </remarks>
	public static string GetRelativePath(string path, string relativeTo)
	{
		if (string.IsNullOrWhiteSpace(path))
			return path;
		if (!Path.IsPathRooted(path))
			return path;
		if (!Path.IsPathRooted(relativeTo))
			return path;
		var target = new Uri(path);
		if (!relativeTo.EndsWith(Path.DirectorySeparatorChar.ToString()))
			relativeTo += Path.DirectorySeparatorChar;
		var result = new Uri(relativeTo).MakeRelativeUri(target);
		// Uri output uses forward slashes and percent escapes, so separators are swapped back and
		// escapes such as %20 are decoded.
		return Uri.UnescapeDataString(result.ToString().Replace('/', Path.DirectorySeparatorChar));
	}

	public static string GetAbsolutePath(string path, string basePath)
	{
		if (path == null)
			return null;
		// The base is resolved against the current directory first, so a relative base still
		// works.
		if (basePath != null)
			basePath = GetAbsolutePath(basePath, null);
		else
			basePath = Path.GetFullPath(".");
		string result;
		// A path rooted only by a backslash, such as \data\x, takes the base's drive. With base
		// D:\work it becomes D:\data\x.
		if (Path.IsPathRooted(path) && !"\\".Equals(Path.GetPathRoot(path)))
			result = path;
		else if (path.StartsWith(Path.DirectorySeparatorChar.ToString()))
			result = Path.Combine(Path.GetPathRoot(basePath), path.TrimStart(Path.DirectorySeparatorChar));
		else
			result = Path.Combine(basePath, path);
		return Path.GetFullPath(result);
	}
}
