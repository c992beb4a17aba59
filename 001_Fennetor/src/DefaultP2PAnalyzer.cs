/*
 * Specializes the SQLite artifact profile base by supplying its target file name through
 * ProfileHelper.TransformText and reporting analyzer version 1.0.1, version 1.
 */
using System;
using EvidenceCenter.Analyzers.P2P;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class DefaultP2PAnalyzer : SqliteArtifactProfileBase
{
	protected override string GetFileName()
	{
		return ProfileHelper.TransformText("", 15);
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 1,
				Minor = 0,
				Revision = 1,
				Version = 1
			};
		}
	}
}
