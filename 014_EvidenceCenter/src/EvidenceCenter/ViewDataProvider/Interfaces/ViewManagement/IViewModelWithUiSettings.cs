namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    /// <summary>
    /// A view model whose UI settings are saved and restored.
    /// </summary>
    public interface IViewModelWithUiSettings
    {
    }
}
