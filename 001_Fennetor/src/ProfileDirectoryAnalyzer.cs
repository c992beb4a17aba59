using Fennetor.IO;

internal sealed class ProfileDirectoryAnalyzer : BrowserProfileFinder2
{
	private static readonly BrowserFileNames fileNames;

	protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
	{
		if (this.IsProfileFile(file, options))
		{
			return BrowserProfileFinder2.HasValidDatabase(directory);
		}
		return false;
	}

	static ProfileDirectoryAnalyzer()
	{
		BrowserFileNames names = default(BrowserFileNames);
		names.u(ProfileHelper.TransformText("07-Ggj", 12));
		names.f(BrowserProfileFinder2.DefaultFileNames.f());
		names.q(BrowserProfileFinder2.DefaultFileNames.q());
		names.b(ProfileHelper.TransformText("(=\"g4.!-x*8#<", 12));
		names.m(BrowserProfileFinder2.DefaultFileNames.m());
		names.x(BrowserProfileFinder2.DefaultFileNames.x());
		names.i(BrowserProfileFinder2.DefaultFileNames.i());
		names.t(BrowserProfileFinder2.DefaultFileNames.t());
		names.e(BrowserProfileFinder2.DefaultFileNames.e());
		names.p(BrowserProfileFinder2.DefaultFileNames.p());
		names.a(BrowserProfileFinder2.DefaultFileNames.a());
		fileNames = names;
	}

	public override BrowserFileNames GetBrowserDetails()
	{
		return fileNames;
	}
}
