/*
 * Turns the profile catalogue in ProductFactories into analyzer lists and search strategies.
 * GetFilteredAnalyzers lists every profile except code 414 and can keep only entries whose module
 * is enabled and that fit the requested operating systems. FilterAnalyzers maps option records to
 * catalogue entries by id and keeps those whose module is enabled, optionally also filtered by id
 * and analysis type; GetAnalyzerIds returns only their codes. Each PartitionProfileIds overload
 * feeds the entry-based one, which builds strategies, keeps one per runtime type and sorts them
 * into folder and other lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core;
using Fennetor.Core.Logging;

public static class AnalyzerFilter
{

	private static bool HasModule(ProductFactories.Entry entry)
	{
		return AppServices.FeaturesManager.HasModule(entry.Module);
	}

	/// <summary>
	/// Mounted entries are always rejected. The operating-system check is skipped for the listed
	/// iPhone histories, for an empty array, or when any requested value is Multiple. Last, a
	/// source is built only to see whether it is non-null.
	/// </summary>
	private static bool IsApplicable(ProductFactories.Entry entry, params OperatingSystems[] operatingSystems)
	{
		if (entry.AnalysisType == AnalysisType.Mounted)
		{
			return false;
		}
		if (!IsSpecialHistory(entry) && operatingSystems.Length != 0 && AreSpecific(operatingSystems) && ExcludesAll(entry, operatingSystems))
		{
			return false;
		}
		return entry.CreateSource() != null;
	}

	private static bool IsSpecialHistory(ProductFactories.Entry entry)
	{
		switch (entry.HistoryType)
		{
		case EvidenceCenter.Base.HistoryType.IPhoneBackupCloudDrive:
		case EvidenceCenter.Base.HistoryType.IPhoneNative:
		case EvidenceCenter.Base.HistoryType.IPhoneNativeCloudDrive:
		case EvidenceCenter.Base.HistoryType.IPhoneBackupAllDomains:
		case EvidenceCenter.Base.HistoryType.IPhoneLegacyBackup:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Any Multiple in the array makes this false.
	/// </summary>
	private static bool AreSpecific(OperatingSystems[] operatingSystems)
	{
		return operatingSystems.All((OperatingSystems r) => r != OperatingSystems.Multiple);
	}

	/// <summary>
	/// Bitwise test: true only when no requested value shares a flag bit with the entry's flags, so
	/// one overlapping value is enough to keep the entry.
	/// </summary>
	private static bool ExcludesAll(ProductFactories.Entry entry, params OperatingSystems[] operatingSystems)
	{
		return operatingSystems.All((OperatingSystems r) => (r & entry.OperatingSystems) == 0);
	}

	public static IEnumerable<ProductFactories.Entry> GetFilteredAnalyzers(bool checkApplicability, params OperatingSystems[] operatingSystems)
	{
		// The query is deferred, so the catalogue is read only when the caller enumerates the
		// result.
		IEnumerable<ProductFactories.Entry> entries = from r in ProductFactories.FilterProfiles(true)
			where r.Code != 414
			select r;
		if (checkApplicability)
		{
			entries = from r in entries
				where HasModule(r) && IsApplicable(r, operatingSystems)
				select r;
		}
		return entries;
	}

	public static IEnumerable<int> GetAnalyzerIds(IEnumerable<EvidenceCenter.Base.DataModel.Options.AnalyzerType> analyzers, Predicate<int> idFilter = null, Predicate<AnalysisType> typeFilter = null)
	{
		return from entry in FilterAnalyzers(analyzers, idFilter, typeFilter)
			select entry.Code;
	}

	private static IEnumerable<ProductFactories.Entry> FilterAnalyzers(IEnumerable<EvidenceCenter.Base.DataModel.Options.AnalyzerType> analyzers, Predicate<int> idFilter = null, Predicate<AnalysisType> typeFilter = null)
	{
		// The id filter runs on option records before lookup, so rejected ids are never resolved.
		if (idFilter != null)
		{
			analyzers = from analyzer in analyzers
				where idFilter(analyzer.AnalyzerId)
				select analyzer;
		}
		IEnumerable<ProductFactories.Entry> entries = from analyzer in analyzers
			select ProductFactories.FindProfile(analyzer.AnalyzerId);
		if (typeFilter != null)
		{
			return from entry in entries
				where HasModule(entry) && typeFilter(entry.AnalysisType)
				select entry;
		}
		return from entry in entries
			where HasModule(entry)
			select entry;
	}

	public static void PartitionProfileIds(IEnumerable<EvidenceCenter.Base.DataModel.Options.AnalyzerType> analyzers, IBasicLogger logger, out List<IProfileSearchStrategy> folderProfiles, out List<IProfileSearchStrategy> otherProfiles)
	{
		PartitionProfileIds(FilterAnalyzers(analyzers), logger, out folderProfiles, out otherProfiles);
	}

	public static void PartitionProfileIds(IEnumerable<int> analyzerIds, IBasicLogger logger, out List<IProfileSearchStrategy> folderProfiles, out List<IProfileSearchStrategy> otherProfiles)
	{
		PartitionProfileIds(ProductFactories.ResolveProfiles(analyzerIds), logger, out folderProfiles, out otherProfiles);
	}

	/// <summary>
	/// Lazily builds one strategy per entry; Mounted entries are skipped, and entries whose source
	/// cannot be created are traced with their name and code and dropped.
	/// </summary>
	private static IEnumerable<Tuple<IProfileSearchStrategy, ProductFactories.Entry>> EnumerateProfiles(this IEnumerable<ProductFactories.Entry> entries, IBasicLogger logger)
	{
		foreach (ProductFactories.Entry entry in entries)
		{
			if (entry.AnalysisType == AnalysisType.Mounted)
			{
				continue;
			}
			IProfileSearchStrategy profile = entry.CreateSource();
			if (profile == null)
			{
				logger.Trace(ProfileHelper.TransformText("", 9), entry.Name, entry.Code);
				continue;
			}
			yield return Tuple.Create(profile, entry);
		}
	}

	public static void PartitionProfileIds(IEnumerable<ProductFactories.Entry> entries, IBasicLogger logger, out List<IProfileSearchStrategy> folderProfiles, out List<IProfileSearchStrategy> otherProfiles)
	{
		// ToLookup enumerates everything at once, so the per-entry traces happen here. Entries are
		// grouped by the strategy's runtime type, so two entries producing the same type yield one
		// group.
		ILookup<Type, Tuple<IProfileSearchStrategy, ProductFactories.Entry>> lookup = EnumerateProfiles(entries, logger).ToLookup((Tuple<IProfileSearchStrategy, ProductFactories.Entry> kOd) => kOd.Item1.GetType());
		otherProfiles = new List<IProfileSearchStrategy>();
		folderProfiles = new List<IProfileSearchStrategy>();
		foreach (IGrouping<Type, Tuple<IProfileSearchStrategy, ProductFactories.Entry>> group in lookup)
		{
			// Only the first strategy of each group is kept; the other entries in the group
			// contribute only their Source strings.
			IProfileSearchStrategy profile = group.First().Item1;
			logger.Trace(ProfileHelper.TransformText("CWSY_hDlW1\u0094њܑؖ", 12), ((IProfileSearcher)profile).DisplayName, ((IProfileTypeInfo)profile).Version);
			IExtraInfoProvider provider = profile as IExtraInfoProvider;
			if (provider != null)
			{
				IReadOnlyCollection<string> sources = group.Select((Tuple<IProfileSearchStrategy, ProductFactories.Entry> x) => x.Item2.Source).ToList();
				// Null or empty sources are dropped before Load.
				provider.GetHandle().Load(sources.Where((string x) => !string.IsNullOrEmpty(x)));
			}
			if (((IProfileTypeInfo)profile).ProfileIsFolder())
			{
				folderProfiles.Add(profile);
			}
			else
			{
				otherProfiles.Add(profile);
			}
		}
	}
}
