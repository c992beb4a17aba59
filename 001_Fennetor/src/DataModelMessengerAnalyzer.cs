/*
 * Recognizes a single file as a messenger profile: its name must match the text from
 * ProfileHelper.TransformText, and it must be an SQLite database holding a table named by that
 * same call. A file passing both checks yields one profile; any other file yields none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class DataModelMessengerAnalyzer :MessengerSearcherAltBase
{
	private const string

		DatabaseFileName = "DataModel.sqlite";

	internal const string

		MessageStoreName = "ZXMSMESSAGE";

	public override AnalyzerVersion Version
	{get
	{
		return new AnalyzerVersion { Major = 1, Minor = 0, Revision = 1, Version = 1 };
	}}

	public override MessengerType GetMessengerType()
	{
		return (MessengerType)130;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(
		IVolume context, 
		Fennetor.IO.DirectoryInfo directory, 
		Fennetor.IO.FileInfo file,
		IList<string> paths, 
		int depth, 
		IList<IProfile> foundProfiles,
		ITaskLogger options)
	{
		if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 12)))
		{
			yield break;
		}
		// The database is opened only for files whose name already matched.
		if (!SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 12), options))
		{
			yield break;
		}
		// Only the file and volume are passed; the four text fields stay empty.
		yield return ImProfileFactory.CreateFromFile(
			this, 
			file, 
			context, 
			string.Empty, 
			string.Empty, 
			string.Empty,
			string.Empty);
	}
}
