/*
 * Matches directories named app_graph_service_cache and yields one Facebook Messenger profile for
 * each match. EnumerateProfiles2 is an iterator, so its check runs only when the result is
 * enumerated.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using Fennetor.Core;

using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Base;


internal sealed class GraphServiceCacheAnalyzer : ProfileSearcherBase<ApplicationProfile>
{
	private const string CacheDirectoryName = "app_graph_service_cache";

	public override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 380,
		Minor = 0,
		Revision = 0,
		Build = 29,
		Version = 1
	};

	public GraphServiceCacheAnalyzer()
	{
	}

	/// <summary>
	/// Only directory.Name is read; paths, depth, profiles and options go unused. A directory that
	/// does not match yields an empty sequence.
	/// </summary>
	protected override IEnumerable<ApplicationProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (NameMatcher.AreEqual("app_graph_service_cache", directory.Name))
		{
			// The profile records the directory's full path and the volume's Id, with DisplayName
			// passed twice and false as the last argument.
			yield return new ApplicationProfile(ApplicationType.FacebookMessenger, this, directory.FullName, DisplayName, context.Id, DisplayName, false);
		}
	}
}
