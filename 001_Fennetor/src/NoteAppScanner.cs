/*
 * Detects a notes application's profile during a scan. LoadProfiles yields an ApplicationProfile
 * when the scanned file's name matches a name from ProfileHelper.TransformText, with the second
 * branch also requiring ContainsNoFiles. GetParentPath lazily lists matching files under the first
 * directory found from NotesDirectoryNames.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;
internal sealed class NoteAppScanner : TypedProfileBase<ApplicationProfile>
{
	private const string NoteStoreFileName = "NoteStore.sqlite";

	internal const string NotesFileName = "notes.sqlite";

	/// <summary>
	/// The static constructor fills this once with five names, all made with the same second
	/// argument, 16.
	/// </summary>
	private static readonly string[] NotesDirectoryNames;

	/// <summary>
	/// Pulls only the first element, so the lazy search stops at the first file it finds.
	/// </summary>
	private static bool ContainsNoFiles(DirectoryInfo directory)
	{
		bool result;
		using (FileInfo fileInfo = GetParentPath(directory).FirstOrDefault<FileInfo>())
		{
			result = (fileInfo == null);
		}
		return result;
	}

	/// <summary>
	/// Runs only when the caller enumerates it, and yields at most one profile per call.
	/// </summary>
	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 19))
			|| (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 19)) && ContainsNoFiles(directory)))
		{
			yield return new ApplicationProfile(ApplicationType.Notes, this, file.FullName, DisplayName);
		}
	}

	internal static IEnumerable<FileInfo> GetParentPath(DirectoryInfo directory)
	{
		int num = 11;
		// Only the first directory found is searched, and nothing is yielded if none exists.
		using (DirectoryInfo dirInfo = ProfileAnalyzerBase.EnumeratePathDirectories(directory, NotesDirectoryNames).FirstOrDefault<DirectoryInfo>())
		{
			if (dirInfo != null)
			{
				// The same num, 11, gives both the subdirectory and file search patterns.
				foreach (DirectoryInfo current in dirInfo.GetDirectories(ProfileHelper.TransformText("", num)))
				{
					using (DirectoryInfo subDirectory = current)
					{
						foreach (FileInfo current2 in subDirectory.GetFiles(ProfileHelper.TransformText("", num)))
						{
							yield return current2;
						}
					}
				}
			}
		}
	}

	static NoteAppScanner()
	{
		string[] array = new string[5];
		int num = 16;
		array[0] = ProfileHelper.TransformText("", num);
		array[1] = ProfileHelper.TransformText("", num);
		array[2] = ProfileHelper.TransformText("", num);
		array[3] = ProfileHelper.TransformText("", num);
		array[4] = ProfileHelper.TransformText("", num);
		NotesDirectoryNames = array;
	}
}
