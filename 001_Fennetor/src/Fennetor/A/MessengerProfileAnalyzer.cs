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

	private const int MinAccountNumber = 10000;

	public MessengerProfileAnalyzer()
	{
		searchPattern = ProfileHelper.TransformText("", 7);
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.IcqV2000_2005b;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume A_0, DirectoryInfo A_1, FileInfo A_2, IList<string> A_3, int A_4, IList<IProfile> A_5, ITaskLogger A_6)
	{
		if (IsProfileFile(A_2))
		{
			yield return ImProfileFactory.CreateFromFile(this, A_2, A_0, "", "", "", "");
		}
	}

	private IEnumerable<string> GetProfileNames(string A_0)
	{
		if (!Directory.Exists(A_0))
		{
			yield break;
		}
		foreach (string item in Directory.GetFiles(A_0, searchPattern, SearchOption.TopDirectoryOnly))
		{
			string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(item);
			if (uint.TryParse(fileNameWithoutExtension, out var _))
			{
				yield return fileNameWithoutExtension;
			}
		}
	}

	private bool IsProfileFile(FileInfo A_0)
	{
		if (!NameMatcher.EndsWith(A_0.Name, ProfileHelper.TransformText("", 17)))
		{
			return false;
		}
		if (!uint.TryParse(Path.GetFileNameWithoutExtension(A_0.FullName), out var accountNumber) || accountNumber < MinAccountNumber)
		{
			return false;
		}
		if (A_0.Length < MinFileLength)
		{
			return false;
		}
		Stream stream = A_0.OpenRead();
		bool flag;
		try
		{
			byte[] array = new byte[FileSignature.Length];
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
			stream?.Dispose();
		}
		return flag;
	}

	static MessengerProfileAnalyzer()
	{
		FileSignature = new byte[4] { 4, 0, 0, 0 };
	}
}
