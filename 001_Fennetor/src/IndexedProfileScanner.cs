/*
 * Treats a folder as one messenger profile when it holds files matching a name pattern, while
 * subclasses supply the network name and the rest of the searcher behaviour. EnumerateProfiles2
 * asks HasProfileFiles about the visited folder and, on success, yields a single profile built
 * from the folder's full path and name.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;
using JetBrains.Annotations;

internal abstract class IndexedProfileScanner : MessengerSearcherBase
{
	internal const string DatabaseFilePattern = "*.db";

	private const string ProfileName = "ICQ-Profile";

	private const string DatabaseExtension = ".db";

	private const string IndexExtension = ".index";

	private const string UnreadsIndexFileName = "unreads.index";

	private const string IndexFilePattern = "*.index";

	/// <summary>
	/// Subclasses may return null here, as the CanBeNull annotation allows.
	/// </summary>
	[CanBeNull]
	internal abstract string GetNetworkName();

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo folder, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		if (HasProfileFiles(folder))
		{
			yield return ImProfileFactory.CreateFromStrings(this, folder.FullName, folder.Name, context);
		}
	}

	/// <summary>
	/// Returns true only when at least one file name in the folder matches the pattern
	/// ProfileHelper.TransformText builds from argument 3, so an empty folder gives false.
	/// </summary>
	private static bool HasProfileFiles(DirectoryInfo folder)
	{
		if (folder.GetFileNames(ProfileHelper.TransformText("", 3)).Any())
		{
			return true;
		}
		if (!folder.GetFileNames(ProfileHelper.TransformText("", 3)).Any())
		{
			return false;
		}
		return folder.GetFileNames(ProfileHelper.TransformText("", 3)).Any();
	}
}
