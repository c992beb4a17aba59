/*
 * Detects one messenger's database file: LoadProfiles uses NameMatcher.AreEqual to compare the
 * given file's name with the text ProfileHelper.TransformText returns for argument 8. On a match
 * it yields one profile built from that file, and otherwise it yields nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;

internal sealed class AppDatabaseProfileSource : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "app_database.db";

	public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
	{
		return EvidenceCenter.Base.Analyzers.Messenger.MessengerType.AppDatabase;
	}

	public override EvidenceCenter.Base.AnalyzerVersion Version
	{
		get
		{
			// A new version object (9.23, version 1) is built on each read.
			return new EvidenceCenter.Base.AnalyzerVersion
			{
				Major = 9,
				Minor = 23,
				Version = 1
			};
		}
	}

	/// <summary>
	/// Deferred iterator: the name check runs only once the result is enumerated, and it gives at
	/// most one profile per call.
	/// </summary>
	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, Fennetor.IO.DirectoryInfo directory, Fennetor.IO.FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		int i = 8;
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", i), file.Name))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	public AppDatabaseProfileSource()
	{
	}
}
