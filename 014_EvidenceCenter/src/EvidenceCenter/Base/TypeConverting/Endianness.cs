namespace EvidenceCenter.Base.TypeConverting
{
    /// <summary>
    /// The byte order in which a raw value is read when it is converted for display.
    /// </summary>
    public enum Endianness
    {
        BigEndian,
        LittleEndian
    }
}
