namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewModel
{
    /// <summary>
    /// A page that shows a title and subtitle (TitledViewModelBase).
    /// </summary>
    public interface ITitledViewModelBase
    {
    }
}
