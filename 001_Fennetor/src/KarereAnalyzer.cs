/*
 * Filters candidate files by name and turns a matching file into exactly one profile tagged with
 * the Karere messenger type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class KarereAnalyzer : MessengerSearcherAltBase
{
	private const string Prefix = "karere-";
	private const string Extension = ".db";

	/// <summary>
	/// A new version object is built on every read of this property.
	/// </summary>
	public override EvidenceCenter.Base.AnalyzerVersion Version => new EvidenceCenter.Base.AnalyzerVersion()
	{
		Major = 5, Minor = 2, Revision = 413,
		Build = 0, Version = 0
	};

	[SpecialName]
	public override MessengerType GetMessengerType() => MessengerType.Karere;

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths,
		int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		var name = file.Name;
		// A name qualifies only with the transformed prefix and a .db ending; otherwise the
		// iterator yields nothing, so the file adds no profile.
		if (!NameMatcher.HasPrefix(name, ProfileHelper.TransformText(@"", 19)) || !NameMatcher.HasSuffix(name, Extension))
		{
			yield break;
		}

		yield return ImProfileFactory.CreateFromFile(this, file, context, @"", @"", @"", @"");
	}
}
