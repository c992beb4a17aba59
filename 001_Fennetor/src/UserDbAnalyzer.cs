/*
 * Yields Pixi messenger profiles from files matching userdb: LoadProfiles yields one profile for a
 * matching file and nothing otherwise, while CreateProfile builds a wrapped profile from an
 * ItemRecord.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class UserDbAnalyzer : MessengerSearcherAltBase
{
	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo parentDir, FileInfo file, IList<string> parentStructure, int currentDepth, IList<IProfile> alreadyFoundProfiles, ITaskLogger analyzer)
	{
		if (NameMatcher.AreEqual(file.Name, "userdb"))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
		yield break;
	}

	/// <summary>
	/// Unlike LoadProfiles, this passes the record's Title and Code as the factory's first two
	/// strings and wraps the result in ProfileWrapper; a null db throws on the first member access.
	/// </summary>
	internal ProfileEntry CreateProfile(IVolume context, FileInfo file, ItemRecord db)
	{
		return new ProfileWrapper(ImProfileFactory.CreateFromFile(this, file, context, db.Title, db.Code, "", ""));
	}

	public override AnalyzerVersion Version
	{
		get
		{
			// Each read returns a new AnalyzerVersion with Major 0, Minor 25 and Version 515.
			return new AnalyzerVersion
			{
				Major = 0,
				Minor = 25,
				Version = 515
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Pixi;
	}

	private const string DatabaseFileName = "userdb";
}
