/// <summary>
/// Reports message-body SQLite databases, using a heuristic built from key-1 text and a single
/// fixed display name for every profile.
/// </summary>
internal sealed class MessageBodyAnalyzer : MailProfileSearcherBase {
    private const string DatabaseExtension = ".db";
    
    private const string MessageBodyTable = "ZYOMESSAGEBODY";
    
    public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic {
        get {
            // Null is passed as the first argument here, where MailCacheAnalyzer passes text from
            // TransformText.
            return EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic.CreateSqliteFilenameBased((string)null, ProfileHelper.TransformText("", 1), new EvidenceCenter.Base.Analyzers.SQLiteFileHeuristic(ProfileHelper.TransformText("", 1), (System.Collections.Generic.IEnumerable<string>)null));
        }
    }
    
    public override EvidenceCenter.Base.MailClientType GetMailClientType() {
        return EvidenceCenter.Base.MailClientType.MessageBody;
    }
    
    protected override string GetDisplayName(Fennetor.IO.FileInfo fileInfo, Fennetor.IO.DirectoryInfo directory) {
        return DisplayName;
    }
}
