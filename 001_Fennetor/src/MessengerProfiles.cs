/*
 * Recognizes a messenger profile from a single database file. When the candidate file's name
 * matches a decoded name, LoadProfiles yields one profile built from that file, whatever its
 * directory.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MessengerProfiles : MessengerSearcherAltBase
{
	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 8,
				Minor = 0,
				Build = 23,
				Version = 1
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.MailRu;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo sourceFile, IList<string> fileNames, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// A file that does not match gives an empty sequence. A matching file gives one profile,
		// with the file's own name passed as the third factory argument.
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("㡺硼䣾㷀湂", 8), sourceFile.Name))
		{
			yield return ImProfileFactory.CreateFromFile(this, sourceFile, context, sourceFile.Name, "", "", "");
		}
	}

	private const string DatabaseFileName = "MM.sqlite";

	[NonSerialized]
	private string pathHint;
}
