/*
 * Saves registry items to a database table and loads them back. Each item stores four fixed
 * columns plus a block of meta properties, whose layout depends on the database engine: one JSON
 * column on PostgreSQL, separate fields on SQLite. SaveItems groups items by registry artifact and
 * kind, merges the column ids each group used, and inserts one DeviceProfileRecord per group. The
 * static lookups read those records back to get the column ids for a set of profile types or for
 * an artifact type. RegistryArtifact is looked up by id on first use and then cached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Database;


namespace EvidenceCenter.DataModel.Registry
{
    public partial class ItemBase : ArtifactModelBase<ItemBase>, IItemBase, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
    {
        public long Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        public string KeyPath
        {
            get
            {
                return artifactPath;
            }
            set
            {
                artifactPath = value;
            }
        }

        public DateTime LastWriteTime
        {
            get
            {
                return lastWriteTime;
            }
            set
            {
                lastWriteTime = value;
            }
        }

        public ArtifactKind ArtifactType
        {
            get
            {
                return artifactType;
            }
            set
            {
                artifactType = value;
            }
        }
         
        /// <summary>
        /// Read-only and computed on each read from the current ArtifactType, so it changes
        /// whenever ArtifactType changes.
        /// </summary>
        public string Text
        {
            get
            {
                return GetColumnText(ArtifactType);
            }
        }

        public IRegistryKey RegistryArtifact
        {
            get
            {
                // When nothing is cached, the key is looked up by RegistryArtifactId. If the
                // result is not an IRegistryKey, the cache stays null and the lookup runs again on
                // the next read.
                return keyInfo ?? (keyInfo = ModelHelper.FindById<RegistryArtifact>(RegistryArtifactId) as IRegistryKey);
            }
            set
            {
                keyInfo = value;
            }
        }

        public override string TableName
        {
            get
            {
                return "RegistryItemBase";
            }
        }

        public override DbGroup DbGroup
        {
            get
            {
                return DbGroup.Main;
            }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get
            {
                return KeyAbstractionType.RegistryItem;
            }
        }

        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            // The order must match GetSpecificValuesToStore position by position: base fields
            // first, then the four fixed columns, then the meta fields. Reordering one list
            // without the other stores values under the wrong names.
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[4]
            {
                "ArtifactType",
                "RegistryArtifactId",
                "KeyPath",
                "LastWriteTime"
            }.Concat(GetMetaPropertyFieldNames(dbEngine)));
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[4]
            {
                ArtifactType,
                RegistryArtifactId,
                KeyPath,
                LastWriteTime
            }.Concat(GetMetaPropertyValues(dbEngine)));
        }

        /// <summary>
        /// Not readonly, because loading on PostgreSQL replaces the whole dictionary with the one
        /// read from JSON; saving serializes it back.
        /// </summary>
        private Dictionary<string, object> columnValues = new Dictionary<string, object>();

        /// <summary>
        /// The column ids this item has used; SaveItems merges these sets across items of the same
        /// artifact and kind.
        /// </summary>
        private readonly HashSet<RegistryColumnId> columnIds = new HashSet<RegistryColumnId>();

        private ArtifactKind artifactType = ArtifactKind.Kind1;

        public ItemBase()
        {
        }

        /// <summary>
        /// Key path and write time go through the column-value setters rather than the KeyPath and
        /// LastWriteTime properties. Offset and size default to zero.
        /// </summary>
        internal ItemBase(string keyPath, DateTime writeTime, ArtifactKind kind, long offset = 0L, long size = 0L)
        {
            SetColumnValue(RegistryColumnId.RegKeyPath, keyPath);
            SetDateTimeValue(RegistryColumnId.LastWriteTimeUtc, writeTime);
            ArtifactType = kind;
            Offset = offset;
            Length = size;
        }

        protected override ItemBase InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // Setting keyInfo from the extra argument lets RegistryArtifact skip the database
            // lookup. Any other argument resets it to null, so the lookup happens when the
            // property is first read.
            keyInfo = additionalArg as IRegistryKey;
            KeyPath = DataReaderExtensions2.GetString(reader, "KeyPath");
            RegistryArtifactId = DataReaderExtensions2.GetInt(reader, "RegistryArtifactId");
            LastWriteTime = DataReaderExtensions2.GetDateTime(reader, "LastWriteTime");
            // ArtifactType is stored as an int and cast back to the enum here.
            ArtifactType = (ArtifactKind)DataReaderExtensions2.GetInt(reader, "ArtifactType");
            LoadMetaProperties(dbEngine, reader);
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        public bool IsMetaPropertiesColumn(string columnName)
        {
            return "MetaProperties".Equals(columnName);
        }

        private void LoadMetaProperties(DbEngine dbEngine, IDataReader reader)
        {
            // SQLite reads separate fields from the row and PostgreSQL reads one JSON dictionary.
            // Any other engine leaves columnValues as it was.
            switch (dbEngine)
            {
                default:
                    if (dbEngine == DbEngine.PostgreSql)
                    {
                        columnValues = JsonSql.ReadDictionaryWith<string>(reader, "MetaProperties", ReadColumnValue);
                    }
                    break;
                case DbEngine.Sqlite:
                    LoadFromReader(reader);
                    break;
            }
        }

        private static IEnumerable<string> GetMetaPropertyFieldNames(DbEngine dbEngine)
        {
            // Every engine except PostgreSQL gets the SQLite field list. GetMetaPropertyValues
            // makes the same split, so names and values stay paired.
            return (dbEngine == DbEngine.PostgreSql) ? new string[1]
            {
                "MetaProperties"
            } : SqliteMetaPropertyFields;
        }

        private IEnumerable<object> GetMetaPropertyValues(DbEngine dbEngine)
        {
            return (dbEngine == DbEngine.PostgreSql) ? new string[1]
            {
                JsonSql.SerializeToJson<string>(columnValues)
            } : SqliteMetaPropertyValues;
        }

        public static IEnumerable<RegistryColumnId> GetColumnIdsForProfileTypes(IReadOnlyCollection<ArtifactKind> profileTypes)
        {
            // A null or empty collection returns no ids without running a query.
            if (profileTypes != null && profileTypes.Count != 0)
            {
                string filter = MainDbInstance.SqlExpression.InList<ArtifactKind>("DataProfileType", profileTypes);
                return GetColumnIds(ModelHelper.EnumerateByQuery<DeviceProfileRecord>(filter));
            }
            return Enumerable.Empty<RegistryColumnId>();
        }

        public static IEnumerable<RegistryColumnId> GetColumnIdsForArtifactType(int artifactTypeId)
        {
            string filter = ResourceLookup.Equal("ArtifactTypeId", artifactTypeId);
            return GetColumnIds(ModelHelper.EnumerateByQuery<DeviceProfileRecord>(filter));
        }

        public static void SaveItems(IDbTransaction transaction, int profileId, IEnumerable<ItemBase> items)
        {
            // For example, items for artifact 7 with kinds A, A and B form two groups. If the B
            // items have no column ids, only one record, for 7 and A, is inserted. Inserts use the
            // caller's transaction, and this method does not commit it.
            foreach (IGrouping<int, ItemBase> artifactGroup in from entry in items
                                                               group entry by entry.RegistryArtifactId)
            {
                int registryArtifactId = artifactGroup.Key;
                foreach (IGrouping<ArtifactKind, ItemBase> kindGroup in from entry in artifactGroup
                                                                        group entry by entry.ArtifactType)
                {
                    HashSet<RegistryColumnId> usedColumnIds = new HashSet<RegistryColumnId>();
                    foreach (ItemBase itemBase in kindGroup)
                    {
                        usedColumnIds.UnionWith(itemBase.columnIds);
                    }
                    // A set's count cannot be negative, so this only skips groups where no item
                    // used any column.
                    if (usedColumnIds.Count <= 0)
                    {
                        continue;
                    }
                    ModelHelper.InsertEnumerableInTransaction(transaction, new DeviceProfileRecord[1]
                    {
                        new DeviceProfileRecord(profileId, registryArtifactId, kindGroup.Key, usedColumnIds)
                    });
                }
            }
        }

        private static IEnumerable<RegistryColumnId> GetColumnIds(IEnumerable<DeviceProfileRecord> records)
        {
            // Merging into a set removes duplicates across records: records holding {1,2} and
            // {2,3} give 1, 2 and 3 once each. A HashSet keeps no fixed order, so the ids come
            // back in no guaranteed order.
            HashSet<int> hashSet = new HashSet<int>();
            foreach (DeviceProfileRecord record in records)
            {
                hashSet.UnionWith(record.GetColumnIds().Select(id => id));
            }
            return hashSet.Select(id => (RegistryColumnId)id);
        }
    }
}
