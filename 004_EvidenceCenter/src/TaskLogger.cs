/*
 * Writes task logs through the base logger and raises an event for each written message. The
 * header carries a company line and, for paid licence types, licence details. A static exit
 * handle, opened from a command-line parameter by OpenInstanceEvent, controls tracing: it is on
 * when general tracing is set or that handle is signalled. StartTask builds the start text and
 * hands it to WriteHeader, which goes through the overridden WriteMessage, so subscribers see the
 * same text as the file. LogError adds the time and the current object's label, and swallows any
 * failure.
 */
using Fennetor.Core;
using Fennetor.Core.Helpers;
using Fennetor.Core.License;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Time;
using System;
using System.Globalization;
using System.Text;
using System.Threading;

/// <summary>
/// Logger which is able to write messages to the log file and fire events
/// </summary>
public sealed class TaskLogger : BasicLogger, ITaskLogger, IBasicLogger
{
    /// <summary>
    /// Event which is invoked each time the new message is written to a log
    /// </summary>
    public event EventHandler<MessageEventArgs> MessageWritten;

    /// <summary>
    /// Shared by every instance in the process; stays null when no parameter is given or the named
    /// event cannot be opened, which leaves IsInstanceRunning false unless general tracing is on.
    /// </summary>
    static EventWaitHandle _evidenceCenterExitEvent = null;

    /// <summary>
    /// Command-line key whose value is the name of an existing wait handle.
    /// </summary>
    const string EVIDENCECENTER_EXIT_EVENT_KEY = "-evnt";
    const string TASK_START_FORMAT = "Task '{0}' is started at {1}";
    const string COMPANY_LINE_FORMAT = "Licensed to: {0}";
    const string SUPPORT_EXPIRATION_FORMAT = "Support expiration: {0}";
    const string LICENSE_EXPIRATION_FORMAT = "License expiration: {0}";
    const string LICENSE_CODE_FORMAT = "License code: {0}";
    const string LOG_FILE_EXTENSION = "txt";

    [NonSerialized]
    internal string outputPath;

    /// <summary>
    /// Opens the exit event whose name is passed on the command line,
    /// unless it has already been opened.
    /// </summary>
    public static void OpenInstanceEvent()
    {
        string eventName = CommandLineHelper.GetParameterValue(EVIDENCECENTER_EXIT_EVENT_KEY);

        if (string.IsNullOrEmpty(eventName))
            return;

        // The handle is opened only once per process; later calls keep the first handle.
        if (_evidenceCenterExitEvent != null)
            return;

        try
        {
            // OpenExisting throws when no event of that name exists or access is denied, and the
            // catch then leaves the field null.
            _evidenceCenterExitEvent = EventWaitHandle.OpenExisting(eventName);
        }
        catch
        {
            //If the event can not be found, just remember no event to use for synchronization
            _evidenceCenterExitEvent = null;
        }
    }

    /// <summary>
    /// Trace output follows static process state, so every logger instance reports the same value.
    /// </summary>
    public override bool IsTraceEnabled => IsInstanceRunning;

    private ILabeledItem _currentObject;

    /// <summary>
    /// Gets or sets the current source object which is being analyzed.
    /// </summary>
    public ILabeledItem CurrentObject
    {
        get => _currentObject;
        set => _currentObject = value;
    }

    /// <summary>
    /// Gets the name of the attached company.
    /// </summary>
    private string CompanyLine => _companyLine;

    public static string GetDefaultCaseDirectory
    {
        get
        {
            // Without a session, the resources folder is used instead of a path under the case
            // data root.
            if (AppServices.CurrentSession == null)
                return AppPaths.GetResourcesFolder();

            return Fennetor.IO.Path.Combine(Fennetor.IO.Configuration.CaseDataRootDir, ProfileHolder.DecodeString("", 8));
        }
    }

    public static string BuildLogFileName(string directory, string name, Guid id = default)
    {
        // The default Guid means the caller gave none, so a fresh one supplies the two-character
        // fragment.
        if (id == default(Guid))
            id = Guid.NewGuid();

        var now = DateTime.Now;
        // The name combines the local date and time parts, the first two characters of the Guid
        // string and the name cut to at most 15 characters before cleanup, so a 20-character name
        // keeps only its first 15. The name must not be null because Length and Substring are
        // called on it.
        string fileName = string.Format(
            CultureInfo.InvariantCulture,
            ProfileHolder.DecodeString("", 13),
            now.Year,
            now.Month,
            now.Day,
            now.Hour,
            now.Minute,
            now.Second,
            id.ToString().Substring(0, 2),
            Fennetor.IO.Path.CleanupFileName(name.Substring(0, Math.Min(name.Length, 15))),
            ProfileHolder.DecodeString("", 13));

        return FileUtils.GetUniqueFilePath(directory, fileName);
    }

