/*
 * Turns a file into a messenger profile when its name is either one fixed name or fits a
 * prefix-and-suffix form. The fixed name gives a profile with every text argument empty. The
 * prefixed form gives one whose first text argument comes from the file name. Any other name gives
 * nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class VkimSqliteAnalyzer : MessengerSearcherAltBase
{
	internal const string DatabaseFileName = "vkim.sqlite";

	internal const string FilePrefix = "vkim-";

	internal const string FileExtension = ".sqlite";

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int level, IList<IProfile> profiles, ITaskLogger options)
	{
		string text = file.Name;
		if (NameMatcher.AreEqual(text, ProfileHelper.TransformText("67", 10)))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
			// Stopping here means a fixed-name file is never also tried against the
			// prefix-and-suffix form, so each file gives at most one profile.
			yield break;
		}
		if (NameMatcher.StartsWith(text, ProfileHelper.TransformText("6<5\u0001-/54<", 10)) && NameMatcher.EndsWith(text, ProfileHelper.TransformText("&+#8\u0000*/5/", 10)))
		{
			// The first text argument is the part of the name before the last occurrence of a
			// derived separator, then passed through TrimMarker.
			yield return ImProfileFactory.CreateFromFile(this, file, context, NameMatcher.TrimMarker(NameMatcher.TextBeforeLast(text, ProfileHelper.TransformText("##\"!t\u0012\u000b$3#\u0000<::", 10)), ProfileHelper.TransformText("", 10)), "", "", "");
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 8,
				Minor = 36,
				Build = 1,
				Version = 1
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Vkontakte;
	}

	public VkimSqliteAnalyzer()
	{
	}
}
