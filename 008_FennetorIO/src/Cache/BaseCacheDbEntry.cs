using System.Collections.Generic;
using EvidenceCenter.Database;

namespace Fennetor.IO.Cache
{
    /// <summary>
    /// A row of a cache table: each entry names its table, its row condition and its columns.
    /// </summary>
    public abstract class BaseCacheDbEntry
    {
        public abstract string TableName { get; }

        public abstract string SliceCriterion { get; }

        public abstract string IdNameQualified { get; }

        public abstract IList<string> GetFieldsToLoad(DbEngine dbEngine);

        public abstract IList<string> GetFieldsToStore(DbEngine dbEngine);

        public abstract IList<object> GetValuesToStore(DbEngine dbEngine);
    }
}