    public static bool IsInstanceRunning
    {
        get
        {
            // General tracing short-circuits the check, so the handle is not touched.
            if (TraceFlags.IsGeneralTraceEnabled)
                return true;

            try
            {
                // WaitOne(0) tests the signalled state without blocking; a disposed or failing
                // handle ends in the catch and counts as not running.
                return _evidenceCenterExitEvent != null && _evidenceCenterExitEvent.WaitOne(0);
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Creates the new logger which uses the specified file for logging
    /// </summary>
    /// <param name="logFile">The path to the log file to use</param>
    /// <param name="companyLine">The name of the attched company</param>
    public TaskLogger(string logFile, string companyLine = "") : base(logFile, false)
    {
        // The product-and-company constant is the fallback, and a non-empty companyLine argument
        // replaces it.
        _companyLine = Fennetor.Core.License.Constants.ProductNameWithCompanyName;
        CurrentObject = null;
        if (!string.IsNullOrEmpty(companyLine))
            _companyLine = companyLine;
    }

    private readonly string _companyLine;

    public void StartTask(IAnalysisTask task)
    {
        if (task == null)
            throw new System.ArgumentNullException($"{nameof(task)}");

        var sb = new System.Text.StringBuilder();
        sb.AppendFormat(
            CultureInfo.InvariantCulture, TASK_START_FORMAT,
            task.TaskName,
            DateTime.Now);
        sb.AppendLine();

        // Reading TaskInformation may throw; the error is ignored so the start line is still
        // written without the extra text.
        try
        {
            var info = task.TaskInformation;

            if (!string.IsNullOrEmpty(info))
            {
                sb.Append(info);
            }
        }
        catch
        {
        }

        this.WriteHeader(sb.ToString());
    }

    public void WriteHeader(string header)
    {
        StringBuilder sb = new StringBuilder();
        // Licence details appear only together with a company line, and the blank line separates
        // them from the header text.
        if (!string.IsNullOrEmpty(CompanyLine))
        {
            sb.AppendLine(CompanyLine);
            sb = this.FormatSerialNumberInformation(sb);
            sb.AppendLine();
        }

        if (!string.IsNullOrWhiteSpace(header))
            sb.AppendLine(header);

        // The separator ends every header, even when the header text is blank.
        sb.AppendLine("*******************************");

        WriteMessage(sb.ToString());
    }

    private StringBuilder FormatSerialNumberInformation(StringBuilder message)
    {
        var license = AppServices.FeaturesManager;

        if (license == null)
            return message;

        // Free, trial and internal automation licences add nothing to the header.
        if (license.LicenseType == LicenseType.Free ||
            license.LicenseType == LicenseType.Trial ||
            license.LicenseType == LicenseType.InternalAutomation)
            return message;

        message.AppendFormat("Licensed by: {0}", license.CustomerName);
        var expireTime = license.GetFeatureDateTimeValue("-- KEEP THE FORMAT!!! --");

        // The expiration line is written only when the date is not the default value, and its
        // format depends on whether the feature is present.
        if (!TimeFormatHelper.IsDefault(expireTime))
        {
            message.AppendLine();
            string expirationFormat = license.HasFeature("-- KEEP THE FORMAT!!! --")
                ? ProfileHolder.DecodeString("", 12)
                : LICENSE_EXPIRATION_FORMAT;
            message.AppendFormat(CultureInfo.InvariantCulture, expirationFormat, expireTime);
        }

        // Output so far reads "Licensed by: X", an optional expiration line, then "License code:
        // K", with each line ended by a newline.
        message.AppendLine();
        message.AppendFormat(LICENSE_CODE_FORMAT, license.RegistrationKey);
        message.AppendLine();

        return message;
    }

    /// <summary>
    /// Adds the new message to execution log and fires corresponding events
    /// </summary>
    /// <param name="message">The message to write to the log</param>
    protected override void WriteMessage(string message)
    {
        // The base write runs first, so the event fires only after it returns; if it throws,
        // subscribers are not notified.
        base.WriteMessage(message);
        MessageWritten?.Invoke(this, new MessageEventArgs(message));
    }

    private string PrependExtendedInformation(string message)
    {
        var sb = new StringBuilder();

        // When a current object is set, a line with the local time and its label comes before the
        // message.
        if (CurrentObject != null)
        {
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0} ({1})", DateTime.Now, CurrentObject.Label);
            sb.AppendLine();
        }

        sb.Append(message);

        return sb.ToString();
    }

    public override void LogError(string message, Exception e, params object[] arguments)
    {
        try
        {
            string text = FormatMessageSafe(message, arguments);
            // Exception text is formatted only when e is non-null; otherwise the line after the
            // error stays empty.
            string detailedErrorDescription = (e == null) ? string.Empty : string.Format(ProfileHolder.DecodeString("", 14), e);
            // Produces, for example, "[time]: ERROR: text" and then the exception detail on the
            // next line.
            string fullMessage = String.Format(CultureInfo.InvariantCulture,
                                               "[{0}]: ERROR: {1}\r\n{2}",
                                               DateTime.Now, text, detailedErrorDescription);

            // Any exception from formatting or writing is swallowed, so logging an error never
            // throws to the caller.
            WriteMessage(this.PrependExtendedInformation(fullMessage));
        }
        catch
        {
            // ignore errors while logging and just close the method
            return;
        }
    }

    public void LogMessage(string message, Action delegateToDump)
    {
        // delegateToDump must not be null; for a static method Target is null, and the text after
        // "at" is then empty.
        string targetInfo = string.Format("{0} at {1}", delegateToDump.Method.Name, delegateToDump.Target);
        string msg = string.Format("{0} - {1}", message, targetInfo);
        base.LogMessage(msg);
    }
}
