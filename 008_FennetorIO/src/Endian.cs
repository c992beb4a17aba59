namespace Fennetor.IO
{
    /// <summary>
    /// Byte order enumeration
    /// </summary>
    public enum Endian
    {
        /// <summary>
        /// Listed first, so little-endian is the default value of an unset Endian field or
        /// variable.
        /// </summary>
        LittleEndian,
        BigEndian
    }
}
