using Fennetor.IO;

internal sealed class ProfileFileAnalyzer : BrowserProfileFinder2
{
	private static readonly BrowserFileNames fileNames;

	protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
	{
		if (this.IsProfileFile(file, options))
		{
			return BrowserProfileFinder2.HasAnyFile(directory);
		}
		return false;
	}

	static ProfileFileAnalyzer()
	{
		BrowserFileNames names = default(BrowserFileNames);
		names.u(ProfileHelper.TransformText("8CDYpp", 7));
		names.f(BrowserProfileFinder2.DefaultFileNames.f());
		names.q(BrowserProfileFinder2.DefaultFileNames.q());
		names.b(ProfileHelper.TransformText("`Gb^ee", 7));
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
