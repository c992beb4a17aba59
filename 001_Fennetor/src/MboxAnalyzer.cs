/// <summary>
/// Finds mbox profiles through two filename rules and gives each one a display name taken from
/// either the file or its folder. GetDisplayName uses the file's own name only when its extension
/// matches the key-8 text, and falls back to the containing folder otherwise.
/// </summary>
internal sealed class MboxAnalyzer : MailProfileSearcherBase {
    private const string MboxFolderName = "mbox";
    
    private const string MboxExtension = ".mbox";
    
    public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic {
        get {
            // Two filename heuristics are added: the first passes only one value, and the second
            // passes null first and the text second.
            EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic profileSearchHeuristic = new EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic();
            ((System.Collections.Generic.ICollection<EvidenceCenter.Base.Analyzers.FilenameHeuristic>)profileSearchHeuristic.FilenameHeuristics).Add(new EvidenceCenter.Base.Analyzers.FilenameHeuristic(ProfileHelper.TransformText("", 9)));
            ((System.Collections.Generic.ICollection<EvidenceCenter.Base.Analyzers.FilenameHeuristic>)profileSearchHeuristic.FilenameHeuristics).Add(new EvidenceCenter.Base.Analyzers.FilenameHeuristic((string)null, ProfileHelper.TransformText("", 9)));
            return profileSearchHeuristic;
        }
    }
    
    public override EvidenceCenter.Base.MailClientType GetMailClientType() {
        return EvidenceCenter.Base.MailClientType.Mbox;
    }
    
    protected override string GetDisplayName(Fennetor.IO.FileInfo fileInfo, Fennetor.IO.DirectoryInfo directory) {
        string path = ((System.IO.FileSystemInfo)fileInfo).Name;
        // If the extension matches, as with a file named Inbox plus that extension, the result is
        // Inbox. For any other extension, the folder name is returned instead.
        if (!NameMatcher.AreEqual(Fennetor.IO.Path.GetExtension(path, true), ProfileHelper.TransformText("", 8))) {
            return ((System.IO.FileSystemInfo)directory).Name;
        }
        return Fennetor.IO.Path.GetFileNameWithoutExtension(path);
    }
}
