/*
 * Identifies a SQLite database by a file name taken from ProfileHelper.TransformText and by its
 * ZSOURCE and ZOBJECT tables, and reports it as the SqliteDatabase kind.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class Pond : ProfileNameBase
{
    internal const string SourceTable = "ZSOURCE";
    internal const string ObjectTable = "ZOBJECT";

    protected override string GetProfileName()
    {
        // The second argument is 18, where Marsh passes 9, so the two give different profile
        // names; the heuristic below calls this method on every get.
        return ProfileHelper.TransformText("", 18);
    }
    
    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            return ProfileSearchHeuristic.CreateSqliteFilenameBased(GetProfileName(),
                new SQLiteFileHeuristic(new string[] { SourceTable, ObjectTable }));
        }
    }

    public override AnalyzerVersion Version
    {
        get { return new AnalyzerVersion() { Major = 11, Minor = 3, Build = 1, Version = 0 }; }
    }

    protected override ProfileKind3 GetRegistryReader()
    {
        return ProfileKind3.SqliteDatabase;
    }
}
