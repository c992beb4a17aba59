/*
 * Marks files picked out by file name as Messaging profiles. The base analyzer does the search and
 * loading, while this class supplies the heuristic, a fixed version and the application type.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class MessagingAnalyzer2 : BaseApplicationProfileAnalyzer
{
	private const string p = "Messaging.sqlite";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			int schar = 17;
			return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("22e", schar));
		}
	}

	protected override string GetProfileLabel(FileInfo file)
	{
		// This returns null as the label, where the sibling analyzers return the empty string.
		return null;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 4,
				Minor = 6,
				Build = 1,
				Version = 1
			};
		}
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.Messaging;
	}
}
