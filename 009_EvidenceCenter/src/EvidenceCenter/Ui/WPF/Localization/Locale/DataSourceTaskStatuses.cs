/*
 * Exposes six task-status labels as get-only static strings, each fetched from
 * LocalizationHelper.GetLocalizedStringResource with a fixed key on every read. The class holds no
 * fields or cache, so a caller gets whatever the helper returns for that key at the moment of
 * access.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    /// <summary>
    /// DataSourceTaskStatuses.
    /// </summary>
    public static class DataSourceTaskStatuses
    {
        /// <summary>
        /// InProcess.
        /// </summary>
        public static string InProcess
        {
            get
            {
                // The key is "DataSourceTaskStatuses_" followed by the status word. The C#
                // property name plays no part in the lookup, so only the string literal decides
                // which resource is requested.
                return LocalizationHelper.GetLocalizedStringResource("DataSourceTaskStatuses_InProcess");
            }
        }

        /// <summary>
        /// Success.
        /// </summary>
        public static string Success
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("DataSourceTaskStatuses_Success");
            }
        }

        /// <summary>
        /// Failure.
        /// </summary>
        public static string Failure
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("DataSourceTaskStatuses_Failure");
            }
        }

        /// <summary>
        /// Errors.
        /// </summary>
        public static string Errors
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("DataSourceTaskStatuses_Errors");
            }
        }

        /// <summary>
        /// Cancelled.
        /// </summary>
        public static string Cancelled
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("DataSourceTaskStatuses_Cancelled");
            }
        }

        /// <summary>
        /// Pending.
        /// </summary>
        public static string Pending
        {
            get
            {
                // Pending uses the same prefix as the others. A further status label would take
                // this same shape: a get-only property that passes a prefixed literal to the
                // helper.
                return LocalizationHelper.GetLocalizedStringResource("DataSourceTaskStatuses_Pending");
            }
        }
    }
}
