/*
 * Yields one Yellow profile from a file only after two checks: the file must be named
 * default.realm, and the plist name InfoPlistReader reads from the given directory's parent must
 * equal co.yellw.Yellow.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class YellowProfileAnalyzer : MessengerSearcherAltBase
{
	internal const string RealmFileName = "default.realm";

	private const string YellowBundleId = "co.yellw.Yellow";

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		FileInfo profileFile = file;
		// A wrongly named file is rejected here, so the parent directory is never opened for it.
		if (NameMatcher.AreEqual(profileFile.Name, "default.realm"))
		{
			// The parent is disposed when the enumeration finishes or its enumerator is disposed
			// early.
			using (DirectoryInfo parent = directory.Parent)
			{
				if (NameMatcher.AreEqual("co.yellw.Yellow", InfoPlistReader.ReadPlistName(parent, options)))
				{
					yield return ImProfileFactory.CreateFromFile(this, profileFile, context, "", "", "", "");
				}
			}
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion { Major = 3, Minor = 34, Revision = 0, Build = 0, Version = 0 };
		}
	}

	public sealed override MessengerType GetMessengerType()
	{
		return MessengerType.Yellow;
	}
}
