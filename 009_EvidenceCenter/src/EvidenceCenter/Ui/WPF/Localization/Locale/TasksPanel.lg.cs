/*
 * Provides three task-panel labels as static get-only strings. Each is looked up through
 * LocalizationHelper.GetLocalizedStringResource with a key prefixed "TasksPanel_" on every read.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    /// <summary>
    /// TasksPanel.
    /// </summary>
    public static class TasksPanel
    {
        /// <summary>
        /// TasksPanel_CancelTasks.
        /// </summary>
        public static string CancelTasks
        {
            get
            {
                // The key is "TasksPanel_" plus the property name, so CancelTasks resolves
                // "TasksPanel_CancelTasks". Nothing is stored between reads.
                return LocalizationHelper.GetLocalizedStringResource("TasksPanel_CancelTasks");
            }
        }

        /// <summary>
        /// TasksPanel_EnterData.
        /// </summary>
        public static string EnterData
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("TasksPanel_EnterData");
            }
        }

        /// <summary>
        /// TasksPanel_ServerLog.
        /// </summary>
        public static string ServerLog
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("TasksPanel_ServerLog");
            }
        }
    }
}
