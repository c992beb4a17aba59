/*
 * Decides whether a directory holds mIRC chat logs and, if so, yields one messenger profile for
 * it. EnumerateProfiles2 asks HasMircLogs about the given directory and yields either a single
 * profile built from it or nothing. HasMircLogs requires both the directory's name and its
 * parent's name to match transformed text, and at least one file to match SearchPattern.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fennetor.Core;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MircLogProfile : MessengerSearcherBase
{
	public override MessengerType GetMessengerType()
	{
		return MessengerType.mIRC;
	}

	/// <summary>
	/// The names, depth and existingProfiles arguments are not consulted here.
	/// </summary>
	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo rootDirectory, IList<string> names, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		if (!this.HasMircLogs(rootDirectory, options))
		{
			yield break;
		}
		yield return ImProfileFactory.CreateFromDirectory(this, rootDirectory, context, "", "");
	}

	private bool HasMircLogs(DirectoryInfo directory, ITaskLogger options)
	{
		// Exceptions raised during the check go through SafeLoggedHandler, with options serving as
		// the logger.
		return ExceptionHelper.SafeLoggedHandler<bool>((IBasicLogger)options, delegate
		{
			if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 4), directory.Name))
			{
				return false;
			}
			using (DirectoryInfo parent = directory.Parent)
			{
				// A directory at the volume root has no parent and is rejected.
				if (parent == null || !NameMatcher.AreEqual(ProfileHelper.TransformText("", 4), parent.Name))
				{
					return false;
				}
				// Any stops at the first matching file name.
				return directory.GetFileNames(MircLogProfile.SearchPattern).Any<string>();
			}
		}, false, null, null);
	}

	private const string LogExtension = ".log";

	private const string LogsFolderName = "logs";

	private const string ClientName = "mIRC";

	/// <summary>
	/// Built once at type initialization and formatted with no arguments under the invariant
	/// culture.
	/// </summary>
	internal static readonly string SearchPattern = string.Format(CultureInfo.InvariantCulture, ProfileHelper.TransformText("", 7), Array.Empty<object>());
}
