namespace EvidenceCenter.Base.TypeConverting
{
    public enum Endianness
    {
        BigEndian
    }
}
