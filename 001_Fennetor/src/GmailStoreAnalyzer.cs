/*
 * Recognises Gmail mail stores by file name and builds each profile's display name from that file
 * name.
 */
using System;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class GmailStoreAnalyzer : MailProfileSearcherBase
{
	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			ProfileSearchHeuristic profileSearchHeuristic = new ProfileSearchHeuristic();
			// The heuristic holds one filename rule, built from two identical transformed strings.
			profileSearchHeuristic.FilenameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 1), ProfileHelper.TransformText("", 1)));
			return profileSearchHeuristic;
		}
	}

	public override MailClientType GetMailClientType()
	{
		return MailClientType.Gmail;
	}

	protected override string GetDisplayName(FileInfo file, DirectoryInfo directory)
	{
		return GmailStoreAnalyzer.GetFilePath(file);
	}

	internal static string GetFilePath(FileInfo file)
	{
		// Trims a marker from the file name, then keeps the text before the last remaining
		// occurrence of that marker, with both steps comparing in invariant culture.
		return NameMatcher.TextBeforeLast(NameMatcher.TrimMarker(file.Name, ProfileHelper.TransformText("", 19), StringComparison.InvariantCulture), ProfileHelper.TransformText("", 19), StringComparison.InvariantCulture);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			// Each read builds a new version object, 7.7.2.1.
			return new AnalyzerVersion
			{
				Major = 7,
				Minor = 7,
				Build = 2,
				Version = 1
			};
		}
	}

	private const string MailstorePrefix = "mailstore.";

	private const string DbExtension = ".db";

	private const string GmailDbSuffix = "@gmail.com.db";
}
