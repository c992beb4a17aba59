using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal abstract class SqliteProfileBase : ProfileNameBase
{
	internal abstract string SqliteFileName();

	protected abstract string ProfileKey();

	public sealed override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateSqliteFilenameBased(GetProfileName(), new SQLiteFileHeuristic(SqliteFileName(), null));

	public sealed override AnalyzerVersion Version => new AnalyzerVersion
	{
		Major = 11,
		Minor = 3,
		Build = 1,
		Version = 0
	};

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.BluetoothDevices;
	}
}
