/// <summary>
/// Sends progress updates only when a reporter is present. The extension form also swallows a
/// cancellation request raised by the reporter, while any other exception still propagates.
/// </summary>
public static class ProgressExtensions
{
    public static void ReportProgress(IProgressReporter reporter, string message, int progress)
    {
        if (reporter != null)
        {
            reporter.UpdateProgress(message, progress);
        }
    }

    public static void TryReportProgress(this IProgressReporter reporter, string message, int progress)
    {
        if (reporter == null) return;

        try
        {
            reporter.UpdateProgress(message, progress);
        }
        catch (CancelRequestedException)
        {
        }
    }
}
