/*
 * Yields one Imo profile built from the file when NameMatcher.AreEqual judges its name equal to
 * the text ProfileHelper.TransformText returns for argument 10, and reports analyzer version 9.8,
 * build 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;

internal sealed class ImoFriendsProfileSource : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "imofriends.db";

	public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
	{
		return EvidenceCenter.Base.Analyzers.Messenger.MessengerType.Imo;
	}

	public override EvidenceCenter.Base.AnalyzerVersion Version
	{
		get
		{
			// A fresh version object is built on each read, and Build is set explicitly to 0.
			return new EvidenceCenter.Base.AnalyzerVersion
			{
				Major = 9,
				Minor = 8,
				Build = 0,
				Version = 1
			};
		}
	}

	/// <summary>
	/// Deferred iterator: nothing is checked until the caller enumerates, and the result then holds
	/// either one profile or none.
	/// </summary>
	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, Fennetor.IO.DirectoryInfo directory, Fennetor.IO.FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		int i = 10;
		// The file name is passed first here, which is the reverse of the argument order in the
		// app-database source.
		if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", i)))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	public ImoFriendsProfileSource()
	{
	}
}
