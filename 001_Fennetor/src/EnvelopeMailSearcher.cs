
/*
 * Finds Envelope mail profiles. It picks SQLite files by the transformed name mail.db. A SQLite
 * heuristic, given the transformed text envelope, then checks each file, and every match reports
 * the Envelope client type.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;


internal sealed class EnvelopeMailSearcher : MailProfileSearcherBase
{
    private const string DatabaseFileName = "mail.db";
    internal const string EnvelopeName = "envelope";


    /// <summary>
    /// Both strings go through TransformText with argument 1 before matching.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic =>
        ProfileSearchHeuristic.CreateSqliteFilenameBased(
            ProfileHelper.TransformText("mail.db", 1), new SQLiteFileHeuristic(new[] { ProfileHelper.TransformText("envelope", 1) }));


    public override MailClientType GetMailClientType() => MailClientType.Envelope;


    public override AnalyzerVersion Version => new AnalyzerVersion
    {
        Major = 6,
        Minor = 4,
        Build = 7,
        Version = 1,
    };
}
