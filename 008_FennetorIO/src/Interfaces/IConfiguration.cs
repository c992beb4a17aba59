/*
 * A single access point for the IO service models. Each getter-only property returns one model:
 * EWF checks, engine setup, file and directory objects, file streams, cache, disks and Wickr key
 * derivation.
 */
using Fennetor.IO.Interfaces.Encryption;

namespace Fennetor.IO.Interfaces
{
    public interface IConfiguration
    {
        IEwfImageModel                  EwfImageModel { get; }

        IIoEngineModel                  IoEngineModel { get; }

        IFileInfoModel                  FileInfoModel { get; }

        IFileStreamModel                FileStreamModel { get; }

        IDirectoryInfoModel             DirectoryInfoModel { get; }

        IFileSystemCacheModel           FileSystemCacheModel { get; }

        IDiskModel                      DiskModel { get; }

        /// <summary>
        /// Wickr key derivation is the only model here that comes from the Encryption namespace.
        /// </summary>
        IWickrKeyDerivationModel        WickrKeyDerivationModel { get; }
    }
}
