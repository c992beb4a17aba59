/*
 * Detects a messenger database by file name and yields one profile for each matching file,
 * reporting a fixed analyzer version and messenger type alongside it.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections.Generic;

internal sealed class MambaDatabaseAnalyzer : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "mamba_db";

	/// <summary>
	/// A new AnalyzerVersion object is built each time this property is read.
	/// </summary>
	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 3,
		Minor = 10,
		Build = 0,
		Version = 1
	};

	public override MessengerType GetMessengerType()
	{
		return MessengerType.MambaMessenger;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// The transform argument here is 18. Any other file name ends the iterator without a
		// result.
		if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 18)))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}
}
