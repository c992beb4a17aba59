/*
 * Provides notification profiles from the file system. The search heuristic looks for files whose
 * names are on a two-entry list of transformed names, and each file it finds becomes a
 * NotificationProfile named after that file.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.DataModel.SystemFiles;

internal sealed class NotificationScanner : FileSystemProfileSource<NotificationProfile>
{
	private const string AppDbFileName = "appdb.dat";

	private const string WpnDatabaseFileName = "wpndatabase.db";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			return ProfileSearchHeuristic.CreateFilenameListBased(new string[]
			{
				ProfileHelper.TransformText("aaaaggttta..ttt", 2),
				ProfileHelper.TransformText("wwhh..aaooiii", 2)
			});
		}
	}

	/// <summary>
	/// Returns a bool rather than a path. The result is true only when the file name equals one
	/// transformed name, as judged by NameMatcher.AreEqual.
	/// </summary>
	public static bool GetFilePath(FileInfo file)
	{
		return NameMatcher.AreEqual(((System.IO.FileSystemInfo)file).Name, ProfileHelper.TransformText("LLCLLMLLCCLLLLmm", 3));
	}

	protected override NotificationProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
	{
		return new NotificationProfile(this, file, ((System.IO.FileSystemInfo)file).Name);
	}
}
