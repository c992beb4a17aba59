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
			return new AnalyzerVersion
			{
				Major = 5,
				Minor = 10,
				Revision = 6,
				Version = 6331
			};
		}
	}

	protected override IEnumerable<ApplicationProfile> EnumerateProfiles2(IVolume A_0, DirectoryInfo A_1, IList<string> A_2, int A_3, IList<IProfile> A_4, ITaskLogger A_5)
	{
		if (!NameMatcher.AreEqual(A_1.Name, ProfileHelper.TransformText("", 9)))
		{
			yield break;
		}
		yield return new ApplicationProfile(ApplicationType.Zoom, this, A_1.FullName, DisplayName);
	}
}
