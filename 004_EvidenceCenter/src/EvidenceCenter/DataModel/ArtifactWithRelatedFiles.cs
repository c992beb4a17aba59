/*
 * Persists artifacts that carry related media files. A per-instance ContactMedia object holds the
 * avatar and ringtone ids, the avatar timestamp and any pending files. Its columns and values are
 * appended to the base row, and reading a row fills them back in. Batch storing splits artifacts
 * by Id into new and existing ones, writes each one's row and media, collects the files still
 * pending, and then saves entries for the whole group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;
using System.Data;

namespace EvidenceCenter.DataModel
{
    /// <summary>
    /// The self-referencing constraint lets base-class methods such as InitializeSpecificByReader
    /// return the concrete artifact type T.
    /// </summary>
    public abstract class ArtifactWithRelatedFiles<T> : ArtifactModelBase<T>
        where T : ArtifactWithRelatedFiles<T>, new()
    {
        /// <summary>
        /// Read back by InitializeSpecificByReader; the stored column names come from
        /// ContactMedia.ColumnNames instead.
        /// </summary>
        public const string AvatarTimestampColumn = "AvatarTimestamp";
        public const string AvatarIdColumn = "AvatarId";

        [NonSerialized] internal string RelatedFileKey;
        
        /// <summary>
        /// Media columns follow the base columns, so their order must match the values appended in
        /// GetSpecificValuesToStore.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine).Concat(_relatedObjects.ColumnNames());
        }

        /// <summary>
        /// Appended in the same order as the column names from GetSpecificFieldsToStore, so each
        /// value lands in its matching column.
        /// </summary>
        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine).Concat(_relatedObjects.GetValues());
        }

        /// <summary>
        /// AppServices is called again on every access; the session is not cached in this class.
        /// </summary>
        protected static IDatabaseSession MainDbInstance => AppServices.GetPrimaryFilter();
        protected static SqlRepository MainDbModelHelper => MainDbInstance.ModelHelper;



        public IDbFile GetAvatarFile()
        {
            return _relatedObjects.LoadAvatarFile();
        }

        public IDbFile GetDbFile()
        {
            return _relatedObjects.LoadAvatarFile();
        }

        /// <summary>
        /// Set avatar for the artifact.
        /// </summary>
        public void AddRelatedFile(DbFile value)
        {
            // The file is only queued as a pending avatar here and is written when the media are
            // saved during StoreWithRelatedFiles or UpdateInternal.
            _relatedObjects.SetPendingAvatar(value);
        }
        public void RemoveRelatedFile(DbFile value)
        {
            _relatedObjects.SetPendingRingtone(value);
        }
        /// <summary>
        /// Each artifact owns its own instance, so pending files and ids are never shared between
        /// artifacts.
        /// </summary>
        readonly ContactMedia _relatedObjects = new ContactMedia();
        private IReadOnlyList<DbFile> NotStoredRelatedObjects => _relatedObjects.GetPendingFiles();

        /// <summary>
        /// Avatar Helper object Id
        /// </summary>
        public int AvatarId
        {
            get => _relatedObjects.AvatarFileId();
            set => _relatedObjects.AvatarFileId(value);
        }
        /// <summary>
        /// Ringtone Helper object Id
        /// </summary>
        public int RingtoneId
        {
            get => _relatedObjects.RingtoneFileId();
            set => _relatedObjects.RingtoneFileId(value);
        }

        /// <summary>
        /// An avatar timestamp of the object.
        /// </summary>
        public DateTime AvatarTimestamp
        {
            get => _relatedObjects.AvatarUpdatedAt();
            set => _relatedObjects.AvatarUpdatedAt(value);
        }
        /// <summary>
        /// Returns true if object has avatar.
        /// </summary>
        public bool HasAvatar => _relatedObjects.HasAvatar();

        /// <summary>
        /// Returns true if there are some related objects.
        /// </summary>
        public bool HasRelatedObjects => _relatedObjects.HasMedia();

        /// <summary>
        /// Related objects
        /// </summary>
        public IEnumerable<IKeyAbstraction> RelatedObjects => _relatedObjects.GetFiles();

        /// <summary>
        /// Fills the media properties from the current reader row, then returns whatever the base
        /// initializer returns.
        /// </summary>
        protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            AvatarId = DataReaderExtensions2.GetInt(reader, AvatarIdColumn);
            RingtoneId = DataReaderExtensions2.GetInt(reader, AvatarIdColumn);
            AvatarTimestamp = DataReaderExtensions2.GetDateTime(reader, AvatarTimestampColumn);
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }
        /// <summary>
        /// Each artifact's pending files are captured before its row and media are written.
        /// ArtifactEntry.SaveAll then runs once for the whole list, and the captured files are
        /// returned to the caller.
        /// </summary>
        static IEnumerable<DbFile> StoreRelatedObjects(IDbTransaction dbTransaction, IList<T> artifacts, IDatabaseSession session, EvidenceWriter evidenceWriter)
        {
            var result = new List<DbFile>();
            foreach (ArtifactWithRelatedFiles<T> artifact in artifacts)
            {
                // A positive Id marks an artifact that already has a stored row.
                if (artifact.Id > 0)
                {
                    result.AddRange(artifact.NotStoredRelatedObjects);
                    artifact.UpdateInternal(dbTransaction, evidenceWriter);
                    continue;
                }

                result.AddRange(artifact.NotStoredRelatedObjects);

                artifact.StoreWithRelatedFiles(dbTransaction, evidenceWriter);
            }
            
            ArtifactEntry.SaveAll(session, dbTransaction, artifacts);
            return result;
        }

        /// <summary>
        /// The row is inserted first, and the artifact itself is then passed to the media save.
        /// </summary>
        public void StoreWithRelatedFiles(IDbTransaction dbTransaction, EvidenceWriter evidenceWriter)
        {
            MainDbModelHelper.InsertEnumerableInTransaction(dbTransaction, new[] { this });

            _relatedObjects.Save(dbTransaction, evidenceWriter, this);
        }

        void UpdateInternal(IDbTransaction dbTransaction, EvidenceWriter evidenceWriter)
        {
            MainDbModelHelper.InsertEntityInTransaction(dbTransaction, this);

            _relatedObjects.Save(dbTransaction, evidenceWriter, this);
        }

        /// <summary>
        /// For artifacts with Ids 5, 0 and 0, the existing list gets the first one and newArtifacts
        /// gets the other two. newArtifacts is the caller's list and is appended to, so any entries
        /// it already held are stored as well.
        /// </summary>
        public static void StoreRelatedFilesBatch(IDbTransaction dbTransaction, List<DbFile> relatedObjects, IList<T> artifactsWithRelatedObjects, IList<T> newArtifacts, EvidenceWriter evidenceWriter, bool storeExisting)
        {
            var existingArtifacts = new List<T>();
            foreach (var artifact in artifactsWithRelatedObjects)
            {
                if (artifact.Id > 0)
                {
                    existingArtifacts.Add(artifact);
                    continue;
                }

                newArtifacts.Add(artifact);
            }

            relatedObjects.AddRange(StoreRelatedObjects(dbTransaction, newArtifacts, MainDbInstance, evidenceWriter));

            // Existing artifacts are written, and their pending files collected, only when
            // storeExisting is true.
            if (storeExisting)
            {
                relatedObjects.AddRange(StoreRelatedObjects(dbTransaction, existingArtifacts, MainDbInstance, evidenceWriter));
            }
        }
    }

}
