/*
 * Matches profiles solely by the file name memo.db, with no SQLite content check, and reports
 * KakaoTalk as the application type.
 */
using System.Runtime.CompilerServices;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class MemoAnalyzer : ProfileBase
{
	private const string DatabaseFileName = "memo.db";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			return ProfileSearchHeuristic.CreateFilenameBased("memo.db");
		}
	}

	[SpecialName]
	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.KakaoTalk;
	}
}
