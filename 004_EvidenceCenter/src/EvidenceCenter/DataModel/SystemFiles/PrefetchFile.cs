/*
 * Gives prefetch evidence a database form and defines a jump-list profile that can delete its data
 * and rebuild itself from a path. PrefetchFile appends its nine column names and nine values to
 * the base class lists in matching order when stored. It fills its properties from an IDataReader
 * when loaded. JumpListProfile reports progress while deleting its rows and returns null from
 * CreateInstance when its file cannot be found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.Database;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Model;

namespace EvidenceCenter.DataModel.SystemFiles
{
    public sealed class PrefetchFile : DbFile, IPrefetchFile
    {
        public const string HashColumn = "Hash";
        public const string OsVersionColumn = "OSVersion";
        public const string ExecutableFileNameColumn = "ExecutableFileName";
        public const string ReferencedVolumesColumn = "ReferencedVolumes";
        public const string ReferencedFolderNamesColumn = "ReferencedFolderNames";
        public const string ReferencedFileNamesColumn = "ReferencedFileNames";
        public const string LastRunTimeColumn = "LastRunTime";

        /// <summary>
        /// Column order here must match the value order in GetSpecificValuesToStore, since names
        /// and values are paired by position; for example, entry 3 "ExecutableFileSize" pairs with
        /// the ExecutableFileSize value.
        /// </summary>
        public static readonly string[] StoredFieldNames = new[]
        {
            HashColumn, OsVersionColumn, ExecutableFileNameColumn, "ExecutableFileSize",
            LastRunTimeColumn, "RunCount", ReferencedVolumesColumn, ReferencedFolderNamesColumn, ReferencedFileNamesColumn
        };

        private string _prefetchHash;
        public string Hash { get => _prefetchHash; set => _prefetchHash = value; }

        private ReportStatus _osVersion;
        public ReportStatus OsVersion { get => _osVersion; set => _osVersion = value; }

        private string _executableFileName;
        public string ExecutableFileName { get => _executableFileName; set => _executableFileName = value; }

        private int _executableFileSize;
        public int ExecutableFileSize { get => _executableFileSize; set => _executableFileSize = value; }

        private DateTime _lastRunTime;
        public DateTime LastRunTime { get => _lastRunTime; set => _lastRunTime = value; }

        private int _runCount;
        public int RunCount { get => _runCount; set => _runCount = value; }

        private string _referencedVolumes;
        public string ReferencedVolumes { get => _referencedVolumes; set => _referencedVolumes = value; }

        private string _referencedFolderNames;
        public string ReferencedFolderNames { get => _referencedFolderNames; set => _referencedFolderNames = value; }

        private string _referencedFileNames;
        public string ReferencedFileNames { get => _referencedFileNames; set => _referencedFileNames = value; }

        [NonSerialized]
        internal string extraText;

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.PrefetchFile;

        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // Base fields come first and these names follow, in the same order that
            // GetSpecificValuesToStore appends values after the base values.
            return base.GetSpecificFieldsToStore(dbEngine).Concat(StoredFieldNames);
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // These nine values line up one-to-one with StoredFieldNames; a field added to only
            // one list would shift every later value into the wrong column.
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
            {
                Hash, OsVersion, ExecutableFileName, ExecutableFileSize, LastRunTime,
                RunCount, ReferencedVolumes, ReferencedFolderNames, ReferencedFileNames,
            });
        }

        public PrefetchFile() { }

        /// <summary>
        /// Passes ArtifactCategory.Option12 to the base constructor together with the owning
        /// profile and the file.
        /// </summary>
        public PrefetchFile(IProfile profile, FileInfo fileInfo) : base(ArtifactCategory.Option12, profile, fileInfo) { }

        protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Hash = DataReaderExtensions2.GetString(reader, "Hash");
            // The OSVersion column is read as an integer and cast back to ReportStatus.
            OsVersion = (ReportStatus)DataReaderExtensions2.GetInt(reader, "OSVersion");
            ExecutableFileName = DataReaderExtensions2.GetString(reader, "ExecutableFileName");
            ExecutableFileSize = DataReaderExtensions2.GetInt(reader, "ExecutableFileSize");
            LastRunTime = DataReaderExtensions2.GetDateTime(reader, LastRunTimeColumn);
            RunCount = DataReaderExtensions2.GetInt(reader, "RunCount");
            ReferencedVolumes = DataReaderExtensions2.GetString(reader, "ReferencedVolumes");
            ReferencedFolderNames = DataReaderExtensions2.GetString(reader, "ReferencedFolderNames");
            ReferencedFileNames = DataReaderExtensions2.GetString(reader, ReferencedFileNamesColumn);

            // Returns the same instance, now filled from the current reader row.
            return this;
        }
    }
    public sealed class JumpListProfile : SystemFileFileProfile
    {
        [NonSerialized]
        internal string pathText;

        public JumpListProfile() { }

        public JumpListProfile(int analysisID, string path, string displayName) : base(SystemFileType.JumpList, analysisID, path, displayName) { }

        public JumpListProfile(IProfileSearchStrategy scanOptions, FileInfo filePath, string displayName) : base(SystemFileType.JumpList, scanOptions, filePath, displayName) { }

        #region DataManipulationBase implementation

        /// <summary>
        /// Progress goes from 0 to 100 around the work: first this profile's DbFile rows, then the
        /// summary save, then the base class's own deletion.
        /// </summary>
        public override void DeleteAllData(IProgressSink taskProgressHolder)
        {
            this.ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);

            // start deleting
            Profile.DeleteItemsByKey("DbFile", new[] { this }, "ProfileId");

            // Runs RemoveNotExistProfiles through SafeInvoker, with the secondary store passed as
            // the logger.
            SafeInvoker.RunFilteredWithLogger((IBasicLogger)AppServices.SecondaryStore, RemoveNotExistProfiles, null, null, false);

            base.DeleteAllData(taskProgressHolder);

            this.ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
        }
        #endregion

        /// <summary>
        /// Despite its name, this only saves this profile's summary through EvidenceWriter.
        /// </summary>
        void RemoveNotExistProfiles()
        {
            EvidenceWriter.SaveProfileSummary(this);
        }

        public override int ProfileTypeId => 21;

        /// <summary>
        /// Builds a fresh JumpListProfile for the same Path, or returns null when no file model can
        /// be made or the file is missing.
        /// </summary>
        public override Profile CreateInstance()
        {
            Profile result = null;
            using (var fileInfo = FileInfoModel.Create(Path, 0, 0))
            {
                switch (fileInfo)
                {
                    case null:
                    // This case matches only when the model is a FileInfo whose Exists is false,
                    // and leaves result null; any other existing model falls to the default case.
                    case FileInfo missing when !missing.Exists:
                        break;
                    default:
                        // The new profile gets the current analyzer options and display name, and
                        // CopyPropertiesTo copies this profile's properties onto it before it
                        // becomes the result.
                        result = CopyPropertiesTo(new JumpListProfile(GetAnalyzerOptions(), fileInfo, DisplayName));
                        break;
                }
            }

            return result;
        }
    }
}
