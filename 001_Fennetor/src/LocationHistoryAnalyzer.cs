/*
 * Recognizes significant-location data: the heuristic lists two file names and adds one SQLite
 * heuristic with three entries, all taken from ProfileHelper.TransformText, and every match is
 * typed SignificantLocations.
 */
using System.Collections.Generic;

using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class LocationHistoryAnalyzer : ProfileBase
{
	internal const string StateModelArchiveName = "StateModel1.archive";

	internal const string CloudDatabaseName = "Cloud.sqlite";

	internal const string LocationEntityName = "ZRTCLLOCATIONMO";

	internal const string LearnedLocationEntityName = "ZRTLEARNEDLOCATIONOFINTERESTMO";

	internal const string LearnedLocationVisitEntityName = "ZRTLEARNEDLOCATIONOFINTERESTVISITMO";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			// DbHeuristics is cast to ICollection so the SQLite heuristic can be added to the
			// file-name heuristic before it is returned.
			ProfileSearchHeuristic profileSearchHeuristic = ProfileSearchHeuristic.CreateFilenameListBased(new string[2]
			{
				ProfileHelper.TransformText("", 7),
				ProfileHelper.TransformText("", 7)
			});
			((ICollection<SQLiteFileHeuristic>)profileSearchHeuristic.DbHeuristics).Add(new SQLiteFileHeuristic(new string[3]
			{
				ProfileHelper.TransformText("", 7),
				ProfileHelper.TransformText("", 7),
				ProfileHelper.TransformText("", 7)
			}));
			return profileSearchHeuristic;
		}
	}

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.SignificantLocations;
	}
}
