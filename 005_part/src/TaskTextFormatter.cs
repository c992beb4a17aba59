/*
 * Turns a task's state into a localized status line and, through the ref argument, updates a
 * progress percentage. The snapshot and progress-source entry points pull out status, start time,
 * delay and a not-started flag. They then share one private status switch, which asks a helper for
 * the run-at text of scheduled tasks. LocalizeText separately resolves a term key, optionally with
 * arguments, into formatted localized text.
 */
using System;
using System.Diagnostics;
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Time;
using EvidenceCenter.Ui.WPF.Localization;

public static class TaskTextFormatter
{
    private static readonly Lazy<string> processName;

    public static bool IsSupported()
    {
        return false;
    }

    /// <summary>
    /// The snapshot values are passed by position as status, start time and delay; the not-started
    /// flag is true when dm() is the default time.
    /// </summary>
    public static string FormatSnapshot(TaskSnapshot snapshot, ref int progress)
    {
        return GetStatusText(snapshot.de(), snapshot.d5(), snapshot.dc(), TimeFormatHelper.IsDefault(snapshot.dm()), ref progress);
    }

    public static string FormatTaskInfo(ProgressSource source, ref int progress)
    {
        DateTime dateTime = DateTimeFormatter.GetDefaultDateTime();
        TimeSpan timeSpan = TimeSpan.Zero;
        TimeWindow timeWindow;
        // Only a TimeWindow source supplies a start time and delay; other sources keep the default
        // date-time and a zero delay.
        if ((timeWindow = (source as TimeWindow)) != null)
        {
            dateTime = timeWindow.t();
            timeSpan = timeWindow.i();
        }
        return GetStatusText(source.TaskStatus, dateTime, timeSpan, TimeFormatHelper.IsDefault(source.StartedAt), ref progress);
    }

    /// <summary>
    /// Use this overload when only the text matters: the progress result goes into a local and is
    /// dropped.
    /// </summary>
    public static string GetStatusText(TaskStatus status)
    {
        int num = 0;
        return GetStatusText(status, default(DateTime), TimeSpan.Zero, false, ref num);
    }

    /// <summary>
    /// Progress is left as the caller had it for Running and WaitingForUserInput, set to 0 for
    /// states that have not run, and set to 100 for finished ones.
    /// </summary>
    private static string GetStatusText(TaskStatus status, DateTime startTime, TimeSpan delay, bool notStarted, ref int progress)
    {
        string result;
        switch (status)
        {
            case TaskStatus.Scheduled:
                result = GetScheduledText(status, startTime, delay);
                progress = 0;
                break;
            case TaskStatus.Running:
                result = Locale.PropertiesTerms.OperationInProgress;
                break;
            case TaskStatus.Completed:
                result = Locale.PropertiesTerms.OperationCompletedSuccessfully;
                progress = 100;
                break;
            case TaskStatus.Failed:
                result = Locale.PropertiesTerms.OperationFailedToComplete;
                progress = 100;
                break;
            case TaskStatus.CompletedWithErrors:
                result = Locale.PropertiesTerms.OperationCompletedWithErrors;
                progress = 100;
                break;
            case TaskStatus.Canceled:
                // The not-started flag only matters here: canceling before start reports 0, and
                // canceling later reports 100.
                if (notStarted)
                {
                    result = Locale.PropertiesTerms.OperationCanceledBeforeStart;
                    progress = 0;
                    break;
                }
                result = Locale.PropertiesTerms.OperationCanceled;
                progress = 100;
                break;
            case TaskStatus.WaitingForUserInput:
                result = Locale.PropertiesTerms.OperationWaitingUserInput;
                break;
            default:
                throw new ArgumentException(string.Format("Unknown task status {0}", status));
        }
        return result;
    }

    private static string GetScheduledText(TaskStatus status, DateTime startTime, TimeSpan delay)
    {
        if (status != TaskStatus.Scheduled)
        {
            return string.Empty;
        }
        // With neither a start time nor a delay there is no run-at moment, so the plain scheduled
        // term is used.
        if (TimeFormatHelper.IsDefault(startTime) && delay.Ticks == 0L)
        {
            return Locale.PropertiesTerms.OperationScheduled;
        }
        string str;
        if (TimeFormatHelper.IsDefault(startTime))
        {
            // With only a delay, it is added to year one. For example, 2h30m gives 02:30.
            // ToLocalTime treats this unspecified kind as UTC, and only the time of day is shown.
            DateTime runAt = default(DateTime);
            runAt = runAt.Add(delay);
            str = DateTimeExtensions.ToTimeString(runAt.ToLocalTime());
        }
        else
        {
            DateTime runAt = startTime.Add(delay);
            str = DateTimeExtensions.FormatDateTime(runAt.ToLocalTime(), "");
        }
        return string.Format(Locale.PropertiesTerms.OperationScheduledToRunAt0OrLater, str);
    }

    public static string LocalizeText(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }
        string text;
        // Without the parsed form, the whole value is tried as a term key, falling back to the
        // value itself.
        if (!KeyParser.l(value))
        {
            if (LocalizationHelper.TryGetLocalizedPropertiesTerm(value, out text))
            {
                return text;
            }
            return value;
        }
        string key;
        string[] array;
        if (KeyParser.l(value, out key, out array) == 0)
        {
            return value;
        }
        if (!LocalizationHelper.TryGetLocalizedPropertiesTerm(key, out text))
        {
            return value;
        }
        // An argument starting with '^' names another term and is replaced in place by its
        // localized text when found. For example, ["^Files","3"] becomes [localized Files,"3"].
        for (int i = 0; i < array.Length; i++)
        {
            string text2 = array[i];
            if (!string.IsNullOrEmpty(text2) && text2[0] == '^')
            {
                string text3;
                if (LocalizationHelper.TryGetLocalizedPropertiesTerm(text2.Substring(1), out text3))
                {
                    array[i] = text3;
                }
            }
        }
        return string.Format(text, array);
    }

    static TaskTextFormatter()
    {
        // PublicationOnly lets racing first readers each run the factory, but only one result is
        // kept. The process handle is disposed after reading its name.
        processName = new Lazy<string>(() =>
        {
            string message;
            using (Process currentProcess = Process.GetCurrentProcess())
            {
                message = currentProcess.ProcessName.ToLowerInvariant();
            }
            return message;
        }, LazyThreadSafetyMode.PublicationOnly);
    }
}
