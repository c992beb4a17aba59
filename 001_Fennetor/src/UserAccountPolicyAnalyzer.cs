/*
 * Finds user account policy plists through a file name heuristic and a folder name heuristic. It
 * keeps a candidate only when its stream parses as a plist dictionary that holds a given key.
 * Parsing logs through the application's primary store.
 */
using System.IO;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class UserAccountPolicyAnalyzer : RegistryProfileAnalyzer
{
	private const string PlistExtension = ".plist";

	private const string UsersFolderName = "users";

	private const string AccountPolicyDataKey = "accountPolicyData";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			ProfileSearchHeuristic result = new ProfileSearchHeuristic(ProfileHelper.TransformText("", 4));
			// Folder names are matched separately from the file name given to the constructor.
			result.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("", 4)));
			// HasAccountPolicyData is registered as a validator and receives the candidate's
			// stream.
			result.Validators.Add(HasAccountPolicyData);
			return result;
		}
	}

	private bool HasAccountPolicyData(Stream stream)
	{
		PlistDictionary plist = PlistReader2.ParseStream(stream, (IBasicLogger)AppServices.PrimaryStore, ProfileHelper.TransformText("", 13)) as PlistDictionary;
		// If the parse result is not a dictionary, including null, the result is false. A
		// dictionary passes only when the key lookup returns a non-null value.
		if (plist != null)
		{
			return plist.Get(ProfileHelper.TransformText("", 13)) != null;
		}
		return false;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			// Reports version 10.0.0.0.
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 0,
				Build = 0,
				Version = 0
			};
		}
	}

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.SystemFiles;
	}
}
