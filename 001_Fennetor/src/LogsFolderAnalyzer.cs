/*
 * Recognizes a messenger profile during a directory walk by testing a chain of folder conditions
 * and, when every one holds, yields a profile built from the parent folder. EnumerateProfiles2
 * runs the checks in order and stops at the first failure, so each visited directory yields at
 * most one profile.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base;
internal sealed class LogsFolderAnalyzer : MessengerSearcherBase
{
	private const string MinidumpsFolderName = "minidumps";
	internal const string LogsFolderName = "logs";
	internal const string JsonFilePattern = "*.json";

	public override EvidenceCenter.Base.AnalyzerVersion Version => new EvidenceCenter.Base.AnalyzerVersion { Major = 1, Minor = 5, Build = 0, Version = 1 };

	public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType() => (EvidenceCenter.Base.Analyzers.Messenger.MessengerType)68;

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, Fennetor.IO.DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (!NameMatcher.AreEqual(((System.IO.FileSystemInfo)directory).Name, ProfileHelper.TransformText("", 18)))
			yield break;
		if (!directory.GetDirectoryNames(ProfileHelper.TransformText("", 18)).Any())
			yield break;
		// The parent is disposed when the enumerator finishes or is disposed early, because a
		// using block inside an iterator closes on enumerator disposal.
		using (Fennetor.IO.DirectoryInfo parent = directory.Parent)
		{
			if (parent == null)
				yield break;
			if (!parent.GetDirectoryNames(ProfileHelper.TransformText("", 18)).Any())
				yield break;
			if (!MinidumpScanner.HasMatchingFile(directory, ProfileHelper.TransformText("", 18)))
				yield break;
			// The profile is rooted at the parent rather than at the matched directory.
			yield return ImProfileFactory.CreateFromDirectory(this, parent, context, "", "");
		}
	}
}
