/*
 * Recognises messenger profile files through a series of checks, cheapest first: a file-name
 * suffix, a numeric file name of at least 10000, a length of at least 2001 bytes, and finally the
 * first four bytes of the file. LoadProfiles runs these checks through IsProfileFile for each file
 * it receives and yields at most one profile, built by the factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

namespace Fennetor.A;

internal sealed class MessengerProfileAnalyzer : MessengerSearcherAltBase
{
	internal const string DataExtension = ".dat";

	private static readonly byte[] FileSignature;

	private const int MinFileLength = 2001;

	private readonly string searchPattern;

	/// <summary>
	/// For example, "9999" fails the account check and "10000" passes it.
	/// </summary>
	private const int MinAccountNumber = 10000;

	public MessengerProfileAnalyzer()
	{
		searchPattern = ProfileHelper.TransformText("", 7);
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.IcqV2000_2005b;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume scanContext, DirectoryInfo folder, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		if (IsProfileFile(file))
		{
			// The four remaining factory arguments are passed as empty strings.
			yield return ImProfileFactory.CreateFromFile(this, file, scanContext, "", "", "", "");
		}
	}

	private IEnumerable<string> GetProfileNames(string directoryPath)
	{
		if (!Directory.Exists(directoryPath))
		{
			yield break;
		}
		foreach (string item in Directory.GetFiles(directoryPath, searchPattern, SearchOption.TopDirectoryOnly))
		{
			string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(item);
			if (uint.TryParse(fileNameWithoutExtension, out var _))
			{
				yield return fileNameWithoutExtension;
			}
		}
	}

	private bool IsProfileFile(FileInfo file)
	{
		if (!NameMatcher.EndsWith(file.Name, ProfileHelper.TransformText("", 17)))
		{
			return false;
		}
		// The uint parse rejects negative, non-numeric or too-large names before the range check
		// runs.
		if (!uint.TryParse(Path.GetFileNameWithoutExtension(file.FullName), out var accountNumber) || accountNumber < MinAccountNumber)
		{
			return false;
		}
		// The file is opened only after every name and length check has passed.
		if (file.Length < MinFileLength)
		{
			return false;
		}
		Stream stream = file.OpenRead();
		bool flag;
		try
		{
			byte[] array = new byte[FileSignature.Length];
			// A read that returns fewer than four bytes counts as no match, not as an error.
			if (stream.Read(array, 0, array.Length) != array.Length)
			{
				flag = false;
			}
			else
			{
				flag = FileSignature.SequenceEqual(array);
			}
		}
		finally
		{
			// The finally block closes the handle even if Read throws.
			stream?.Dispose();
		}
		return flag;
	}

	static MessengerProfileAnalyzer()
	{
		FileSignature = new byte[4] { 4, 0, 0, 0 };
	}
}
