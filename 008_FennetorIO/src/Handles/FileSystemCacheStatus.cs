namespace Fennetor.IO.Handles
{
    /// <summary>
    ///     Filesystem cache status.
    /// </summary>
    public enum FileSystemCacheStatus
    {
        /// <summary>
        ///     Not supported.
        /// </summary>
        NotSupported,

        /// <summary>
        ///     Cache creation process has not started yet.
        /// </summary>
        NotStarted,

        /// <summary>
        ///     Cache creation is in progress.
        /// </summary>
        InProcess,

        /// <summary>
        ///     Cache creation completed.
        /// </summary>
        Completed,

        /// <summary>
        ///     Cache creation canceled.
        /// </summary>
        Cancelled,

        /// <summary>
        ///     Cache creation failed with an unknown error.
        /// </summary>
        UnknownError,
        Created,
        Waiting,
        Creating,
        NotCreatedNoCache,
        NotCreated,
        Failed
    }
}
