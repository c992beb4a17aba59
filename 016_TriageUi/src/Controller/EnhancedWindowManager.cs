/*
 * Adapts the shared enhanced window manager to the triage UI by handing the resolved dialog host,
 * navigation frame and task reporter factories to the base, with null for its third argument.
 */
using EvidenceCenter.PersistentOptions;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using Triage.Ui.ViewModel.Pages;

namespace Triage.Ui.Controller;

public class EnhancedWindowManager : EvidenceCenter.Ui.View.ViewFactory.EnhancedWindowManager
{
    public EnhancedWindowManager(IWindowManager windowManager,
            IDialogHostViewModelFactory dialogHostViewModelFactory,
            ICustomNavigationFrameViewModelFactory navigationFrameViewModelFactory,
            ITaskReporterViewModelFactory taskReporterViewModelFactory)
        : base(windowManager, dialogHostViewModelFactory, null, navigationFrameViewModelFactory,
               taskReporterViewModelFactory)
    {
    }

    /// <summary>
    /// This window manager has no start wizard page; any call throws NotSupportedException.
    /// </summary>
    protected override INavigationMember GetStartWizardPage(SearchHistoriesOptions options)
    {
        throw new System.NotSupportedException();
    }
}
