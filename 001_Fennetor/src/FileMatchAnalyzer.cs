/*
 * Identifies a messaging database for the dating messenger application type by requiring two
 * checks on the candidate file to pass, and reports the analyzer version.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using System;

internal sealed class FileMatchAnalyzer : MessagesDatabaseAnalyzerBase
{
	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 293U,
				Minor = 0U,
				Revision = 0U,
				Version = 18U
			};
		}
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.DatingMessenger;
	}

	/// <summary>
	/// The checks short-circuit: GetFilePath runs only when the file-name match succeeds, and
	/// profileName comes from that first call.
	/// </summary>
	protected override bool MatchesDatabase(FileInfo file, ITaskLogger options, out string profileName)
	{
		return MessagesDatabaseAnalyzerBase.MatchesFileName(file, options, out profileName) && MessagesDatabaseAnalyzerBase.GetFilePath(file);
	}
}
