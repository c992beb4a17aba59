namespace EvidenceCenter.ViewDataProvider.Controller.DataProviders
{
    public interface IFileSystemTimelineDataProvider : jc
    {
        void SubscribeToEvents();
    }
}
