/// <summary>
/// Finds YSC data profiles through one filename heuristic plus the SQLite header bytes, and gives
/// every profile the same fixed display name. Both strings in that filename rule come from
/// TransformText with key 16.
/// </summary>
internal sealed class YscDataAnalyzer : MailProfileSearcherBase {
    internal const string DataFolderName = "YSCData";
    
    internal const string FileExtension = ".sqlite";
    
    public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic {
        get {
            int stringKey = 16;
            // The heuristic starts empty. One two-argument filename rule is then added to
            // FilenameHeuristics, and the SQLite header is added to Headers.
            EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic profileSearchHeuristic = new EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic();
            ((System.Collections.Generic.ICollection<EvidenceCenter.Base.Analyzers.FilenameHeuristic>)profileSearchHeuristic.FilenameHeuristics).Add(new EvidenceCenter.Base.Analyzers.FilenameHeuristic(ProfileHelper.TransformText("", stringKey), ProfileHelper.TransformText("", stringKey)));
            ((System.Collections.Generic.ICollection<byte[]>)profileSearchHeuristic.Headers).Add(SqliteHeaderCheck.SqliteHeader);
            return profileSearchHeuristic;
        }
    }
    
    public override EvidenceCenter.Base.MailClientType GetMailClientType() {
        return EvidenceCenter.Base.MailClientType.YscData;
    }
    
    protected override string GetDisplayName(Fennetor.IO.FileInfo fileInfo, Fennetor.IO.DirectoryInfo directory) {
        // The file and folder are ignored, so all profiles from this analyzer share the base
        // DisplayName.
        return DisplayName;
    }
}
