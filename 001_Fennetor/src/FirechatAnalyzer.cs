/*
 * Recognizes a Firechat app data folder by its name and turns it into a messenger profile.
 * EnumerateProfiles2 yields exactly one profile built from the directory when the name matches,
 * and nothing otherwise.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class FirechatAnalyzer : MessengerSearcherBase
{
	private const string FirechatPackageName = "com.opengarden.firechat";

	[System.Runtime.CompilerServices.SpecialName]
	public override MessengerType GetMessengerType()
	{
		return MessengerType.Firechat;
	}

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<String> patterns, Int32 depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		// Patterns, depth and existing profiles are not consulted, so the choice rests on the
		// directory name alone.
		if (IsFirechatDirectory(directory))
		{
			yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
		}
	}

	private bool IsFirechatDirectory(DirectoryInfo directory)
	{
		// The comparison ignores case with invariant rules, so "COM.OPENGARDEN.FIRECHAT" also
		// qualifies.
		return string.Equals(directory.Name, "com.opengarden.firechat", StringComparison.InvariantCultureIgnoreCase);
	}
}
