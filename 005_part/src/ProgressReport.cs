/// <summary>
/// Immutable progress snapshot that ties a message and a percentage to their source; the
/// one-argument constructor uses an empty message and the source's LastProgress.
/// </summary>
public struct ProgressReport
{
    public readonly ProgressSource Source;

    public readonly string Message;

    public readonly int Percent;

    public ProgressReport(ProgressSource container) : this(container, string.Empty, container.LastProgress) { }

    public ProgressReport(ProgressSource container, string name, int currProgress)
    {
        Source = container;
        Message = name;
        Percent = currProgress;
    }
}
