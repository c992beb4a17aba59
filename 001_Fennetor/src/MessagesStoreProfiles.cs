/*
 * Recognizes a messenger profile kept in a numbered directory. LoadProfiles accepts a candidate
 * file only if its name is in a list that the static constructor decodes once, and only if its
 * directory name is a fixed decoded prefix followed by a number. That number becomes the profile
 * identifier for a profile built from the directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MessagesStoreProfiles : MessengerSearcherAltBase
{
	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 1,
				Minor = 0,
				Build = 0,
				Version = 0
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.VKontakte;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo sourceFile, IList<string> fileNames, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		string text = sourceFile.Name;
		if (!MessagesStoreProfiles.KnownFileNames.Contains(text))
		{
			yield break;
		}
		// A file named exactly like the prefix is rejected when the directory also lists files
		// matching that name.
		if (NameMatcher.AreEqual(text, ProfileHelper.TransformText("㙎牐攒੔乖䵘唚䑜ي贞", 11)) && Enumerable.Any<string>(directory.GetFileNames(ProfileHelper.TransformText("㙎牐攒੔乖䵘唚䑜ي贞", 11))))
		{
			yield break;
		}
		if (!NameMatcher.StartsWith(directory.Name, ProfileHelper.TransformText("㙎牐攒੔乖䵘唚䑜ي贞", 11)))
		{
			yield break;
		}
		// For example, the prefix followed by 12345 leaves 12345, which yields one profile, while
		// the prefix followed by abc yields nothing.
		string text2 = directory.Name.Substring(ProfileHelper.TransformText("㙎牐攒੔乖䵘唚䑜ي贞", 11).Length);
		if (DoubleParser.IsNumber(text2))
		{
			yield return ImProfileFactory.CreateFromDirectory(this, directory, context, text2, "");
		}
	}

	static MessagesStoreProfiles()
	{
		// Both list entries use key 11, the same key LoadProfiles uses.
		int num = 11;
		List<string> list = new List<string>();
		list.Add(ProfileHelper.TransformText("\u1e9f", num));
		list.Add(ProfileHelper.TransformText("۳", num));
		MessagesStoreProfiles.KnownFileNames = list;
	}

	internal const string MessagesStoreFileName = "messages-store.sqlite";

	internal const string VkDatabaseFileName = "vkdb.sqlite";

	internal const string VkmPrefix = "VKM_";

	private static readonly List<string> KnownFileNames;

	[NonSerialized]
	private string pathHint;
}
