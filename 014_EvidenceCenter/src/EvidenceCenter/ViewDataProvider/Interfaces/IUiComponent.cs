namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    /// <summary>
    /// A UI component (view or view model) handed to a controller.
    /// </summary>
    public interface IUiComponent
    {
    }
}
