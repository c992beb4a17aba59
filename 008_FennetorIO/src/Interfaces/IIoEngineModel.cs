namespace Fennetor.IO.Interfaces
{
    using Core.Logging;
    using EvidenceCenter.Database;
    using Handles.Native;

    /// <summary>
    /// Process-wide IO engine; initialize it before any image is opened and shut it down last.
    /// </summary>
    public interface IIoEngineModel
    {
        /// <summary>
        /// Folder name only; the path properties below give the full locations.
        /// </summary>
        string PostgresFolderName { get; }

        /// <summary>
        /// Path to the database executable files folder.
        /// </summary>
        string PostgresDataPath { get; }

        /// <summary>
        /// Relative path to the CAB archived database executable
        /// </summary>
        string PostgresBinDataPath { get; }

        /// <summary>
        /// Gets or sets a logger for unmanaged IO access methods, used for 
        /// guarded regions.
        /// </summary>
        IBasicLogger Logger { get; }

        /// <summary>
        /// Gets the active case LEF data root
        /// </summary>
        string CaseDataRootDir { get; }

        /// <summary>
        /// A global caching folder name
        /// </summary>
        string AppDataRootDir { get; }

        /// <summary>
        /// Application data folder on Windows; ~/.local on UNIX
        /// </summary>
        string ApplicationData { get; }

        /// <summary>
        /// Users documents folder (%USERPROFILE%/My Documents on Windows), or
        /// $HOME if supported, otherwise it's UserProfile on Windows, GetFolderPath(SpecialFolder)
        /// or the home folder path saved in the environment settings file on non-Windows platforms 
        /// on Non-Windows
        /// </summary>
        string MyDocuments { get; }

        /// <summary>
        /// Sets application key to load and use durind decryption of forensic data
        /// </summary>
        /// <param name="appToken">To get it, please contact product support.</param>
        void SetAppToken(byte[] appToken);

        /// <summary>
        /// Call after SetAppToken so the key is loaded before decryption starts.
        /// </summary>
        void InitializeDecryptionSupport();

        /// <summary>
        /// Initialize LEF native code and native layer
        /// </summary>
        /// <param name="caseFolder">Folder where cache/temporary/decrypted files shall be stored</param>
        /// <param name="logger">Externalizes diag and production logging services</param>
        /// <param name="cacheChunkNum">filesystem cache chunk size setting</param>
        /// <param name="cacheChunkLength">filesystem cache chunk length setting</param>
        /// <param name="enableNativeLog"></param>
        void InitializeCaseDataLayer(string caseFolder, IBasicLogger logger, uint cacheChunkNum, uint cacheChunkLength, bool enableNativeLog = false);

        /// <summary>
        /// Sets operation system logger that, for instance, stores data in the Event log
        /// </summary>
        void ChangeLogger(IBasicLogger logger, bool enableNativeLog = false);

        /// <summary>
        /// Removes the link to the managed logging
        /// </summary>
        void ReleaseLogger();

        /// <summary>
        /// Returns a different folder for each database engine.
        /// </summary>
        string GetDbModelFolder(DbEngine dbEngine);

        /// <summary>
        /// Deletes temporary copies made by the CopyContentInto methods.
        /// </summary>
        void CleanTemporaryCopiedFiles();

        /// <summary>
        /// Shutdowns IO engine services
        /// </summary>
        void Shutdown();
    }
}
