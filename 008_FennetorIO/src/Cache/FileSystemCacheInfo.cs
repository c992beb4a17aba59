using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

namespace Fennetor.IO.Cache
{
    /// <summary>
    /// Represents an offset cache id with corresponding range of stored inums.
    /// </summary>
    public sealed class FileSystemCacheInfo: IDbRecord, IRecordInitializer<FileSystemCacheInfo>
    {
        public const string CacheIdFieldName = "CacheId";
        private const string FirstInumFieldName= "FirstInum";
        private const string LastInumFieldName = "LastInum";

        /// <summary>
        /// Shared by store and load lists; Id is left out here so INSERT/UPDATE never writes the
        /// sequential key.
        /// </summary>
        private static readonly string[] FieldsToStore = { CacheIdFieldName, FirstInumFieldName, LastInumFieldName };

        private int _id;
        /// <summary>
        /// Gets or sets the sequential identifier (sequential key) for the object.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets the table name.
        /// </summary>
        /// <value>
        /// The table name.
        /// </value>
		public string TableName
		{
			get { return "FileSystemCacheInfo"; }
		} 

        /// <summary>
        /// Gets the slice criterion: the "WHERE" portion of a query naming the primary key.
        /// </summary>
        /// <value>
        /// The slice criterion.
        /// </value>
		public string SliceCriterion
		{
			// The @Id parameter name must match the parameter the engine binds for the key; the
			// column name is fixed as "Id", not taken from a constant.
			get { return string.Format("{0} = @Id", /*0*/"Id"); }
		}

        /// <summary>
        /// Gets the id name qualified with the actual table name, which is useful in queries
        /// which may contain joins.
        /// </summary>
        /// <value>
        /// The id name qualified.
        /// </value>
        public string IdNameQualified
        {
            // Qualifies with the table name so the key stays unambiguous when joined tables also
            // have an Id column.
            get { return TableName + "." + "Id"; }
        }

        /// <summary>
        /// Gets the list of fields to load into the model in memory, originating from the database.
        /// </summary>
        /// <param name="dbEngine">The db engine.</param>
        /// <returns></returns>
        public IList<string> GetFieldsToLoad(DbEngine dbEngine)
        {
            // Returns a new list each call with Id appended last, so the load list is the store
            // fields plus the key.
            return FieldsToStore.Concat(new[] {"Id"}).ToList();
        }
        /// <summary>
        /// Gets the list of fields to store in the calculated INSERT/UPDATE. The ID is excluded.
        /// </summary>
        /// <param name="dbEngine">The db engine.</param>
        public IList<string> GetFieldsToStore(DbEngine dbEngine)
        {
            // Returns the shared static array itself, so the store list is the same instance on
            // every call.
            return FieldsToStore;
        }
        /// <summary>
        /// Gets the values to store in the database, in the same order as the store field name list.
        /// </summary>
        /// <param name="dbEngine">The db engine.</param>
        public IList<object> GetValuesToStore(DbEngine dbEngine)
        {
            // Order must match FieldsToStore exactly (CacheId, FirstInum, LastInum), since values
            // are paired with field names by position.
            return new object[] { CacheId, FirstInum, LastInum };
        }

        private string _cacheId;
        public string CacheId
        {
            get { return _cacheId; }
            set { _cacheId = value; }
        }

        private long _firstInum;
        public long FirstInum
        {
            get { return _firstInum; }
            set { _firstInum = value; }
        }

        private long _lastInum;
        public long LastInum
        {
            get { return _lastInum; }
            set { _lastInum = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSystemCacheInfo" /> class.
        /// </summary>
        public FileSystemCacheInfo()
        {
        }

        /// <summary>
        /// Takes unsigned inode numbers but stores them as signed long; the unchecked cast turns
        /// any value above long.MaxValue into a negative number, e.g. ulong.MaxValue becomes -1.
        /// </summary>
        public FileSystemCacheInfo(string cacheId, ulong firstInum, ulong lastInum)
        {
            CacheId = cacheId;
            FirstInum = (long)firstInum;
            LastInum = (long)lastInum;
        }

        /// <summary>
        /// Initializes an instance of this class using a data reader object.
        /// </summary>
        /// <param name="dbEngine">the same engine that was passed to GetFieldsToLoad in preceding call</param>
        /// <param name="reader">The reader.</param>
        /// <param name="additionalArg">An additional argument; not used.</param>
        /// <returns></returns>
        public FileSystemCacheInfo InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // Reads by column name, so the query must select every name from GetFieldsToLoad,
            // including Id.
            Id = reader.GetInt("Id");
            CacheId = reader.GetString(CacheIdFieldName);
            FirstInum = reader.GetLong(FirstInumFieldName);
            LastInum = reader.GetLong(LastInumFieldName);
            // Fills this instance in place and returns it, so the reader can chain on the same
            // object.
            return this;
        }
    }
}
