/// <summary>
/// Finds recents profiles by a filename rule and also registers the SQLite header bytes on the same
/// heuristic.
/// </summary>
internal sealed class RecentsAnalyzer : MailProfileSearcherBase {
    private const string RecentsFileName = "Recents";
    
    public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic {
        get {
            int stringKey = 0;
            // Key 0 supplies the filename. The header signature is then added to Headers alongside
            // that filename rule.
            EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic profileSearchHeuristic = EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", stringKey));
            ((System.Collections.Generic.ICollection<byte[]>)profileSearchHeuristic.Headers).Add(SqliteHeaderCheck.SqliteHeader);
            return profileSearchHeuristic;
        }
    }
    
    public override EvidenceCenter.Base.MailClientType GetMailClientType() {
        return EvidenceCenter.Base.MailClientType.Recents;
    }
}
