/*
 * Recognizes the Odnoklassniki database file during a scan and yields one profile for it, tagged
 * with the Odnoklassniki messenger type. LoadProfiles inspects only the file name.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class OdnoklassnikiAnalyzer : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "odnklassniki.db";

	[NonSerialized]
	private string tag;

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> patterns, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
	{
		// NameMatcher.AreEqual decides the match and its case rules; a non-matching file yields
		// nothing.
		if (NameMatcher.AreEqual(file.Name, "odnklassniki.db"))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	/// <summary>
	/// Built anew on each read; unlike nextplus, no fourth Version field is set.
	/// </summary>
	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 21,
		Minor = 11,
		Build = 8
	};

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Odnoklassniki;
	}
}
