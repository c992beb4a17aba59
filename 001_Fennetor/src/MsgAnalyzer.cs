/// <summary>
/// Provides MSG file profiles by extension, and gives a static check that combines a name suffix
/// with a compound-file content test.
/// </summary>
internal sealed class MsgAnalyzer : ProfileProviderBase {
    private const string MsgExtension = "MSG";

    public MsgAnalyzer() : base(new ExtensionListBase(new[] { MsgExtension })) {
    }
    
    internal static bool IsMatchingFile(Fennetor.IO.FileInfo fileInfo) {
        // The content test runs only for names that end with the key-1 text. Any other name
        // returns false without looking at the file.
        if (NameMatcher.EndsWith(((System.IO.FileSystemInfo)fileInfo).Name, ProfileHelper.TransformText("", 1))) {
            return CompoundFileDetector.IsCompoundFile(fileInfo);
        }
        return false;
    }
    
    protected override EvidenceCenter.Base.MailClientType GetClientType() {
        return EvidenceCenter.Base.MailClientType.Msg;
    }
}
