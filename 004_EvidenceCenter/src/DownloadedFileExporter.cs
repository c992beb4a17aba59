/*
 * Binds the shared geolocation store to downloaded files through their key type.
 */
using EvidenceCenter.Base;

internal sealed class DownloadedFileExporter : GeolocationStoreBase<IDownloadedFile>
{
    protected override KeyAbstractionType GetKeyAbstractionType() =>
        KeyAbstractionType.DownloadedFile;
}
