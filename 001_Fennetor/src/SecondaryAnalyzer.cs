/*
 * Recognises a messenger cache by file name alone. LoadProfiles yields one profile, with empty
 * detail fields, for each file named cache4.db, with no table check. The analyzer also reports a
 * fixed version and messenger type.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class SecondaryAnalyzer : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "cache4.db";

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int level, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		if (NameMatcher.AreEqual(file.Name, "cache4.db"))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	/// <summary>
	/// The expression body builds a new AnalyzerVersion object on every read of this property.
	/// </summary>
	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 9,
		Minor = 5,
		Build = 6,
		Version = 0
	};

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Tigon;
	}
}
