/*
 * Recognizes two messenger databases by file name and turns each match into an instant-messaging
 * profile. Each finder overrides the base searcher's LoadProfiles hook, which receives one file at
 * a time with its volume, directory and depth, and reports its messenger type through
 * GetMessengerType.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections.Generic;

internal sealed class ChatOnClientAppProfileFinder : MessengerSearcherAltBase
{
	private const string fileName = "ChatOnClientApp.sqlite";
	/// <summary>
	/// NonSerialized keeps this path out of any serialized copy of the finder.
	/// </summary>
	[NonSerialized]
	private string mExtractedApkPath;

	public override MessengerType GetMessengerType() => MessengerType.ChatonApp;

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// As an iterator, this check runs only when the result is enumerated, and it yields at
		// most one profile per file.
		if (NameMatcher.AreEqual(file.Name, "ChatOnClientApp.sqlite"))
		{
			ImProfile profile = ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
			yield return profile;
		}
	}
}

internal sealed class ChatSecureYapProfileFinder : MessengerSearcherAltBase
{
	private const string fileName = "ChatSecureYap.sqlite";
	[NonSerialized]
	private string mExtractedApkPath;
	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 5,
		Minor = 0,
		Revision = 3,
		Version = 0
	};

	public override MessengerType GetMessengerType() => MessengerType.ChatSecureApp;

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// A file with any other name yields an empty sequence rather than null.
		if (NameMatcher.AreEqual(file.Name, "ChatSecureYap.sqlite"))
		{
			ImProfile profile = ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
			yield return profile;
		}
	}
}
