/*
 * Holds the step that the wizard's navigation panel highlights and a RAM acquisition flag. Both
 * raise change notifications through SetAndNotify, so bound views update when a page sets them.
 */
using EvidenceCenter.Ui.WPF.ViewModel;
using Triage.Base.Ui.Model;

namespace Triage.Ui.ViewModel.Pages
{
    public class NavigationPanelViewModel : ViewModelBase, INavigationPanelViewModel
    {
        private TriageStep _selectedTriageStep;

        public TriageStep SelectedTriageStep
        {
            get => _selectedTriageStep;
            set => SetAndNotify(ref _selectedTriageStep, value);
        }

        private bool _RAMAcquisitionEnabled;
        public bool RAMAcquisitionEnabled
        {
            get => _RAMAcquisitionEnabled;
            set => SetAndNotify(ref _RAMAcquisitionEnabled, value);
        }
    }
}
