/*
 * Recognizes a nextplus account data file during a scan and yields one profile for it, reported
 * under the nextplus messenger type. LoadProfiles inspects only the file name, ignoring directory,
 * patterns, depth and known profiles.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class NextPlusAnalyzer : MessengerSearcherAltBase
{
	private const string MessengerKey = "nextplus";

	[NonSerialized]
	private string tag;

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> patterns, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
	{
		// Case-insensitive exact match, so omaccountdata.XML also qualifies; any other file yields
		// an empty sequence.
		if (file.Name.Equals("OMAccountData.xml", StringComparison.InvariantCultureIgnoreCase))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	/// <summary>
	/// A fresh version object (1.3.4, Version 1) is built on every read.
	/// </summary>
	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 1,
		Minor = 3,
		Build = 4,
		Version = 1
	};

	public override MessengerType GetMessengerType()
	{
		return MessengerType.nextplus;
	}
}
