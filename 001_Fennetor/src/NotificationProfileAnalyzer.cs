/*
 * Locates notification profiles on a file system volume and wraps each match in a
 * NotificationProfile. The search starts from one transformed file name. It then adds two SQLite
 * heuristics, each built from a shared leading segment followed by the two-part primary or
 * secondary path. LoadProfile ignores the volume and directory and uses only the file, this
 * analyzer and its display name.
 */
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.SystemFiles;

internal sealed class NotificationProfileAnalyzer : FileSystemProfileSource<NotificationProfile>
{
	private const string DbFileName = "db";

	private const string DbInfoFileName = "dbinfo";

	internal const string RecordFolderName = "record";

	internal const string AppFolderName = "app";

	internal const string NotificationsFolderName = "notifications";

	internal const string AppInfoFolderName = "app_info";

	/// <summary>
	/// Each path array holds two segments, computed once when the type is initialized and reused by
	/// every search.
	/// </summary>
	private static readonly string[] primaryDbPath = new string[2]
	{
		ProfileHelper.TransformText("", 10),
		ProfileHelper.TransformText("", 10)
	};

	private static readonly string[] secondaryDbPath = new string[2]
	{
		ProfileHelper.TransformText("", 10),
		ProfileHelper.TransformText("", 10)
	};

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			ProfileSearchHeuristic result = ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 4));
			// LINQ Prepend yields a new sequence with the leading segment first and leaves the
			// static array unchanged, giving a three-part path.
			result.DbHeuristics.Add(new SQLiteFileHeuristic(primaryDbPath.Prepend(ProfileHelper.TransformText("", 4))));
			result.DbHeuristics.Add(new SQLiteFileHeuristic(secondaryDbPath.Prepend(ProfileHelper.TransformText("", 4))));
			return result;
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 15,
				Build = 0,
				Version = 0
			};
		}
	}

	/// <summary>
	/// The context and directory arguments are not used here.
	/// </summary>
	protected override NotificationProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
	{
		return new NotificationProfile(this, file, base.DisplayName);
	}
}
