namespace Fennetor.IO
{
    /// <summary>
    ///     Duplicate status.
    /// </summary>
    public enum DuplicateStatus
    {
        /// <summary>
        ///     No duplicated found.
        /// </summary>
        NotDuplicate,

        /// <summary>
        ///     Duplicate file.
        /// </summary>
        Duplicate,

        /// <summary>
        ///     Status of a file is unknown, try to compare by other means.
        /// </summary>
        UnknownDuplicateStatus
    }
}
