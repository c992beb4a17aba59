namespace EvidenceCenter.Base.ArtifactPathes
{
    public enum SQLiteOrigin
    {
        Unknown,
        Database,
        Db,
        Freelist,
        Journal,
        Ordinal,
        Roll,
        UnallocatedSpace,
        Wal,
        Unallocated,
        DataBase = Database
    }
}
