/*
 * Yields one IPhoneFacebookMessengerLS profile per lightspeed database that passes the name and
 * folder checks. Each profile is labelled with a numeric account id taken from the file name, or
 * with the whole name when none parses.
 */
using Fennetor.IO;
using System;
using System.Collections.Generic;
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

	/// <summary>
	/// Strips a TransformText marker with TrimMarker and keeps the text before its last occurrence.
	/// That text is used only if long.TryParse succeeds under NumberStyles.None, which rejects
	/// signs, spaces and separators such as "-12" or "1,2".
	/// </summary>
	private static string GetAccountId(string fileName)
	{
		string text = NameMatcher.TextBeforeLast(NameMatcher.TrimMarker(fileName, ProfileHelper.TransformText("", 3), StringComparison.InvariantCulture), ProfileHelper.TransformText("", 3), StringComparison.InvariantCulture);
		if (long.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out _))
		{
			return text;
		}
		return fileName;
	}

	/// <summary>
	/// One profile for each lightspeed-ACCOUNT.db in the user databases folder; the share
	/// extension's and the sessionless databases are no accounts.
	/// </summary>
	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo folder, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		string fileName = file.Name;
		// Prefix and extension are compared ignoring case, so "LIGHTSPEED-7.DB" passes this check.
		if (!fileName.StartsWith(FilePrefix, StringComparison.OrdinalIgnoreCase) || !fileName.EndsWith(FileExtension, StringComparison.OrdinalIgnoreCase))
		{
			yield break;
		}
		// A null folder is rejected before its name is read, and only the file's immediate folder
		// is compared.
		if (folder == null || !string.Equals(folder.Name, UserDatabasesFolder, StringComparison.OrdinalIgnoreCase))
		{
			yield break;
		}
		if (fileName.IndexOf(ShareExtensionName, StringComparison.OrdinalIgnoreCase) >= 0 || fileName.IndexOf(SessionlessName, StringComparison.OrdinalIgnoreCase) >= 0)
		{
			yield break;
		}
		yield return new ApplicationProfile(ApplicationType.IPhoneFacebookMessengerLS, this, file.FullName, GetAccountId(fileName));
	}
}
