namespace EvidenceCenter.ViewDataProvider.Controller.DataProviders
{
    /// <summary>
    /// Base of the timeline data providers (case timeline and file system timeline).
    /// </summary>
    public interface ITimelineDataProvider
    {
    }
}
