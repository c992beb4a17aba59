/*
 * Detects a messenger database by file name, with its own analyzer version, messenger type and
 * transform argument, and yields one profile built from each matching file.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections.Generic;

internal sealed class RvDatabaseAnalyzer : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "rv.db";

	/// <summary>
	/// Sets Revision rather than Build, unlike the Mamba analyzer, and returns a fresh object on
	/// every read.
	/// </summary>
	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 3,
		Minor = 18,
		Revision = 20,
		Version = 21782
	};

	public override MessengerType GetMessengerType()
	{
		return MessengerType.RvMessenger;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// The comparison uses transform argument 13, and only an equal name yields the profile
		// below.
		if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 13)))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}
}
