namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews
{
    /// <summary>
    /// An item the user can choose (check) in a list or tree.
    /// </summary>
    public interface IChoiceModelBase
    {
    }
}
