/*
 * Yields one profile for a source file whose name passes both the prefix and suffix tests built
 * from ProfileHelper.TransformText. If either test fails it yields nothing, and the messenger type
 * it reports is Textie.
 */
using System;
using System.Collections.Generic;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class TextieProfileCache : MessengerSearcherAltBase
{
	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo rootDirectory, FileInfo sourceFile, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options)
	{
		// Each failed name test ends the iterator at once, so later checks never run.
		if (!NameMatcher.StartsWith(sourceFile.Name, ProfileHelper.TransformText("", 5)))
		{
			yield break;
		}
		if (!NameMatcher.EndsWith(sourceFile.Name, ProfileHelper.TransformText("", 5)))
		{
			yield break;
		}
		// The name tests alone decide; no other file is looked for before creating the profile.
		yield return ImProfileFactory.CreateFromFile(this, sourceFile, context, "", "", "", "");
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Textie;
	}

	public TextieProfileCache()
	{
	}

	private const string FilePrefix = "textie_";

	private const string FileExtension = ".db";
}
