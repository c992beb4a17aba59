using System;

namespace EvidenceCenter.Base
{
    /// <summary>How an artifact was found deleted; the flags combine (a carved record inside a deleted file).</summary>
    [Flags]
    public enum DeletedStatus
    {
        NotDeleted = 0,
        FileDeleted = 1,
        FileRecycled = 2,
        Carved = 4,
        SQLiteFreeList = 8,
        SQLiteUnallocated = 16,
        SQLiteEntryDeleted = 32,
        HasDeletedMarkInApplication = 64,
        RelatedApplicationDataNotFound = 128
    }
}
