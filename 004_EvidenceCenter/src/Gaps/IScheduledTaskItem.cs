namespace EvidenceCenter.Base;

/// <summary>
/// Scheduled task found in a profile; IsWhitelisted marks known-good tasks.
/// </summary>
public interface IScheduledTaskItem : IProfileItemKeyAbstraction
{
    bool IsWhitelisted { get; }
}
