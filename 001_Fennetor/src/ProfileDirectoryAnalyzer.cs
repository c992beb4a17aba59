/*
 * Configures a browser profile finder that keeps the default file layout except for the browser
 * name and data folder, both TransformText results. A file counts as a profile only when the
 * inherited profile-file test passes and its directory holds a valid database. The static
 * constructor builds one BrowserFileNames value, which GetBrowserDetails returns on every call.
 */
using Fennetor.IO;

internal sealed class ProfileDirectoryAnalyzer : BrowserProfileFinder2
{
	private static readonly BrowserFileNames fileNames;

	protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
	{
		// The && order means the directory is examined only after the file itself is recognised.
		if (this.IsProfileFile(file, options))
		{
			return BrowserProfileFinder2.HasValidDatabase(directory);
		}
		return false;
	}

	static ProfileDirectoryAnalyzer()
	{
		// Starts from default and sets every field explicitly, so dropping a setter leaves that
		// field at its default.
		BrowserFileNames names = default(BrowserFileNames);
		names.SetBrowserName(ProfileHelper.TransformText("07-Ggj", 12));
		names.SetProfileFile(BrowserProfileFinder2.DefaultFileNames.GetProfileFile());
		names.SetDatabaseFile(BrowserProfileFinder2.DefaultFileNames.GetDatabaseFile());
		names.SetDataFolder(ProfileHelper.TransformText("(=\"g4.!-x*8#<", 12));
		names.SetExcludedFile(BrowserProfileFinder2.DefaultFileNames.GetExcludedFile());
		names.SetDatabaseFolder(BrowserProfileFinder2.DefaultFileNames.GetDatabaseFolder());
		names.SetWebDataFile(BrowserProfileFinder2.DefaultFileNames.GetWebDataFile());
		names.SetLoginDataFile(BrowserProfileFinder2.DefaultFileNames.GetLoginDataFile());
		names.SetBookmarksFile(BrowserProfileFinder2.DefaultFileNames.GetBookmarksFile());
		names.SetPreferencesFile(BrowserProfileFinder2.DefaultFileNames.GetPreferencesFile());
		names.SetFaviconsFile(BrowserProfileFinder2.DefaultFileNames.GetFaviconsFile());
		// The local is filled completely first, then stored once into the readonly field.
		fileNames = names;
	}

	public override BrowserFileNames GetBrowserDetails()
	{
		return fileNames;
	}
}
