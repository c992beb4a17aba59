/*
 * Describes one media file: its name, its FileInfo, and settable video and audio flags.
 */
using Fennetor.IO;

namespace EvidenceCenter.ViewDataProvider.Interfaces.DataProviders
{
    public interface IMediaDataProvider
    {
        string GetFileName();
        FileInfo GetFileInfo();

        bool IsVideo { get; set; }

        bool IsAudio { get; set; }
    }
}
