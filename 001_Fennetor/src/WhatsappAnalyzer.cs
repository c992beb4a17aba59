/*
 * Four analyzers pick out messenger profiles by testing the parent folder of a candidate
 * directory, and each tags its results with its own messenger type.
 * BusinessChatAnalyzer.GetParentPath is the shared test: StandardChatAnalyzer and
 * BusinessChatAnalyzer use it as is, while NonBusinessChatAnalyzer and OtherChatAnalyzer use its
 * negation. The two ProfileEnumeratorBase subclasses yield a profile from LoadProfiles only when a
 * file's name matches and the directory passes the subclass's filter.
 */
using Fennetor;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections.Generic;

internal sealed class StandardChatAnalyzer : MessengerAnalyzerBase
{
	protected override Func<DirectoryInfo, bool> GetDirectoryFilter()
	{
		return new Func<DirectoryInfo, bool>(BusinessChatAnalyzer.GetParentPath);
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.whatsappB;
	}
}

internal sealed class BusinessChatAnalyzer : ProfileEnumeratorBase
{
	public BusinessChatAnalyzer()
	{
	}

	/// <summary>
	/// Returns false when the directory has no parent or the parent's name is null. Otherwise it
	/// returns true only if the parent name ends with the text that ProfileHelper.TransformText
	/// produces for argument 12.
	/// </summary>
	internal static bool GetParentPath(DirectoryInfo directory)
	{
		using (DirectoryInfo parent = directory.Parent)
		{
			string name = parent != null ? parent.Name : null;
			if (name == null)
			{
				return false;
			}
			return NameMatcher.EndsWith(name, ProfileHelper.TransformText("", 12));
		}
	}

	protected override Func<DirectoryInfo, bool> GetDirectoryFilter()
	{
		return new Func<DirectoryInfo, bool>(BusinessChatAnalyzer.GetParentPath);
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.whatsappA;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			// A new instance is built on every read, so no caller shares or alters another's
			// value.
			return new AnalyzerVersion
			{
				Major = 2,
				Minor = 22,
				Build = 4,
				Version = 74
			};
		}
	}

	internal const string AppCode = "w4b";

	internal const string BusinessName = "Business";
}

internal sealed class NonBusinessChatAnalyzer : MessengerAnalyzerBase
{
	protected override Func<DirectoryInfo, bool> GetDirectoryFilter()
	{
		return new Func<DirectoryInfo, bool>(NonBusinessChatAnalyzer.IsNotBusinessDirectory);
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.whatsappU;
	}

	private static bool IsNotBusinessDirectory(DirectoryInfo directory)
	{
		// Because this negates the shared test, a directory with no parent counts as non-business
		// here.
		return !BusinessChatAnalyzer.GetParentPath(directory);
	}
}

internal sealed class OtherChatAnalyzer : ProfileEnumeratorBase
{
	public override MessengerType GetMessengerType()
	{
		return MessengerType.whatsappC;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 2,
				Minor = 22,
				Build = 16,
				Version = 0
			};
		}
	}

	protected override Func<DirectoryInfo, bool> GetDirectoryFilter()
	{
		return new Func<DirectoryInfo, bool>(OtherChatAnalyzer.IsNotBusinessDirectory);
	}

	private static bool IsNotBusinessDirectory(DirectoryInfo directory)
	{
		return !BusinessChatAnalyzer.GetParentPath(directory);
	}
}

internal abstract class ProfileEnumeratorBase : MessengerSearcherAltBase
{
	protected ProfileEnumeratorBase()
	{
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// The file-name check runs before the directory filter, and a failure in either ends the
		// sequence empty, so at most one profile is yielded per file.
		if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 4), file.Name))
		{
			yield break;
		}
		if (!GetDirectoryFilter()(directory))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
	}

	protected abstract Func<DirectoryInfo, bool> GetDirectoryFilter();

	private const string DatabaseFileName = "msgstore.db";
}
