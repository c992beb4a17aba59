namespace Fennetor.IO
{
    public enum FileAccess
    {
        /// <summary>
        /// Read and Write are separate bits, so a combined value carries both flags.
        /// </summary>
        Read = 0x00000001,
        /// <summary>
        /// Write alone is the choice that replaces the obsolete combined Read and Write value.
        /// </summary>
        Write = 0x00000002,
        /// <summary>
        /// ReadWrite is deprecated due to inconsistent behaviour with manual filesystem parsing. Use Read or Write instead
        /// </summary>
        [System.Obsolete("ReadWrite is deprecated due to inconsistent behaviour with manual filesystem parsing. Use Read or Write instead")]
        ReadWrite = 0x00000003,
    }
}
