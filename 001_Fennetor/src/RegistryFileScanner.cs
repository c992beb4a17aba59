/*
 * Turns registry hive files and setup logs into RegistryProfile entries. The constructor builds
 * three lists of transformed file names once per instance. LoadProfiles checks each file name
 * against all three lists. A listed name yields a profile only if RegistryHive also confirms the
 * file is a hive. An unlisted name that passes IsSetupApiLog yields a profile without any content
 * check. Any other file yields nothing, so each call returns at most one profile.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.DataModel.Registry;

internal sealed class RegistryFileScanner : TypedProfileBase<RegistryProfile>
{
	public RegistryFileScanner()
	{
		// All names use key 18 with TransformText, and the three lists are always tested together,
		// so the split between them has no effect on matching.
		this.hiveFileNames = new string[]
		{
			ProfileHelper.TransformText("app<core", 18),
			ProfileHelper.TransformText("det7lro", 18),
			ProfileHelper.TransformText("qvvArkho", 18),
			ProfileHelper.TransformText("smruystrks", 18),
			ProfileHelper.TransformText("ttuuu..rvggggg", 18),
			ProfileHelper.TransformText("yyvv....ooo....rvggggg.li", 18),
			ProfileHelper.TransformText("qqAppArkho", 18)
		};
		this.userHiveFileNames = new string[]
		{
			ProfileHelper.TransformText("OOsssttVVesggll", 18),
			ProfileHelper.TransformText("DDddtt..uutryto..11", 18),
			ProfileHelper.TransformText("OO@@ppFFrrrtiiiee", 18),
			ProfileHelper.TransformText("SS......uuuu...ee", 18),
			ProfileHelper.TransformText("ccrr......oo....mpppuutt", 18),
			ProfileHelper.TransformText("mmHHkkssiirr..esrrtttttii", 18),
			ProfileHelper.TransformText("fflagmm ...l7ro", 18)
		};
		this.extraHiveFileNames = new string[]
		{
			ProfileHelper.TransformText("ltt7otp.lvn", 18),
			ProfileHelper.TransformText("aaaaalll..xxx..mmllll", 18)
		};
	}

	protected override IEnumerable<RegistryProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		string name = ((System.IO.FileSystemInfo)file).Name;
		// Hive names are tested first. A file whose name is on a list is never tested as a setup
		// log, even if its hive check fails.
		if (NameMatcher.MatchesAny(this.hiveFileNames, name) || NameMatcher.MatchesAny(this.userHiveFileNames, name) || NameMatcher.MatchesAny(this.extraHiveFileNames, name))
		{
			if (RegistryHive.IsHiveFileInfo(file))
			{
				// For a hive, the display name comes from GetHiveDisplayName and the kind is left
				// at its default.
				yield return new RegistryProfile(this, file, RegistryFileScanner.GetHiveDisplayName(file), default(ProfileKind3));
			}
		}
		else if (RegistryFileScanner.IsSetupApiLog(name))
		{
			// This branch uses the constructor that takes no display name.
			yield return new RegistryProfile(this, file, default(ProfileKind3));
		}
	}

	internal static bool IsSetupApiLog(string name)
	{
		int num = 15;
		// The name must both start with one transformed string and end with another, and both use
		// key 15.
		return NameMatcher.StartsWith(name, ProfileHelper.TransformText("ttt..unf.iii..xrdeet7ln,l.lro", num)) && NameMatcher.EndsWith(name, ProfileHelper.TransformText("ttt..ddgk.iii..xrdeet7lro", num));
	}

	private static string GetHiveDisplayName(FileInfo file)
	{
		int num = 17;
		string name = ((System.IO.FileSystemInfo)file).Name;
		string text;
		// If RegistryFile can give a profile name, it is combined with two TransformText results
		// and the file name; otherwise the bare file name is returned.
		if (RegistryFile.TryGetProfileName(file, out text))
		{
			return text + ProfileHelper.TransformText("", num) + name + ProfileHelper.TransformText("", num);
		}
		return name;
	}

	private readonly string[] hiveFileNames;

	private readonly string[] userHiveFileNames;

	private readonly string[] extraHiveFileNames;

	private const string SetupApiPrefix = "setupapi.dev.";

	private const string LogExtension = ".log";
}
