/*
 * Chooses which files in a directory become Android email profiles, ranking three kinds of file
 * name so that a directory yields profiles only from the highest-ranked kind it contains.
 * LoadProfiles is called once per file. It classifies the name with the Is*Name tests and, for the
 * two lower kinds, checks the same directory with the Has*File helpers before yielding. Each
 * profile comes from CreateProfile, which uses the clientType field and the base DisplayName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;

internal sealed class EmailProfileAnalyzer : TypedProfileBase<MailProfile>
{
	private const string EmailProviderDbName = "EmailProvider.db";

	private const string BigTopDbPrefix = "bigTopDataDB.";

	private const string PeopleCachePrefix = "peopleCache_";

	private const string DbExtension = ".db";

	private MailClientType clientType = MailClientType.AndroidEmail;

	/// <summary>
	/// A big-top file always yields a profile. A people-cache file yields one only when the
	/// directory has no big-top file, and a cache-named file only when it has neither. A name that
	/// matches none of the three yields nothing.
	/// </summary>
	protected override IEnumerable<MailProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		string name = file.Name;
		string fullName = file.FullName;
		if (IsBigTopName(name))
		{
			yield return CreateProfile(fullName);
		}
		else if (IsPeopleCacheName(name))
		{
			if (!HasBigTopFile(directory))
			{
				yield return CreateProfile(fullName);
			}
		}
		else if (IsCacheName(name) && !HasBigTopFile(directory) && !HasPeopleCacheFile(directory))
		{
			yield return CreateProfile(fullName);
		}
	}

	private static bool IsBigTopName(string name)
	{
		return NameMatcher.AreEqual(name, ProfileHelper.TransformText("", 6));
	}

	private static bool HasBigTopFile(DirectoryInfo directory)
	{
		bool result;
		// Lists the files that match a pattern, then rechecks each name with IsBigTopName, and
		// returns true if at least one passes.
		using (FileInfo fileInfo = CollectionHelper.Filter<FileInfo>(directory.GetFiles(ProfileHelper.TransformText("", 17)), file => IsBigTopName(file.Name)).FirstOrDefault<FileInfo>())
		{
			result = (fileInfo != null);
		}
		return result;
	}

	public static FileInfo FindDbFile(DirectoryInfo directory)
	{
		// Returns null when no listed file passes IsBigTopName.
		return directory.GetFiles(ProfileHelper.TransformText("", 8)).FirstOrDefault((FileInfo file) => IsBigTopName(file.Name));
	}

	private static bool IsPeopleCacheName(string name)
	{
		if (!NameMatcher.StartsWith(name, ProfileHelper.TransformText("", 3)))
		{
			return false;
		}
		// Accepts the name when its extension, with leading '-' characters trimmed, is empty or
		// all digits: "-42" becomes "42" and passes, while "4a" fails.
		return Path.GetExtension(name, false).TrimStart(new char[]
		{
			'-'
		}).All(new Func<char, bool>(char.IsDigit));
	}

	private static bool HasPeopleCacheFile(DirectoryInfo directory)
	{
		bool result;
		using (FileInfo fileInfo = CollectionHelper.Filter<FileInfo>(directory.GetFiles(ProfileHelper.TransformText("", 6)), file => IsPeopleCacheName(file.Name)).FirstOrDefault<FileInfo>())
		{
			result = (fileInfo != null);
		}
		return result;
	}

	public static IEnumerable<FileInfo> GetDirectoryPath(DirectoryInfo directory)
	{
		return CollectionHelper.Filter<FileInfo>(directory.GetFiles(ProfileHelper.TransformText("", 10)), file => IsPeopleCacheName(file.Name));
	}

	public static string StripPrefix(string value)
	{
		// Drops a fixed number of leading characters without checking what they are, and Substring
		// throws ArgumentOutOfRangeException when value is shorter than that.
		return value.Substring(ProfileHelper.TransformText("", 2).Length);
	}

	private static bool IsCacheName(string name)
	{
		// The name must start and end with the same transformed text.
		if (NameMatcher.StartsWith(name, ProfileHelper.TransformText("", 10)))
		{
			return NameMatcher.EndsWith(name, ProfileHelper.TransformText("", 10));
		}
		return false;
	}

	public static IEnumerable<FileInfo> GetParentPath(DirectoryInfo directory)
	{
		return CollectionHelper.Filter<FileInfo>(directory.GetFiles(ProfileHelper.TransformText("", 9)), file => IsCacheName(file.Name));
	}

	private MailProfile CreateProfile(string path)
	{
		return new MailProfile(clientType, this, path, base.DisplayName);
	}
}
