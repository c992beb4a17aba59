/*
 * Base for an item taken from an SQLite table, holding its row id, its index in the table, its
 * origin, an offset and length, and an actuality flag, plus a check that groups the two
 * journal-type origins together.
 */
namespace EvidenceCenter.Base.ArtifactPathes
{
    using System;

    public abstract class ArtifactSQLiteTable
    {
        public abstract string TableName { get; }
        /// <summary>
        /// Left out by serializers that honour NonSerializedAttribute, and visible only within this
        /// assembly.
        /// </summary>
        [NonSerialized]
        internal string scratchText;

        private long rowId;
        public long RowId { get => this.rowId; set => this.rowId = value; }

        private long indexInTable;
        public long IndexInTable { get => this.indexInTable; set => this.indexInTable = value; }

        private SQLiteOrigin sqliteItemOrigin;
        public SQLiteOrigin SQLiteItemOrigin { get => this.sqliteItemOrigin; set => this.sqliteItemOrigin = value; }

        private long offset;
        public long Offset { get => this.offset; set => this.offset = value; }

        private long length;
        public long Length { get => this.length; set => this.length = value; }

        private bool isActual;
        public bool IsActual { get => this.isActual; set => this.isActual = value; }

        /// <summary>
        /// Returns true for both the Wal and Journal origins, so write-ahead-log items count as
        /// journal items; any other origin gives false.
        /// </summary>
        public bool IsJournalOrigin()
        {
            if (this.SQLiteItemOrigin == SQLiteOrigin.Wal) return true;
            return this.SQLiteItemOrigin == SQLiteOrigin.Journal;
        }
    }
}
