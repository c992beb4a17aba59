/*
 * Declares a filename-based analyzer for the Tinder application type. It supplies a fixed profile
 * name, no profile label and its version numbers, and leaves the search itself to the base
 * analyzer.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using System;

internal sealed class Tinder2SqliteAnalyzer : BaseApplicationProfileAnalyzer
{
	private const string DatabaseFileName = "Tinder2.sqlite";

	protected override string GetProfileName(IVolume context, FileInfo file)
	{
		// The same profile name is returned for every volume and file, so the arguments are not
		// consulted.
		return ProfileHelper.TransformText("", 18);
	}

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			// A new heuristic is created on each read, keyed only on a file name.
			return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 15));
		}
	}

	protected override string GetProfileLabel(FileInfo file)
	{
		// A null label means no per-file label is supplied for these profiles.
		return null;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 5U,
				Minor = 2U,
				Build = 0U,
				Version = 1U
			};
		}
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.Tinder;
	}
}
