namespace EvidenceCenter.ViewDataProvider.Data
{
    /// <summary>
    /// A check-state change of a task row kept back by the view until the row can take it; the
    /// task model only holds it for the view.
    /// </summary>
    public sealed class CheckItemDelayedAction
    {
    }
}
