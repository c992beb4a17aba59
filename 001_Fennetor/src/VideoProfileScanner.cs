/*
 * Decides whether a file belongs to the video profile and adds its videos. A container is expanded
 * into the Video items read from it. A plain file is added as a single item, but only after
 * TryValidateContent accepts it.
 */
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Video;
using FileInfo = Fennetor.IO.FileInfo;

internal sealed class VideoProfileScanner : ExtensionMatchedProfile<VideoProfile> {
    public VideoProfileScanner() : base(new FilterCatalog(MediaFormats.VideoExtensionMap)) {
    }

    protected override IProfile CreateProfile(string name) {
        return new VideoProfile(name);
    }

    protected override bool MatchesFile(FileInfo file, ITaskLogger options) {
        return IsMatchingFile(file);
    }

    protected override int ProcessFile(VideoProfile profile, FileInfo file, ITaskLogger options) {
        int count = 0;

        // Containers skip content validation, and each Video read from them is counted.
        if (ProfileResolver.IsContainer(file)) {
            foreach (EvidenceCenter.DataModel.Video.Video video in ProfileResolver.ReadItems(EvidenceCenter.Base.Helpers.MediaFileType.Video, profile, file).OfType<EvidenceCenter.DataModel.Video.Video>()) {
                profile.ContainsItem(video);
                count++;
            }

            return count;
        }

        // A plain file that fails content validation adds nothing and returns zero.
        if (!TryValidateContent(file, options)) {
            return count;
        }

        profile.ContainsItem(file);
        count++;

        return count;
    }
}
