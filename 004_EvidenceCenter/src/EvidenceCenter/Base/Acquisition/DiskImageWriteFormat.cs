namespace EvidenceCenter.Base.Acquisition
{
    public enum DiskImageWriteFormat
    {
        E01,
        Mem,
        Raw,
        Tar
    }
}
