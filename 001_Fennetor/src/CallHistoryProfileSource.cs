/*
 * Finds candidate files with a filename-based heuristic named through ProfileHelper.TransformText,
 * then turns each file handed to LoadProfile into an application profile.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

/// <summary>
/// call_history.db analyzer for iOS call history.
/// </summary>
internal sealed class CallHistoryProfileSource : FileSystemProfileSource<ApplicationProfile>
{
    private const string CallHistoryDatabaseFileName = "call_history.db";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 0));
        }
    }

    protected override ApplicationProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
    {
        // The profile points at the file's full path, reuses this source's DisplayName and is tied
        // to the volume's Id.
        return new ApplicationProfile((ApplicationType)8, (IProfileSearchStrategy)this, ((System.IO.FileSystemInfo)file).FullName, this.DisplayName, ((IKeyAbstraction)context).Id, "", true);
    }
}
