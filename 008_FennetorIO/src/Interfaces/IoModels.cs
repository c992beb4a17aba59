/*
 * IoModels holds one shared configuration and hands out its model objects through static
 * properties. SetAppToken only stores a signing token, and Initialize passes it to the engine
 * model of the configuration it receives.
 */
using Fennetor.IO.Interfaces.Encryption;


namespace Fennetor.IO.Interfaces
{
    public static class IoModels
    {
        private static IConfiguration _config;
        private static byte[] _appToken;

        /// <summary>
        /// Initializes IoModels with given configuration
        /// </summary>
        public static void Initialize(IConfiguration configuration)
        {
            _config = configuration;
            // A token set after Initialize is not passed on until Initialize runs again.
            if (_appToken != null)
                _config.IoEngineModel.SetAppToken(_appToken);
        }

        /// <summary>
        /// Defines app specific signing token
        /// </summary>
        public static void SetAppToken(byte[] appToken)
        {
            _appToken = appToken;
        }

        /// <summary>
        /// Removes the configuration from memory
        /// </summary>
        public static void Shutdown()
        {
            // The stored token is kept, so a later Initialize applies it again.
            _config = null;
        }

        /// <summary>
        /// Each property reads _config when called, so it needs Initialize to have run and follows
        /// the most recent configuration.
        /// </summary>
        public static IEwfImageModel EwfImageModel => _config.EwfImageModel;
        public static IIoEngineModel IoEngineModel => _config.IoEngineModel;
        public static IFileInfoModel FileInfoModel => _config.FileInfoModel;
        public static IFileStreamModel FileStreamModel => _config.FileStreamModel;
        public static IDirectoryInfoModel DirectoryInfoModel => _config.DirectoryInfoModel;
        public static IFileSystemCacheModel FileSystemCacheModel => _config.FileSystemCacheModel;
        public static IDiskModel DiskModel => _config.DiskModel;

        public static IWickrKeyDerivationModel WickrKeyDerivationModel => _config.WickrKeyDerivationModel;
    }
}
