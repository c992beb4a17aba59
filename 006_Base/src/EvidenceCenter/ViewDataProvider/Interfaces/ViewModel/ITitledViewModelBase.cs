namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewModel
{
    /// <summary>
    /// A page with a title whose changing part is set at run time.
    /// </summary>
    public interface ITitledViewModelBase
    {
        string DynamicTitlePart { get; set; }
    }
}
