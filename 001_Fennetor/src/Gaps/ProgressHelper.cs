/// <summary>Reports progress to a sink that may be absent.</summary>
internal static class ProgressHelper
{
    /// <summary>Tells <paramref name="sink"/> the operation and its percentage done; nothing when there is no sink.</summary>
    internal static void Report(IProgressSink sink, string operation, int percents)
    {
        sink?.FireProgress(operation, percents);
    }
}
