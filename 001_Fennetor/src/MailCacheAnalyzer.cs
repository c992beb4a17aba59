/// <summary>
/// Describes one mail cache source for profile searching by returning a SQLite filename heuristic,
/// the mail client type, a fixed version and a display name. CreateProfile turns a located file and
/// a caller-supplied account name into a wrapped MailProfile that points back to this analyzer as
/// its search strategy. Every profile gets the same base DisplayName, whatever its file or folder.
/// </summary>
internal sealed class MailCacheAnalyzer : MailProfileSearcherBase {
    private const string CacheFileName = "mail_cache.sq3";
    
    internal const string AccountsFolder = "accounts";
    
    internal const string UserFolder = "user";
    
    public override EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic ProfileSearchHeuristic {
        get {
            // All three strings come from TransformText with key 9. The last one is placed in a
            // one-element array and passed as the SQLiteFileHeuristic's string sequence.
            return EvidenceCenter.Base.Analyzers.ProfileSearchHeuristic.CreateSqliteFilenameBased(ProfileHelper.TransformText("", 9), new EvidenceCenter.Base.Analyzers.SQLiteFileHeuristic(ProfileHelper.TransformText("", 9), (System.Collections.Generic.IEnumerable<string>)new string[1] {
                        ProfileHelper.TransformText("", 9)
            }));
        }
    }
    
    protected override string GetDisplayName(Fennetor.IO.FileInfo fileInfo, Fennetor.IO.DirectoryInfo directory) {
        return DisplayName;
    }
    
    /// <summary>
    /// The profile carries the file's full path, so two files with the same name in different
    /// folders stay distinct.
    /// </summary>
    internal ProfileEntry CreateProfile(Fennetor.IO.FileInfo fileInfo, string accountName) {
        return new ProfileWrapper((IProfile)new MailProfile(this.GetMailClientType(), (IProfileSearchStrategy)this, ((System.IO.FileSystemInfo)fileInfo).FullName, accountName));
    }
    
    public override EvidenceCenter.Base.MailClientType GetMailClientType() {
        return EvidenceCenter.Base.MailClientType.MailCache;
    }
    
    public override EvidenceCenter.Base.AnalyzerVersion Version {
        get {
            // A new instance is built on every get, so callers can't change a shared version.
            return new EvidenceCenter.Base.AnalyzerVersion() {
                Major = 7,
                Minor = 9,
                Revision = 2,
                Version = 1
            };
        }
    }
}
