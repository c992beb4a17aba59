/// <summary>
/// Finds mail recents profiles by filename alone and names each one after its containing folder.
/// </summary>
internal sealed class MailRecentsAnalyzer : MailProfileSearcherBase {
    private const string RecentsFileName = "MailRecents-v4.abcdmr";
    
    public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic {
        get {
            // This is a filename-only heuristic, with no SQLite check and no header bytes added.
            return EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 3));
        }
    }
    
    public override EvidenceCenter.Base.MailClientType GetMailClientType() {
        return EvidenceCenter.Base.MailClientType.MailRecents;
    }
    
    protected override string GetDisplayName(Fennetor.IO.FileInfo fileInfo, Fennetor.IO.DirectoryInfo directory) {
        // The folder name is used rather than the file name, so differently placed copies of one
        // file get different names.
        return ((System.IO.FileSystemInfo)directory).Name;
    }
}
