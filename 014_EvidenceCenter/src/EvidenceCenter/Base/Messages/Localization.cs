using System;
using EvidenceCenter.Base.Engine;
using EvidenceCenter.Base.Time;
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Base.Messages
{
    /// <summary>
    /// Status texts of engine tasks for the task panel.
    /// </summary>
    public static class Localization
    {
        /// <summary>
        /// Builds the status text of a task from its state. Finished states show a full bar,
        /// scheduled and cancelled-before-start show an empty one; running and waiting states keep
        /// the reported progress. States without a text of their own show the engine's status line.
        /// </summary>
        public static string GetStatusMessage(EcTaskProgress task, ref int progress)
        {
            switch (task.State)
            {
                case TaskStatus.Pending:
                    progress = 0;
                    return Locale.PropertiesTerms.OperationScheduled;
                case TaskStatus.InProgress:
                    return Locale.PropertiesTerms.OperationInProgress;
                case TaskStatus.Success:
                case TaskStatus.Completed:
                    progress = 100;
                    return Locale.PropertiesTerms.OperationCompletedSuccessfully;
                case TaskStatus.Failure:
                case TaskStatus.Error:
                    progress = 100;
                    return Locale.PropertiesTerms.OperationFailedToComplete;
                case TaskStatus.Errors:
                    progress = 100;
                    return Locale.PropertiesTerms.OperationCompletedWithErrors;
                case TaskStatus.Canceled:
                    if (TimeFormatHelper.IsDefault(task.StartTime))
                    {
                        progress = 0;
                        return Locale.PropertiesTerms.OperationCanceledBeforeStart;
                    }
                    progress = 100;
                    return Locale.PropertiesTerms.OperationCanceled;
                case TaskStatus.WaitingForUserInput:
                    return Locale.PropertiesTerms.OperationWaitingUserInput;
                default:
                    return task.Status ?? string.Empty;
            }
        }

        /// <summary>
        /// The engine puts the error of a paused run on the lines after the status; a task that
        /// runs again shows the status line only.
        /// </summary>
        public static string RemoveErrorIfPaused(string status)
        {
            if (string.IsNullOrEmpty(status))
                return status;
            var end = status.IndexOfAny(new[] { '\r', '\n' });
            return end < 0 ? status : status.Substring(0, end);
        }
    }
}
