/// <summary>
/// Searches for a SQLite file named sms.db that has a message table, with both names given as
/// literals, so editing the constants alone leaves the search unchanged. Each match yields a
/// profile with the file's full path, display name and the context's Id; context must implement
/// IKeyAbstraction or the cast throws.
/// </summary>
internal sealed class SmsProfileAnalyzer : FileSystemProfileSource<EvidenceCenter.DataModel.Interfaces.ApplicationProfile>
{
	internal const string SmsDatabaseName = "sms.db";

	internal const string MessageTableName = "message";

	public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic => EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic.CreateSqliteFilenameBased("sms.db", new EvidenceCenter.Base.Analyzers.SQLiteFileHeuristic(new string[] { "message" }));

	protected override EvidenceCenter.DataModel.Interfaces.ApplicationProfile LoadProfile(IVolume context, Fennetor.IO.FileInfo file, Fennetor.IO.DirectoryInfo directory)
	{
		return new EvidenceCenter.DataModel.Interfaces.ApplicationProfile(EvidenceCenter.DataModel.Interfaces.ApplicationType.Sms, this, file.FullName, DisplayName, ((IKeyAbstraction)context).Id, "", true);
	}
}
