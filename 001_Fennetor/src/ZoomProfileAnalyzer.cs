/*
 * Yields one Zoom profile rooted at the directory when its name matches the text from
 * ProfileHelper.TransformText, and nothing for any other directory.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class ZoomProfileAnalyzer : ProfileSearcherBase<ApplicationProfile>
{
	public override AnalyzerVersion Version
	{
		get
		{
			// A new version object with fixed parts is built on every read.
			return new AnalyzerVersion
			{
				Major = 5,
				Minor = 10,
				Revision = 6,
				Version = 6331
			};
		}
	}

	protected override IEnumerable<ApplicationProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int level, IList<IProfile> profiles, ITaskLogger options)
	{
		if (!NameMatcher.AreEqual(directory.Name, ProfileHelper.TransformText("", 9)))
		{
			yield break;
		}
		yield return new ApplicationProfile(ApplicationType.Zoom, this, directory.FullName, DisplayName);
	}
}
