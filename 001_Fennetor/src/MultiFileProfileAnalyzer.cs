/*
 * Finds desktop messaging profiles by two file names and a folder-name rule, loads them through
 * the base loader and marks each loaded profile encrypted. The file-name array is filled once by
 * the static constructor, which runs before any member of the type is used, so the heuristic
 * getter never sees it null.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class MultiFileProfileAnalyzer : ProfileBase
{
	private static readonly string[] profileFileNames;

	private const string KeyFolderName = "D877F783D5D3EF8C";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			ProfileSearchHeuristic profileSearchHeuristic = ProfileSearchHeuristic.CreateFilenameListBased(profileFileNames);
			// Uses a different second argument to TransformText than the file names in the static
			// constructor.
			profileSearchHeuristic.FolderNameHeuristics.Add(new FilenameHeuristic(ProfileHelper.TransformText("汴絶欢楼", 18)));
			return profileSearchHeuristic;
		}
	}

	protected override ApplicationProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
	{
		// The base result is checked for null first, so only a returned profile gets
		// SortKind.Encrypted and a null result passes through unchanged.
		ApplicationProfile profile = base.LoadProfile(context, file, directory);
		if (profile != null)
		{
			profile.EncryptedDataStatus = SortKind.Encrypted;
		}
		return profile;
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.TelegramDesktop;
	}

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 1,
		Minor = 6,
		Build = 7,
		Version = 0
	};

	/// <summary>
	/// Builds both names once; profileFileNames is readonly, so it cannot be reassigned later.
	/// </summary>
	static MultiFileProfileAnalyzer()
	{
		profileFileNames = new string[2]
		{
			ProfileHelper.TransformText("汴絶欢楼对歪绵汳殥汣殥排泱构概槺楣", 11),
			ProfileHelper.TransformText("汴絶欢楼槨概汳殥汣殥排泱构概槺楣", 11)
		};
	}
}
