/*
 * Locates Foursquare friend data by a SQLite database named friends.db. It also holds that
 * database's table and column names as internal constants.
 */
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class FoursquareAnalyzer : ProfileBase
{
	private const string DatabaseFileName = "friends.db";

	internal const string TableName = "friends";

	internal const string UserIdColumn = "uid";

	internal const string FacebookIdColumn = "facebookId";

	private const string PackageName = "com.example.foursquared";

	/// <summary>
	/// The SQLite heuristic gets the file name plus the strings "friends" and "foursquared.db". How
	/// these are matched is left to SQLiteFileHeuristic.
	/// </summary>
	public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateSqliteFilenameBased("friends.db", new SQLiteFileHeuristic("friends.db", new string[]
		{
			"friends",
			"foursquared.db"
		}));

	public FoursquareAnalyzer()
	{
	}

	protected override ApplicationType GetApplicationType() => ApplicationType.Foursquare;
}
