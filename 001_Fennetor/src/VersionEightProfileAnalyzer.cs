using Fennetor.IO;
using EvidenceCenter.Base;

internal sealed class VersionEightProfileAnalyzer : BrowserProfileFinder2
{
	private static readonly BrowserFileNames fileNames;

	protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
	{
		if (NameMatcher.AreEqual(fileNames.f(), file.Name))
		{
			return SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("}qvh!b>em^cfe!;^qpb", 0), new string[1] { ProfileHelper.TransformText("<<5>?#y", 0) }, options);
		}
		return false;
	}

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 8,
		Minor = 5,
		Build = 221,
		Version = 0
	};

	public override BrowserFileNames GetBrowserDetails()
	{
		return fileNames;
	}

	static VersionEightProfileAnalyzer()
	{
		BrowserFileNames names = default(BrowserFileNames);
		names.u(ProfileHelper.TransformText("Baidu", 13));
		names.f(ProfileHelper.TransformText("\"', ks}xx{!k8qoz{i||\"", 13));
		names.q(BrowserProfileFinder2.DefaultFileNames.q());
		names.b(ProfileHelper.TransformText("#4<='1!m!<&k1):c+82-;", 13));
		names.m(BrowserProfileFinder2.DefaultFileNames.m());
		names.x(BrowserProfileFinder2.DefaultFileNames.x());
		names.i(ProfileHelper.TransformText("883!1>2o3'!)=)9!5o#082);", 13));
		names.t(ProfileHelper.TransformText("<$;.8;).o7=&5", 13));
		names.e(BrowserProfileFinder2.DefaultFileNames.e());
		names.p(ProfileHelper.TransformText("396$<#1>", 13));
		names.a(BrowserProfileFinder2.DefaultFileNames.a());
		fileNames = names;
	}
}
