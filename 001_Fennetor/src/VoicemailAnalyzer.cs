/*
 * Picks out files by file name and reports them as Voicemail profiles with an empty label. The
 * base analyzer does the loading, and this class declares no Version of its own.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class VoicemailAnalyzer : BaseApplicationProfileAnalyzer
{
	private const string p = "voicemail.db";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			int schar = 3;
			return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("22e", schar));
		}
	}

	protected override string GetProfileLabel(FileInfo file)
	{
		return string.Empty;
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.Voicemail;
	}
}
