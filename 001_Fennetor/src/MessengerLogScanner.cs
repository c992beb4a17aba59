/*
 * Finds MSN Messenger profile directories and works out the message log path for each one.
 * EnumerateProfiles2 yields a profile when a directory holds files matching the received-files
 * pattern, or when its path matches the profile pattern and TryGetLogPath finds a non-empty log
 * path. TryGetLogPath first asks ResolveCachedPath to turn a hashed path segment back into a name
 * by hashing a prefix plus each fixed candidate suffix, and otherwise takes a regex capture from
 * the path. Resolved names are cached per instance under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MessengerLogScanner : MessengerSearcherBase
{
	public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
	{
		return EvidenceCenter.Base.Analyzers.Messenger.MessengerType.MSNMessenger;
	}

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> processedPaths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		string fullPath = directory.FullName;
		string logPath;
		// The received-files check is enough on its own to yield a profile, so logPath may be
		// empty here.
		if (MessengerLogScanner.HasReceivedFiles(directory, options))
		{
			this.TryGetLogPath(fullPath, out logPath);
			yield return ImProfileFactory.CreateFromDirectory(this, directory, context, logPath, string.Empty);
		}
		else if (MessengerLogScanner.ProfilePathRegex.Match(fullPath).Success && this.TryGetLogPath(fullPath, out logPath))
		{
			yield return ImProfileFactory.CreateFromDirectory(this, directory, context, logPath, string.Empty);
		}
	}

	private bool TryGetLogPath(string path, out string logPath)
	{
		// The loop stops at the first segment that resolves, so at most one resolved path is kept.
		Match match = MessengerLogScanner.HashedSegmentRegex.Match(path);
		List<string> resolvedPaths = new List<string>(1);
		while (match.Success)
		{
			string resolved = this.ResolveCachedPath(match.Groups[1].Value);
			if (resolved != null)
			{
				resolvedPaths.Add(resolved);
				break;
			}
			match = match.NextMatch();
		}
		string value = resolvedPaths.FirstOrDefault<string>();
		if (value == null)
		{
			// This fallback gives an empty string when the regex does not match, and the method
			// then returns false.
			value = MessengerLogScanner.ExtractLogPath(path);
		}
		logPath = value;
		return !string.IsNullOrEmpty(logPath);
	}

	internal string ResolveCachedPath(string segment)
	{
		// Keys are lowercased, so segments that differ only in case share one cache entry.
		string key = segment.ToLower();
		string resolved;
		lock (this.syncRoot)
		{
			if (this.resolvedCache.TryGetValue(key, out resolved))
			{
				return resolved;
			}
		}
		// A failed TryGetValue leaves resolved null, and the loop below relies on that starting
		// value.
		Match match = MessengerLogScanner.HashedNameRegex.Match(key);
		if (match.Success)
		{
			string digits = match.Groups[2].Value;
			string prefix = match.Groups[1].Value.ToLower();
			string hashText = digits;
			int index = 0;
			// Each pass moves one more leading digit into the prefix. For the digits "12345", the
			// passes try the hashes "12345", "2345" and "345" with the prefixes p, p1 and p12. The
			// last hash always keeps at least three digits.
			do
			{
				if (index > 0)
				{
					prefix += digits[index - 1].ToString();
					hashText = digits.Substring(index);
				}
				uint parsed;
				if (uint.TryParse(hashText, out parsed))
				{
					resolved = MessengerLogScanner.ResolveHashedName(prefix, hashText, MessengerLogScanner.CandidateNames);
				}
				index++;
			}
			while (resolved == null && index < digits.Length - 2);
		}
		// Only successful resolutions are cached, so a segment that fails is tried again on the
		// next call.
		if (resolved == null)
		{
			return null;
		}
		lock (this.syncRoot)
		{
			this.resolvedCache.Add(key, resolved);
		}
		return resolved;
	}

	private static bool HasReceivedFiles(DirectoryInfo directory, ITaskLogger options)
	{
		return directory.GetFileNames(ProfileHelper.TransformText(".*My Received Files.*\\d+$", 3)).Any<string>();
	}

	private static string ResolveHashedName(string prefix, string hashText, IEnumerable<string> candidates)
	{
		MessengerLogScanner.HashFilter filter = new MessengerLogScanner.HashFilter();
		filter.Prefix = prefix;
		if (!uint.TryParse(hashText, out filter.Hash))
		{
			return null;
		}
		// The first candidate whose hash of prefix plus candidate equals the parsed number wins.
		string suffix = candidates.FirstOrDefault<string>(new Func<string, bool>(filter.MatchesHash));
		if (suffix == null)
		{
			return null;
		}
		return filter.Prefix + suffix;
	}

	/// <summary>
	/// Each step multiplies by 101 and adds the character code, so "ab" gives 97*101+98 = 9895. In
	/// an unchecked context the sum wraps at 32 bits.
	/// </summary>
	private static uint ComputeHash(string text)
	{
		uint hash = 0U;
		for (int index = 0; index < text.Length; index++)
		{
			hash = hash * 101U + (uint)text[index];
		}
		return hash;
	}

	private static string ExtractLogPath(string path)
	{
		string value = string.Empty;
		Match match = MessengerLogScanner.LogPathRegex.Match(path);
		if (match.Success)
		{
			value = match.Groups[1].Value;
		}
		return value;
	}

	internal const string MessageLogStylesheet = "MessageLog.xsl";

	private const string PerPassportSettingsKey = "SOFTWARE\\Microsoft\\MSNMessenger\\PerPassportSettings";

	private const string ReceivedFilesPattern = ".*My Received Files.*\\d+$";

	private const string MessageLogPathValue = "MessageLogPath";

	private static readonly Regex ProfilePathRegex;

	private static readonly Regex HashedSegmentRegex;

	private static readonly Regex HashedNameRegex;

	private static readonly Regex LogPathRegex;

	private static readonly IEnumerable<string> CandidateNames;

	private readonly object syncRoot = new object();

	private readonly Dictionary<string, string> resolvedCache = new Dictionary<string, string>();

	/// <summary>
	/// All patterns and candidate suffixes come from ProfileHelper.TransformText, so their text is
	/// not visible in this class.
	/// </summary>
	static MessengerLogScanner()
	{
		MessengerLogScanner.ProfilePathRegex = new Regex(ProfileHelper.TransformText("", 8), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
		MessengerLogScanner.HashedSegmentRegex = new Regex(ProfileHelper.TransformText("", 8), RegexOptions.Compiled);
		MessengerLogScanner.HashedNameRegex = new Regex(ProfileHelper.TransformText("", 8), RegexOptions.Compiled);
		MessengerLogScanner.LogPathRegex = new Regex(ProfileHelper.TransformText("", 8), RegexOptions.Compiled);
		MessengerLogScanner.CandidateNames = new string[]
		{
			ProfileHelper.TransformText("", 8),
			ProfileHelper.TransformText("", 8),
			ProfileHelper.TransformText("", 8),
			ProfileHelper.TransformText("", 8),
			ProfileHelper.TransformText("", 8)
		};
	}

	/// <summary>
	/// Holds the prefix and target hash so that FirstOrDefault can test each candidate through one
	/// instance method.
	/// </summary>
	private sealed class HashFilter
	{
		internal bool MatchesHash(string candidate)
		{
			return MessengerLogScanner.ComputeHash(this.Prefix + candidate) == this.Hash;
		}

		public string Prefix;

		public uint Hash;
	}
}
