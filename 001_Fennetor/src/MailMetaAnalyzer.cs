/// <summary>
/// Reports SQLite-based mail metadata profiles with a heuristic built from key-3 text. It keeps the
/// base display-name behaviour because it does not override GetDisplayName.
/// </summary>
internal sealed class MailMetaAnalyzer : MailProfileSearcherBase {
    internal const string MetaFolderName = "MailMeta";
    
    public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic {
        get {
            // Null is passed as the SQLiteFileHeuristic's string sequence, where MailCacheAnalyzer
            // passes a one-element array.
            return new EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic(ProfileHelper.TransformText("", 3), new EvidenceCenter.Base.Analyzers.SQLiteFileHeuristic(ProfileHelper.TransformText("", 3), (System.Collections.Generic.IEnumerable<string>)null));
        }
    }
    
    public override EvidenceCenter.Base.MailClientType GetMailClientType() {
        return EvidenceCenter.Base.MailClientType.MailMeta;
    }
}
