/*
 * Recognizes Naver LINE messenger data while files are scanned, and reports its messenger kind and
 * version 11.13.2.0. LoadProfiles yields at most one profile per file, chosen by a
 * case-insensitive test of the file name alone, without reading the file's contents.
 */
using System;
using System.Collections.Generic;
using Fennetor.A;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class NaverLineAnalyzer : MessengerSearcherAltBase
{
	private const string ServiceName = "naver_line";

	[NonSerialized]
	private string cachedName;

	public override MessengerType GetMessengerType()
	{
		return MessengerType.NaverLine;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 11,
				Minor = 13,
				Build = 2,
				Version = 0
			};
		}
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		// Because this is an iterator, the name test runs only when the caller enumerates the
		// result.
		if (file.Name.Equals("", StringComparison.InvariantCultureIgnoreCase))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}
}
