namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// View model of the media player.
    /// </summary>
    public interface IMediaPlayerViewModel
    {
    }
}
