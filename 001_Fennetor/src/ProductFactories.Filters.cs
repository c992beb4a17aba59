/*
 * Small predicates that each test one field of an Entry. ProfileMatcher compares against whatever
 * ProfileType was assigned to it before the call.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;

public static partial class ProductFactories
{
	private sealed partial class ComponentBuilder
	{
		internal bool IsSmallerThanThreshold(Entry entry)
		{
			return entry.Code < ProductFactories.Code100000;
		}

		internal bool IsNotMarked(Entry entry)
		{
			return !entry.IsMarked;
		}

		internal bool IsSpecificAnalysisType(Entry entry)
		{
			return entry.AnalysisType == AnalysisType.TargetingOrMalware;
		}
	}

	private sealed class ProfileMatcher
	{
		public DataProfileType ProfileType;

		internal bool MatchesProfile(Entry entry)
		{
			return entry.ProfileType == ProfileType;
		}
	}
}
