using Fennetor.IO.Interfaces.Encryption;

namespace Fennetor.IO.Interfaces
{
    /// <summary>
    /// Contains the main components of the library's entry points.
    /// </summary>
    public class Configuration : IConfiguration
    {
        /// <summary>
        /// Every property is get-only, so it can be assigned only in the constructor and the set of
        /// components stays fixed for the object's lifetime.
        /// </summary>
        public IEwfImageModel EwfImageModel { get; }

        public IIoEngineModel IoEngineModel { get; }

        public IFileInfoModel FileInfoModel { get; }

        public IFileStreamModel FileStreamModel { get; }

        public IDirectoryInfoModel DirectoryInfoModel { get; }

        public IFileSystemCacheModel FileSystemCacheModel { get; }

        public IDiskModel DiskModel { get; }

        public IWickrKeyDerivationModel WickrKeyDerivationModel { get; }

        /// <summary>
        /// DI constructor for Configuration.
        /// </summary>
        /// <param name="ewfImageModel">EWF image model.</param>
        /// <param name="ioEngineModel">IO engine model.</param>
        /// <param name="fileInfoModel">File info model.</param>
        /// <param name="fileStreamModel">File stream model.</param>
        /// <param name="directoryInfoModel">Directory info model.</param>
        /// <param name="fileSystemCacheModel">Cached file system model.</param>
        /// <param name="diskModel">Disk model.</param>
        /// <param name="wickrKeyDerivationModel">Wickr key derivation model.</param>
        public Configuration(IEwfImageModel ewfImageModel,
                             IIoEngineModel ioEngineModel,
                             IFileInfoModel fileInfoModel,
                             IFileStreamModel fileStreamModel,
                             IDirectoryInfoModel directoryInfoModel,
                             IFileSystemCacheModel fileSystemCacheModel,
                             IDiskModel diskModel,
                             IWickrKeyDerivationModel wickrKeyDerivationModel)
        {
            // No argument is checked here. A null is stored as given and only fails later, when a
            // caller dereferences that property. Every component must therefore be supplied when
            // the object is built.
            EwfImageModel = ewfImageModel;
            IoEngineModel = ioEngineModel;
            FileInfoModel = fileInfoModel;
            FileStreamModel = fileStreamModel;
            DirectoryInfoModel = directoryInfoModel;
            FileSystemCacheModel = fileSystemCacheModel;
            DiskModel = diskModel;
            WickrKeyDerivationModel = wickrKeyDerivationModel;
        }
    }
}
