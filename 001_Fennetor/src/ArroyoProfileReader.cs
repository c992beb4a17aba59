/*
 * Detects MailRu messenger profiles: LoadProfiles yields at most one profile per candidate file.
 * The name match, the directory lookup and the table check all use the same
 * ProfileHelper.TransformText string for key 13. The reported analyzer version is 11.6.3.
 */
using System.Collections;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Linq;
using Fennetor.Core;
using Fennetor.IO;

internal sealed class ArroyoProfileReader : MessengerSearcherAltBase
{
	private const string ArroyoDatabaseName = "arroyo.db";

	internal const string RequiredValuesName = "required_values";

	private const string MainDatabaseName = "main.db";

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// These early exits stop the lazy iterator before any directory listing or table check for
		// files whose name doesn't match.
		if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 13)))
		{
			yield break;
		}
		if (directory.GetFiles(ProfileHelper.TransformText("", 13)).Any())
		{
			yield break;
		}
		// The file's table contents are checked only after both name and directory conditions have
		// passed.
		if (SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 13), options))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	/// <summary>
	/// Each read of the property builds a new AnalyzerVersion instance.
	/// </summary>
	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 11,
		Minor = 6,
		Build = 3
	};

	public override MessengerType GetMessengerType()
	{
		return MessengerType.MailRu;
	}
}
