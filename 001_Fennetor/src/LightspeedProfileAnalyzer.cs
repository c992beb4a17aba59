using Fennetor.IO;
using System;
using System.Globalization;

using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class LightspeedProfileAnalyzer : TypedProfileBase<ApplicationProfile>
{
	internal const string UserDatabasesFolder = "lightspeed-userDatabases";

	private const string FilePrefix = "lightspeed-";

	private const string FileExtension = ".db";

	private const string ShareExtensionName = "shareextension";

	private const string SessionlessName = "sessionless";

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 335,
				Minor = 1,
				Build = 5471
			};
		}
	}

	private static string GetAccountId(string fileName)
	{
		string text = NameMatcher.p(NameMatcher.a(fileName, ProfileHelper.TransformText("", 3), StringComparison.InvariantCulture), ProfileHelper.TransformText("", 3), StringComparison.InvariantCulture);
		if (long.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out _))
		{
			return text;
		}
		return fileName;
	}
}
