/*
 * Holds process-wide service instances, settings and mapping delegates in static members that
 * other code assigns and then reads. Nothing here creates those services, so each getter returns
 * null until it is set, and helpers that dereference them throw until then. The secondary,
 * thumbnail and archive stores fall back to the primary store, and analysis values fall back to
 * fixed defaults when no settings object is assigned.
 */
using System;
using System.Text;
using Fennetor.Core;
using Fennetor.Core.Analyzers;
using EvidenceCenter.Base;

public static class AppServices
{
	private static ITaskLogger primaryStore;

	private static ITaskLogger secondaryStore;

	private static ITaskLogger thumbnailStore;

	private static ITaskLogger archiveStore;

	private static IHistoryRecord currentSession;

	private static ITaskScheduler catalog;

	private static IExportWriter repository;

	private static IDatabaseManager services;

	private static IFeaturesManager featuresManager;

	private static IKeyAbstractionFactory featureCatalog;

	private static Guid instanceId;

	private static string settingsPath;

	public static Func<IProfile, IProfileSearchStrategy> ProfileMapper;

	public static Func<IProfileSearchStrategy, IProfileOperation> ResultMapper;

	public static IAnalysisSettings AnalysisSettings;

	public static ITaskLogger PrimaryStore
	{
		get { return primaryStore; }
		set { primaryStore = value; }
	}

	/// <summary>
	/// Reading falls back to PrimaryStore while no separate store is set, so assigning null
	/// restores that fallback; the same holds for the thumbnail and archive stores.
	/// </summary>
	public static ITaskLogger SecondaryStore
	{
		get { return secondaryStore ?? PrimaryStore; }
		set { secondaryStore = value; }
	}

	public static ITaskLogger ThumbnailStore
	{
		get { return thumbnailStore ?? PrimaryStore; }
		set { thumbnailStore = value; }
	}

	public static ITaskLogger ArchiveStore
	{
		get { return archiveStore ?? PrimaryStore; }
		set { archiveStore = value; }
	}

	public static IHistoryRecord CurrentSession
	{
		get { return currentSession; }
		set { currentSession = value; }
	}

	public static ITaskScheduler Catalog
	{
		get { return catalog; }
		set { catalog = value; }
	}

	public static IExportWriter Repository
	{
		get { return repository; }
		set { repository = value; }
	}

	public static IDatabaseManager Services
	{
		get { return services; }
		set { services = value; }
	}

	public static IFeaturesManager FeaturesManager
	{
		get { return featuresManager; }
		set { featuresManager = value; }
	}

	public static IKeyAbstractionFactory FeatureCatalog
	{
		get { return featureCatalog; }
		set { featureCatalog = value; }
	}

	/// <summary>
	/// Each filter getter reads one session from Services at call time, so it throws
	/// NullReferenceException while Services is unset.
	/// </summary>
	public static IDatabaseSession GetPrimaryFilter() => Services.Index;

	public static IDatabaseSession GetSecondaryFilter() => Services.Staging;

	public static IDatabaseSession GetEvidenceFilter() => Services.Secondary;

	public static IDatabaseSession GetTimelineFilter() => Services.Temporary;

	public static IDatabaseSession GetMediaFilter() => Services.Cache;

	public static IDatabaseSession GetHashFilter() => Services.Archive;

	public static IDatabaseSession GetNetworkFilter() => Services.Primary;

	public static IDatabaseSession GetCacheFilter() => Services.Search;

	public static IDatabaseSession GetDocumentFilter() => Services.Backup;

	/// <summary>
	/// Throws NullReferenceException while CurrentSession is unset.
	/// </summary>
	public static int CurrentSessionId => CurrentSession.Id;

	public static Guid InstanceId
	{
		get { return instanceId; }
		set { instanceId = value; }
	}

	public static string SettingsPath
	{
		get { return settingsPath; }
		set { settingsPath = value; }
	}

	public static bool IsSettingsPathSet() => !string.IsNullOrEmpty(SettingsPath);

	/// <summary>
	/// Returns null instead of throwing when no ProfileMapper is assigned; otherwise it passes on
	/// the delegate's result unchanged. MapResult follows the same rule with ResultMapper.
	/// </summary>
	public static IProfileSearchStrategy MapProfile(IProfile profile)
	{
		if (ProfileMapper == null)
		{
			return null;
		}
		return ProfileMapper(profile);
	}

	public static IProfileOperation MapResult(IProfileSearchStrategy strategy)
	{
		if (ResultMapper == null)
		{
			return null;
		}
		return ResultMapper(strategy);
	}

	/// <summary>
	/// With no AnalysisSettings, small images are ignored and MinImageSize reads 1024.
	/// </summary>
	public static bool IgnoreSmallImages => AnalysisSettings?.IgnoreSmallImages ?? true;

	public static int MinImageSize => AnalysisSettings?.MinImageSize ?? 1024;

	/// <summary>
	/// Uses the configured encoding whenever a settings object exists, and UTF-8 only when
	/// AnalysisSettings is null.
	/// </summary>
	public static Encoding DefaultEncoding()
	{
		{
			if (AnalysisSettings != null)
			{
				return AnalysisSettings.DefaultEncoding;
			}
			return Encoding.UTF8;
		}
	}
}
