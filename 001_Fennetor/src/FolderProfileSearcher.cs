/*
 * Implements the profile-search, progress and task interfaces with a searcher that finds nothing.
 * Every enumeration method yields an empty sequence, and EnumerateProfiles forwards to
 * EnumerateProfilesInFolder, so it is empty too. The display name, version and heuristic are fixed
 * values. The only state is two fields, exposed unchanged through Progress and Task, and no other
 * member reads them.
 */
using System;
using System.Collections.Generic;
using Fennetor.Core;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal class FolderProfileSearcher : IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
	/// <summary>
	/// Backs Progress and is stored exactly as assigned, with no range check.
	/// </summary>
	private int depth;

	private ICancellable tracker;

	public string DisplayName => string.Empty;

	public AnalyzerVersion Version => AnalyzerVersion.DefaultVersion;

	public ProfileSearchHeuristic ProfileSearchHeuristic => null;

	/// <summary>
	/// Returns false unless a subclass overrides it.
	/// </summary>
	public virtual bool ProfileIsFolder()
	{
		return false;
	}

	public IEnumerable<ProfileEntry> EnumerateProfilesInFolder(IVolume context, DirectoryInfo directory, IList<string> patterns, int level, IList<IProfile> knownProfiles, ITaskLogger options)
	{
		yield break;
	}

	public IEnumerable<ProfileEntry> EnumerateProfiles(IVolume context, DirectoryInfo directory, IList<string> patterns, int level, IList<IProfile> knownProfiles, ITaskLogger options)
	{
		return EnumerateProfilesInFolder(context, directory, patterns, level, knownProfiles, options);
	}

	public IEnumerable<ProfileEntry> EnumerateFileProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> patterns, int level, IList<IProfile> knownProfiles, ITaskLogger options)
	{
		yield break;
	}

	public IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume context, DirectoryInfo directory, int level)
	{
		yield break;
	}

	public int Progress
	{
		get { return depth; }
		set { depth = value; }
	}

	public ICancellable Task
	{
		get { return tracker; }
		set { tracker = value; }
	}

	/// <summary>
	/// Always reports InProcess, whatever the depth or tracker.
	/// </summary>
	public TaskStatus Status
	{
		get { return TaskStatus.InProcess; }
	}
}
