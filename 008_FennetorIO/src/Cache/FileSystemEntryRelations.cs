/*
 * Keeps a closure table of file-system entry ancestry, with one row per ancestor/descendant pair
 * and the number of steps between them. CreateRelations is the write path: it adds each new node's
 * self row, then links the node's subtree under its parent's ancestors with one INSERT…SELECT per
 * node. The GetJoinedSliceCriteria methods build the read-side filter for "entries at or within a
 * depth below a node". Records load from and store to the database through the field lists and the
 * reader initializer.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennetor.Core.Logging;
using EvidenceCenter.Database;
using EvidenceCenter.Database.Sqlite;

namespace Fennetor.IO.Cache
{
    public sealed class FileSystemEntryRelations : BaseCacheDbEntry, IDbRecord, IRecordInitializer<FileSystemEntryRelations>
    {
        public const string TableNameConst = nameof(FileSystemEntryRelations);
        public const string PathLengthColumnName = nameof(PathLength);

        public ulong AncestorId { get; set; }
        public ulong DescendantId { get; set; }
        public int PathLength { get; set; }
        public FileSystemEntryRelations InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Id = reader.GetInt(nameof(Id));
            // Ids are read as signed 64-bit values and cast back to ulong, matching how the ulong
            // properties are written.
            AncestorId = (ulong) reader.GetLong(nameof(AncestorId));
            DescendantId = (ulong) reader.GetLong(nameof(DescendantId));
            PathLength = reader.GetInt(PathLengthColumnName);
            return this;
        }

        public int Id { get; set; }

		public override string TableName
		{
			get { return TableNameConst; }
		}

		public override string SliceCriterion
		{
			get
			{
                return "Id = @Id";
			}
		}

		public override string IdNameQualified
        {
	        get { return $"{TableName}.Id"; }
        }

        public override IList<string> GetFieldsToLoad(DbEngine dbEngine)
        {
            // Id is loaded but never stored, so inserts write only the three relation columns.
            return fieldsToStore.Concat(new[] {"Id"}).ToList();
        }

        public override IList<string> GetFieldsToStore(DbEngine dbEngine)
        {
            return fieldsToStore;
        }

        public override IList<object> GetValuesToStore(DbEngine dbEngine)
        {
            return new object[] { AncestorId, DescendantId, PathLength };
        }

        /// <summary>
        /// Joins every row ending at the parent with every row starting at the node. For A→B with
        /// self rows (A,A,0) and (B,B,0), it inserts (A,B,0+0+1)=(A,B,1). The
        /// p.DescendantId≠c.AncestorId test skips a relation whose parent equals the node.
        /// </summary>
        private static void UpdateRelations(IBasicLogger logger, IDbTransaction transaction, FsDatabaseInstance dbInstance, Relation relation)
        {
            var dbParameter1 = dbInstance.QueryFormatter.MakeParameter("AncestorId", relation.ParentAddress);
            var dbParameter2 = dbInstance.QueryFormatter.MakeParameter("DescendantId", relation.Address);
            ExceptionHelper.SafeLoggedHandler(logger, () =>
                     {
                         dbInstance.ExecuteWithParameters(@"INSERT INTO FileSystemEntryRelations(AncestorId, DescendantId, PathLength) 
              SELECT p.AncestorId, c.DescendantId, p.PathLength + c.PathLength + 1 
              FROM FileSystemEntryRelations p, FileSystemEntryRelations c 
              WHERE p.DescendantId=@AncestorId and c.AncestorId=@DescendantId and not (p.DescendantId=c.AncestorId)", new[] { dbParameter1, dbParameter2 }, transaction);

                     },
                     (System.Action)null, exception => $"Cannot update relations between {relation.Address} and it's parent {relation.ParentAddress}", false);

        }

        /// <summary>
        /// relationNodes is owned by the caller and mutated here. A node already in it is skipped
        /// entirely, including any second relation for the same Address. The skip holds across
        /// calls and within one batch.
        /// </summary>
        public static void CreateRelations(IBasicLogger logger, IDbTransaction transaction, FsDatabaseInstance dbInstance, IReadOnlyList<Relation> relations, HashSet<ulong> relationNodes)
        {
            var newRelations = new List<FileSystemEntryRelations>();
            var newNormalRelations = new List<Relation>();
            foreach (var relation in relations)
            {
                var currentNodeAddress = relation.Address;
                if (!relationNodes.Contains(currentNodeAddress))
                {
                    relationNodes.Add(currentNodeAddress);
                    newNormalRelations.Add(relation);
                    newRelations.Add(new FileSystemEntryRelations()
                    {
                        AncestorId = currentNodeAddress,
                        DescendantId = currentNodeAddress,
                        PathLength = 0
                    });
                }
            }
            // write diagonal relations we gathered
            dbInstance.ModelHelper.InsertEnumerableInTransaction(transaction, newRelations);
            foreach (var normalRelation in newNormalRelations)
            {
                UpdateRelations(logger, transaction, dbInstance, normalRelation);
            }
        }

        /// <summary>
        /// Depth 1 selects direct children of nativeAddress. Depth 0 matches only the node's own
        /// self row.
        /// </summary>
        public static KeyCriterion GetJoinedSliceCriteria(ulong nativeAddress, bool isFolder, int depth)
        {
            return CreateJoinedSliceCriteria(nativeAddress, isFolder, new EqCriterion("FileSystemEntryRelations.PathLength", depth));
        }

        /// <summary>
        /// Uses PathLength ≤ depth, so it also returns the node itself at depth 0 when its IsFolder
        /// matches.
        /// </summary>
        public static KeyCriterion GetJoinedSliceCriteriaAllChildren(ulong nativeAddress, bool isFolder, int depth)
        {
            return CreateJoinedSliceCriteria(nativeAddress, isFolder, new LesserOrEqCriterion("FileSystemEntryRelations.PathLength", depth));
        }

        static KeyCriterion CreateJoinedSliceCriteria(ulong nativeAddress, bool isFolder, KeyCriterion depthCriterion)
        {
            KeyCriterion ancestorCriterion = new EqCriterion("FileSystemEntryRelations.AncestorId", nativeAddress);
            // IsFolder is not a column of this table and is left unqualified, so it must come from
            // the table joined with this one.
            return new AndCriterion(new EqCriterion("IsFolder", isFolder), new AndCriterion(ancestorCriterion, depthCriterion));
        }
        static readonly string[] fieldsToStore;
        static FileSystemEntryRelations()
        {
            // The store list is returned directly by GetFieldsToStore, and load appends Id to a
            // copy.
            fieldsToStore = new[] { "AncestorId", "DescendantId", PathLengthColumnName };
        }
    }
}
