using Triage.Base.Ui.Model;

namespace Triage.Ui.ViewModel.Pages
{
    /// <summary>
    /// Step indicator shown on the wizard's pages.
    /// </summary>
    public interface INavigationPanelViewModel
    {
        TriageStep SelectedTriageStep { get; set; }

        bool RAMAcquisitionEnabled { get; set; }
    }
}
