namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    /// <summary>
    /// Dialog host for a progress display; it has no members of its own.
    /// </summary>
    public interface IProgressDisplayDialogHostViewModel : IDialogHostViewModel
    {
    }
}
