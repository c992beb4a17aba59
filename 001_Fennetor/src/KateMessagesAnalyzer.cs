/*
 * Identifies a profile by locating a SQLite file named kate.db through the base analyzer's search
 * heuristic. It then names the profile from the volume's disk information, labels it with the file
 * name, and reports KateMobile as the application type.
 */
using System.Runtime.CompilerServices;
using Fennetor.Core.DataModel.Disk;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class KateMessagesAnalyzer : BaseApplicationProfileAnalyzer
{
	private const string DatabaseFileName = "kate.db";

	internal const string MessagesTableName = "messages";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			return ProfileSearchHeuristic.CreateSqliteFilenameBased("kate.db", new SQLiteFileHeuristic("kate.db", null));
		}
	}

	protected override string GetProfileName(IVolume context, FileInfo file)
	{
		return KateMessagesAnalyzer.BuildProfileName(file, context);
	}

	private static string BuildProfileName(FileSystemInfo fileTargetSnapshot, IVolume context)
	{
		// With no disk information, the file name alone becomes the profile name.
		IDiskInformation idiskInformation = context.GetDiskInformation();
		if (idiskInformation == null)
		{
			return fileTargetSnapshot.Name;
		}
		string text = idiskInformation.DisplayName;
		// A blank or whitespace display name falls back to the file name.
		if (string.IsNullOrWhiteSpace(text))
		{
			text = fileTargetSnapshot.Name;
		}
		string phoneNumber = idiskInformation.PhoneNumber;
		string result;
		// The phone number is appended only when it is present and NameMatcher does not find it
		// equal to the name; for example, name Work and phone +100 give Work_+100_, with a
		// trailing underscore.
		if (string.IsNullOrWhiteSpace(phoneNumber) || NameMatcher.AreEqual(phoneNumber, text))
		{
			result = text;
		}
		else
		{
			result = string.Concat(new string[]
			{
				text,
				"_",
				phoneNumber,
				"_"
			});
		}
		return result;
	}

	protected override string GetProfileLabel(FileInfo fileTargetSnapshot)
	{
		return fileTargetSnapshot.Name;
	}

	[SpecialName]
	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.KateMobile;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 86,
				Minor = 1,
				Build = 0,
				Version = 1
			};
		}
	}
}
