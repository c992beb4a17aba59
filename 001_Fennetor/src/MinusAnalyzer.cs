/*
 * Accepts only files named msgstore.db, compared case-insensitively, and yields one profile for
 * each such file under the Minus messenger type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class MinusAnalyzer : MessengerSearcherAltBase
{
	private const string PackageName = "com.minus.android";

	[SpecialName]
	public override MessengerType GetMessengerType() => MessengerType.Minus;

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths,
		int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		// Only the file name is tested here, not its directory, so a msgstore.db found anywhere
		// yields a profile.
		if (!file.Name.Equals(@"msgstore.db", StringComparison.OrdinalIgnoreCase))
		{
			yield break;
		}

		yield return ImProfileFactory.CreateFromFile(this, file, context, @"", @"", @"", @"");
	}
}
