/*
 * Strategy for finding profiles in a volume: it enumerates profile entries from a directory, a
 * folder, a single file or the folder layout, and carries progress and task state through its base
 * interfaces.
 */
using System.Collections.Generic;
using Fennetor.Core;

public interface IProfileSearchStrategy : IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
	/// <summary>
	/// EnumerateProfiles uses the given paths and depth; each method returns the profile entries it finds.
	/// </summary>
	IEnumerable<ProfileEntry> EnumerateProfiles(IVolume volume, Fennetor.IO.DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger logger);
	/// <summary>
	/// Folder-level variant taking the same paths, depth, known profiles and logger.
	/// </summary>
	IEnumerable<ProfileEntry> EnumerateProfilesInFolder(IVolume volume, Fennetor.IO.DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger logger);
	/// <summary>
	/// Adds the one file to inspect beside its directory.
	/// </summary>
	IEnumerable<ProfileEntry> EnumerateFileProfiles(IVolume volume, Fennetor.IO.DirectoryInfo directory, Fennetor.IO.FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger logger);
	/// <summary>
	/// Needs only the volume, directory and depth, with no paths, profiles or logger.
	/// </summary>
	IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume volume, Fennetor.IO.DirectoryInfo directory, int depth);
}
