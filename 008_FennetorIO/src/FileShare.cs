/*
 * Sharing bits. ReadWrite = 3 is Read | Write, and Inheritable uses bit 0x10.
 */
namespace Fennetor.IO
{
    /// <summary>
    ///     FileShare.
    /// </summary>
    public enum FileShare
    {
        /// <summary>
        /// Zero value, meaning no sharing bits are set.
        /// </summary>
        None = 0x00000000,

        Read = 0x00000001,

        Write = 0x00000002,

        ReadWrite = 0x00000003,

        Delete = 0x00000004,

        Inheritable = 0x00000010
    }
}
