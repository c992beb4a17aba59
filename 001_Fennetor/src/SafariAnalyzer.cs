/*
 * Recognizes a profile by comparing only the scanned file's name with a text from
 * ProfileHelper.TransformText. Matches are reported as the CocCoc browser type, and the class
 * supplies its own analyzer version.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using System;
using System.Runtime.CompilerServices;

internal sealed class SafariAnalyzer : BrowserProfileFinder2
{
	private const string DatabaseName = "histories.db";

	[NonSerialized]
	private string profileCache;

	protected override bool MatchesProfile(FileInfo fileToScan, DirectoryInfo dir, ITaskLogger options)
	{
		int num = 4;
		return NameMatcher.AreEqual(ProfileHelper.TransformText("", num), fileToScan.Name);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 4,
				Minor = 8,
				Build = 0,
				Version = 2965
			};
		}
	}

	[SpecialName]
	public override BrowserType GetBrowserType()
	{
		return BrowserType.CocCoc;
	}
}
