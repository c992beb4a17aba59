/*
 * Gives callers one static entry point to the IO layer's setup, logging, path lookup and cleanup.
 * Each member forwards straight to IoModels or its IoEngineModel and keeps no state or checks of
 * its own.
 */
#region

using Fennetor.IO.Interfaces;
using Fennetor.Core.Logging;
using EvidenceCenter.Database;

#endregion

namespace Fennetor.IO
{
    public static class Configuration
    {
        /// <summary>
        /// The parameter type is the Interfaces.Configuration type, not this static class of the
        /// same name; the namespace prefix tells them apart.
        /// </summary>
        public static void InitializeAppDataRootFolder(Interfaces.Configuration platformConfiguration)
        {
            IoModels.Initialize(platformConfiguration);
        }

        public static void SetAppToken(byte[] appToken)
        {
            IoModels.SetAppToken(appToken);
        }

        public static void UninitializeAppLayer()
        {
            IoModels.Shutdown();
        }

        public static void InitializeDecryptionSupport()
        {
            IoModels.IoEngineModel.InitializeDecryptionSupport();
        }

        /// <summary>
        /// All arguments pass through unchanged. Omitting enableNativeLog passes false.
        /// </summary>
        public static void InitializeCaseDataLayer(string caseFolder, IBasicLogger logger, uint cacheChunkNum, uint cacheChunkLength, bool enableNativeLog = false)
        {
            IoModels.IoEngineModel.InitializeCaseDataLayer(caseFolder, logger, cacheChunkNum, cacheChunkLength, enableNativeLog);
        }

        public static void ChangeLogger(IBasicLogger logger, bool enableNativeLog = false)
        {
            IoModels.IoEngineModel.ChangeLogger(logger, enableNativeLog);
        }

        public static void ReleaseLogger()
        {
            IoModels.IoEngineModel.ReleaseLogger();
        }

        /// <summary>
        /// These expression-bodied properties are not cached here; each access reads the current
        /// value from IoEngineModel.
        /// </summary>
        public static IBasicLogger Logger => IoModels.IoEngineModel.Logger;
        public static string CaseDataRootDir => IoModels.IoEngineModel.CaseDataRootDir;
        public static string AppDataRootDir => IoModels.IoEngineModel.AppDataRootDir;
        public static string ApplicationData => IoModels.IoEngineModel.ApplicationData;
        public static string MyDocuments => IoModels.IoEngineModel.MyDocuments;
        public static string PostgresDataPath => IoModels.IoEngineModel.PostgresDataPath;
        public static string PostgresBinDataPath => IoModels.IoEngineModel.PostgresBinDataPath;

        public static void CleanTemporaryCopiedFiles()
        {
            IoModels.IoEngineModel.CleanTemporaryCopiedFiles();
        }

        /// <summary>
        /// The folder choice for the given dbEngine is made entirely by IoEngineModel.
        /// </summary>
        public static string GetDbModelFolder(DbEngine dbEngine)
        {
            return IoModels.IoEngineModel.GetDbModelFolder(dbEngine);
        }
    }
}
