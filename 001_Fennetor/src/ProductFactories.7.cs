using Fennetor.B.Acquisition.Contracts;
using Fennetor.B.Analysis.Contracts;
using Fennetor.B.Cloud.Contracts;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;

public static partial class ProductFactories
{
	private sealed partial class ComponentBuilder
	{
		internal bool IsSmallerThanThreshold(Entry entry)
		{
			return entry.l < ProductFactories.Code100000;
		}

		internal bool IsNotMarked(Entry entry)
		{
			return !entry.c;
		}

		internal bool IsSpecificAnalysisType(Entry entry)
		{
			return entry.b == AnalysisType.TargetingOrMalware;
		}
	}

	private sealed class ProfileMatcher
	{
		public DataProfileType ProfileType;

		internal bool MatchesProfile(Entry entry)
		{
			return entry.x == ProfileType;
		}
	}
}
