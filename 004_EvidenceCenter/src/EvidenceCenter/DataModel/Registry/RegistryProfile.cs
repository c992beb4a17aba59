/*
 * Represents a registry-backed profile. Constructors queue RegistryFile objects in memory,
 * DeleteRegistryFiles takes that queue and stores it, and AddGeolocation queues geolocation
 * records keyed to their source item, which SaveHistory writes before the base history save. Files
 * and AllArtifacts query the database by profile Id on each access and do not read the pending
 * lists. Deletion has two phases: DeleteAllData removes artifact, carved-column and geolocation
 * rows in one transaction, and BeforeDelete removes the profile's DbFile rows. Each pending list
 * is replaced with Interlocked.Exchange, so a flush takes every item queued before it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Geolocation;
using EvidenceCenter.DataModel.Interfaces;
using Fennetor.IO;
using FileInfo = Fennetor.IO.FileInfo;

#pragma warning disable 693

namespace EvidenceCenter.DataModel.Registry
{
    /// <summary>
    /// Represent a registry profile
    /// </summary>
    public sealed class RegistryProfile : Profile, IRegistryProfile
    {
        /// <summary>
        /// The type of the registry source
        /// </summary>
        public ProfileKind3 RegistryType
        {
            // The enum is stored as its integer in the base ClientTypeId, so it is persisted
            // wherever ClientTypeId is.
            get { return (ProfileKind3) ClientTypeId; }
            private set { ClientTypeId = (int) value; }
        }

        /// <summary>
        /// The type of registry
        /// </summary>
        public override HistoryType HistoryType
        {
            get { return HistoryType.Registry; }
        }

        /// <summary>
        /// Gets the profile type id.
        /// </summary>
        public override int ProfileTypeId
        {
            get { return (int) Fennetor.Core.DataModel.Profile.ProfileType.Registry; }
        }

        /// <summary>
        /// The represented registry file collection
        /// </summary>
        private List<RegistryFile> registryFiles = new List<RegistryFile>();

        /// <summary>
        /// The generated geolocations mapped to the source registry key-value.
        /// </summary>
        private IDictionary<GeolocationData, ItemBase> geolocationSources = new Dictionary<GeolocationData, ItemBase>();


        /// <summary>
        /// CTOR
        /// </summary>
        public RegistryProfile()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistryProfile"/> class.
        /// </summary>
        /// <param name="partition"></param>
        /// <param name="fileInfo">The file info.</param>
        /// <param name="name"></param>
        /// <param name="registryType">Type of the registry.</param>
        public RegistryProfile(IProfileSearchStrategy partition, FileInfo fileInfo, string name,
            ProfileKind3 registryType = ProfileKind3.RegistryHive)
            : base(partition, fileInfo.FullName, name)
        {
            RegistryType = registryType;
            // The file is only queued here. It gets its profile Id, disk Id and database row when
            // DeleteRegistryFiles runs, so that call needs this profile's Id to be assigned first.
            registryFiles.Add(new RegistryFile(fileInfo, this));
        }
        
        /// <summary>
        /// The base receives the full path, and the profile name is the file's short name.
        /// </summary>
        public RegistryProfile(IProfileSearchStrategy partition, FileInfo fileInfo,
            ProfileKind3 registryType = ProfileKind3.RegistryHive)
            : this(partition, fileInfo, fileInfo.Name, registryType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistryProfile"/> class.
        /// </summary>
        /// <param name="partition"></param>
        /// <param name="dirInfo">The dir info.</param>
        /// <param name="registryType">Type of the registry.</param>
        public RegistryProfile(IProfileSearchStrategy partition, DirectoryInfo dirInfo,
            ProfileKind3 registryType = ProfileKind3.RegistryHive)
            : base(partition, dirInfo.FullName, dirInfo.Name)
        {
            // No registry file is queued for a directory, so DeleteRegistryFiles stores nothing
            // for a profile built this way.
            RegistryType = registryType;
        }

        protected override Profile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // Nothing registry-specific is read from the row, so a profile loaded this way starts
            // with empty pending lists.
            return this;
        }
        
        public ReadOnlyCollection<IRegistryFile> Files
        {
            get
            {
                // This builds a new list from DbFile rows on every access and keeps only the rows
                // that are IRegistryFile. Queued files that have not been saved are not included.
                return ModelHelper.EnumerateByCriteria<DbFile>(null, ProfileFileQueries.BuildProfileFilter(Id, true), this, null)
                    .OfType<IRegistryFile>().ToList().AsReadOnly();
            }
        }

        public IEnumerable<IRegistryKey> AllArtifacts
        {
            get
            {
                // Artifacts are matched through a DbFile subquery on ProfileId. The Id is
                // formatted with the invariant culture so the SQL text does not vary with locale.
                var items = ModelHelper.EnumerateAll<RegistryArtifact>(
                    SqlExpression.In("RegistryFileId",
                        "select Id from DbFile where ProfileId=" + TextUtil.ToInvariantString(Id)), null).ToList();
                // Each loaded artifact is given this profile's Id before it is returned.
                items.ForEach(AssignProfileId);
                return items;
            }
        }

        /// <summary>
        /// Current Registry profile files
        /// </summary>
        private IEnumerable<FileInfo> FileSpecs
        {
            get
            {
                if (Files == null)
                    yield break;
                foreach (var file in Files)
                {
                    yield return file.FileInfo;
                }
            }
        }

        public override bool ExistsOnDisk()
        {
            foreach (FileInfo f in FileSpecs)
            {
                // Each FileInfo is disposed after its check, and the first missing file returns
                // false at once. With no files, the method returns true.
                using (f)
                {
                    if (!f.Exists)
                        return false;
                }
            }
            return true;
        }

        public override void DeleteAllData(IProgressSink taskProgressHolder)
        {
            // DeleteProfileHistory ends by calling base.DeleteAllData, so the base cleanup still
            // runs.
            DeleteProfileHistory(taskProgressHolder);
        }

        public override void BeforeDelete()
        {
            // DeleteProfileHistory locates artifacts through these DbFile rows. If it ran after
            // this delete, its subqueries would match nothing.
            Profile.DeleteRecords("DbFile", SqlExpression.Equal("ProfileId", Id, null));
            base.BeforeDelete();
        }
        
        private void DeleteProfileHistory(IProgressSink progressSink)
        {
            ReportProgress(progressSink, "DeletingProfileHistory", 0);
            IDatabaseSession session = AppServices.GetPrimaryFilter();
            SqlRepository repository = session.ModelHelper;
            SqlExpressionBuilder expressions = session.SqlExpression;
            session.RunWithTransaction(delegate(IDbTransaction dbT)
            {
                // The artifact-Id subquery is built once and used for both dependent tables.
                var registryFileIdArtifactIdExpression = "SELECT Id FROM RegistryArtifact WHERE RegistryFileId IN (SELECT Id FROM DbFile WHERE ProfileId = " +
                                                         TextUtil.ToInvariantString(Id) + ")";
                // Dependent rows are deleted before RegistryArtifact because their subquery reads
                // RegistryArtifact. Deleting the artifacts first would leave these rows unmatched.
                repository.DeleteWhere(dbT, "RegistryItemBase", expressions.In("RegistryArtifactId", registryFileIdArtifactIdExpression));
                repository.DeleteWhere(dbT, "CarvedDataColumns", expressions.In("ArtifactTypeId", registryFileIdArtifactIdExpression));
                
                // delete all artifacts & geolocation
                repository.DeleteWhere(dbT, "RegistryArtifact", expressions.In("RegistryFileId", "SELECT Id FROM DbFile WHERE ProfileId = " + TextUtil.ToInvariantString(Id)));
                // Geolocation rows are removed by this profile's ProfileId, inside the same
                // transaction as the artifact deletes.
                repository.DeleteByKeysInTransaction(dbT, "GeolocationData", "ProfileId", new[] { this });
            });
            // Only the start and end of the deletion are reported, as 0 and 100.
            ReportProgress(progressSink, "DeletingProfileHistory", 100);

            base.DeleteAllData(progressSink);
        }

        /// <summary>
        /// Saves the pending registry files of the profile
        /// </summary>
        /// <param name="transaction">The database transaction</param>
        /// <param name="writer">The evidence writer</param>
        public void DeleteRegistryFiles(IDbTransaction transaction, EvidenceWriter writer)
        {
            // The swap installs a fresh list, so files queued after this point wait for the next
            // call and each queued file is stored once.
            var items = Interlocked.Exchange(ref registryFiles, new List<RegistryFile>());
            foreach (RegistryFile item in items)
            {
                ((ProfileRecord2<DbFile>) item).SetProfileId(Id);
                ((DiskBackedEntity<DbFile>) item).SetDiskId(this.GetDiskId());
                // The artifact path is derived from the profile's Disk before the file is written.
                item.NotStoredArtifactPath = ArtifactFactory.CreateFromStream(Disk, item);
            }

            // The save runs inside the caller's transaction and writer, so committing is left to
            // the caller.
            DbFile.SaveCollection<RegistryFile>(transaction, items, writer, null);
        }

        public void AddGeolocation(ItemBase artifact, GeolocationData geolocation)
        {
            ((ProfileRecord2<GeolocationData>) geolocation).SetProfileId(Id);
            ((DiskBackedEntity<GeolocationData>) geolocation).SetDiskId(this.GetDiskId());
            // Dictionary.Add throws if an equal geolocation is queued twice before the next flush.
            geolocationSources.Add(geolocation, artifact);
        }

        /// <summary>
        /// Performs actions to history based on Profile type
        /// </summary>
        public override void SaveHistory(IProgressSink taskProgressHolder)
        {
            // Queued geolocations are written before the base history save runs.
            SaveGeolocationHistory();
            base.SaveHistory(taskProgressHolder);
        }

        private void SaveGeolocationHistory()
        {
            var geo = new List<GeolocationData>();
            var items = Interlocked.Exchange(ref geolocationSources, new Dictionary<GeolocationData, ItemBase>());
            foreach (var pair in items)
            {
                var gd = pair.Key;
                var artifact = pair.Value;
                // A null source leaves ForeignId as it was. The artifact's Id is read at flush
                // time, so the artifact needs its Id by then.
                if (artifact != null)
                    gd.ForeignId = artifact.Id;
                geo.Add(gd);
            }

            using (var writer = new EvidenceWriter())
            {
                IDatabaseSession session = AppServices.GetPrimaryFilter();
                session.RunWithTransaction(delegate(IDbTransaction dbT)
                {
                    // Rows are inserted first and their artifact entries are saved in the same
                    // transaction. The writer and the work queue receive the records after
                    // RunWithTransaction returns.
                    session.ModelHelper.InsertEnumerableInTransaction(dbT, geo);
                    ArtifactEntry.SaveAll<GeolocationData>(session, dbT, geo);
                });
                writer.SaveGeolocations(geo);
                ProfileWorkQueue.EnqueueKeys(geo);
            }
        }

        int IProfile.DiskId
        {
            get { return this.GetDiskId(); }
        }

        private void AssignProfileId(RegistryArtifact artifact)
        {
            // Used by AllArtifacts on each artifact it loads.
            artifact.SetProfileId(Id);
        }
    }
}
