/*
 * Narrows the shared navigation frame to triage pages and mirrors its active item as a typed,
 * notifying TriageActiveItem.
 */
using Triage.Base.Ui.Results;

namespace Triage.Ui.ViewModel.Navigation;

internal class CustomNavigationFrameViewModel : EvidenceCenter.Ui.WPF.ViewModel.UserControls.UIElements.Frames.CustomNavigationFrameViewModel<TriageNavigationMemberViewModelBase, TriageOptionsResult>
{
    private TriageNavigationMemberViewModelBase _triageActiveItem;

    public TriageNavigationMemberViewModelBase TriageActiveItem
    {
        get => _triageActiveItem;
        set => SetAndNotify(ref _triageActiveItem, value);
    }


    public CustomNavigationFrameViewModel() : base(false)
    {
    }


    public override void AddPage(EvidenceCenter.ViewDataProvider.AddDataSourceWizard.INavigationMember rootMember)
    {
        base.AddPage(rootMember);

        // TriageActiveItem is updated only here; if the active item is not a triage page, it
        // becomes null.
        TriageActiveItem = ActiveItem as TriageNavigationMemberViewModelBase;
    }
}
