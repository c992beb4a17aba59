using System;
using System.Collections.Generic;
using Fennetor.Core;
using Fennetor.Core.Logging;
using Fennetor.Core.Parsers;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

/// <summary>
/// Every enumeration here yields nothing, so this source never adds profiles to a scan.
/// </summary>
internal class FolderProfileSearcher : IProfileSource, IArtifactParser, ILogReporter, IProfileSearcher, IProfileTypeInfo
{
	private int depth;

	private AnalyzerContext tracker;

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

	public IEnumerable<ProfileItem> EnumerateFolderProfiles(ScanContext context, DirectoryInfo directory, IList<string> patterns, int level, IList<IProfile> knownProfiles, ScanOptions2 options)
	{
		yield break;
	}

	public IEnumerable<ProfileItem> EnumerateProfiles(ScanContext context, DirectoryInfo directory, IList<string> patterns, int level, IList<IProfile> knownProfiles, ScanOptions2 options)
	{
		// Delegates to the folder enumeration, so it is empty too.
		return EnumerateFolderProfiles(context, directory, patterns, level, knownProfiles, options);
	}

	public IEnumerable<ProfileItem> EnumerateFileProfiles(ScanContext context, DirectoryInfo directory, FileInfo file, IList<string> patterns, int level, IList<IProfile> knownProfiles, ScanOptions2 options)
	{
		yield break;
	}

	public IEnumerable<ProfileItem> EnumerateSubfolders(ScanContext context, DirectoryInfo directory, int level)
	{
		yield break;
	}

	public int GetDepth()
	{
		return depth;
	}

	/// <summary>
	/// Stored as given, with no range check.
	/// </summary>
	public void SetDepth(int value)
	{
		depth = value;
	}

	public AnalyzerContext GetTracker()
	{
		return tracker;
	}

	public void SetTracker(AnalyzerContext value)
	{
		tracker = value;
	}

	/// <summary>
	/// Always reports Analyzing, whatever the depth or tracker.
	/// </summary>
	public TaskStatus GetStatus()
	{
		return TaskStatus.Analyzing;
	}
}
