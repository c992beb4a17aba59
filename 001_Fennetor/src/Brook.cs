/*
 * Finds notification profiles by looking for a file named Library.plist under a folder matching
 * UserNotificationsServer. Each match becomes a NotificationProfile built from that file and this
 * source's DisplayName.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.SystemFiles;

internal sealed class Brook : FileSystemProfileSource<NotificationProfile>
{
    private const string LibraryPlist = "Library.plist";
    private const string NotificationsServer = "UserNotificationsServer";
    
    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // The folder-name heuristic narrows the filename match, and a new heuristic object is
            // built on each get.
            var pr = ProfileSearchHeuristic.CreateFilenameBased(LibraryPlist);
            pr.FolderNameHeuristics.Add(new FilenameHeuristic(NotificationsServer));
            return pr;

        }
    }
    
    protected override NotificationProfile LoadProfile(IVolume access, FileInfo file, DirectoryInfo projectDir)
    {
        return new NotificationProfile(this, file, DisplayName);
    }

}
