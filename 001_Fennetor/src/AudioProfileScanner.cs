/*
 * Gathers audio evidence into an audio profile. A file is accepted only when its content
 * validates. A plain file is then added as one item, while a container is opened and every Audio
 * item read from it is added.
 */
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Audio;

internal sealed class AudioProfileScanner : ExtensionMatchedProfile<AudioProfile>
{
    public AudioProfileScanner()
        : base(new FilterCatalog(ExtensionRegistry.ExtensionLookup))
    {
    }

    protected override bool MatchesFile(FileInfo file, ITaskLogger options)
    {
        return TryValidateContent(file, options);
    }

    protected override IProfile CreateProfile(string path)
    {
        return new AudioProfile(path);
    }

    /// <summary>
    /// Returns how many items were added: zero if validation fails, one for a plain file, or the
    /// count of Audio items from a container, where OfType drops any other item types.
    /// </summary>
    protected override int ProcessFile(AudioProfile profile, FileInfo file, ITaskLogger options)
    {
        int num = 0;
        if (!TryValidateContent(file, options))
        {
            return num;
        }
        if (!ProfileResolver.IsContainer(file))
        {
            profile.ContainsItem(file);
            num++;
        }
        else
        {
            foreach (Audio item in ProfileResolver.ReadItems(EvidenceCenter.Base.Helpers.MediaFileType.Audio, profile, file).OfType<Audio>())
            {
                profile.ContainsItem(item);
                num++;
            }
        }
        return num;
    }
}
