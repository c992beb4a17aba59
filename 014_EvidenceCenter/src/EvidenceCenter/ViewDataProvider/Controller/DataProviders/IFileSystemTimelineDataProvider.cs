/*
 * Timeline provider that adds an explicit call to subscribe to events.
 */
namespace EvidenceCenter.ViewDataProvider.Controller.DataProviders
{
    public interface IFileSystemTimelineDataProvider : ITimelineDataProvider
    {
        void SubscribeToEvents();
    }
}
