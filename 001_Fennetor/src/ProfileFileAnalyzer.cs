/*
 * Configures a browser profile finder with default file names except for the browser name and data
 * folder, both TransformText results. A file is accepted when the inherited profile-file test
 * passes and HasAnyFile holds for its directory. The single static BrowserFileNames value is built
 * once and returned by every GetBrowserDetails call.
 */
using Fennetor.IO;

internal sealed class ProfileFileAnalyzer : BrowserProfileFinder2
{
	private static readonly BrowserFileNames fileNames;

	protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
	{
		if (this.IsProfileFile(file, options))
		{
			// Evaluated only after the profile-file test succeeds; the directory test here is
			// HasAnyFile, not HasValidDatabase.
			return BrowserProfileFinder2.HasAnyFile(directory);
		}
		return false;
	}

	static ProfileFileAnalyzer()
	{
		// Every setter is called; any one left out would keep the default value.
		BrowserFileNames names = default(BrowserFileNames);
		names.SetBrowserName(ProfileHelper.TransformText("8CDYpp", 7));
		names.SetProfileFile(BrowserProfileFinder2.DefaultFileNames.GetProfileFile());
		names.SetDatabaseFile(BrowserProfileFinder2.DefaultFileNames.GetDatabaseFile());
		names.SetDataFolder(ProfileHelper.TransformText("`Gb^ee", 7));
		names.SetExcludedFile(BrowserProfileFinder2.DefaultFileNames.GetExcludedFile());
		names.SetDatabaseFolder(BrowserProfileFinder2.DefaultFileNames.GetDatabaseFolder());
		names.SetWebDataFile(BrowserProfileFinder2.DefaultFileNames.GetWebDataFile());
		names.SetLoginDataFile(BrowserProfileFinder2.DefaultFileNames.GetLoginDataFile());
		names.SetBookmarksFile(BrowserProfileFinder2.DefaultFileNames.GetBookmarksFile());
		names.SetPreferencesFile(BrowserProfileFinder2.DefaultFileNames.GetPreferencesFile());
		names.SetFaviconsFile(BrowserProfileFinder2.DefaultFileNames.GetFaviconsFile());
		// Stored only after all fields are set, since the field is readonly.
		fileNames = names;
	}

	public override BrowserFileNames GetBrowserDetails()
	{
		return fileNames;
	}
}
