namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// One entry of a menu button.
    /// </summary>
    public interface IMenuButtonItemModel
    {
    }
}
