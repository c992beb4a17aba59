namespace EvidenceCenter.Base.Entities
{
    [System.Flags]
    public enum ScanFlags
    {
        Flag1 = 1,
        Flag2 = 2,
        Flag3 = 3
    }
}
