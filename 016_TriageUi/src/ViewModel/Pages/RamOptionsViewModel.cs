/*
 * Lets the user choose where the RAM image is saved. The constructor creates one progress page set
 * to RAM capture and keeps it as the fixed next page. It preselects the device with the most free
 * space, and page validity follows the folder browser. OnNext copies the chosen folder into the
 * transferred result. ProgressDisplayViewModel then reads it as ExportTargetFolderPath to build
 * the target folder.
 */
using System;
using Triage.Ui.ViewModel.Navigation;
using Triage.Ui.ViewModel.Pages.TriageProgress;
using Triage.Base.Ui.Model;
using Triage.Ui.Controller;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;
using EvidenceCenter.Launcher.ViewModel.Factories;
using Base.Ui.WPF.Helpers;

namespace Triage.Ui.ViewModel.Pages
{
    public class RamOptionsViewModel : TriageNavigationMemberViewModelBase, IRamOptionsViewModel
    {
        private readonly INavigationMember _nextPage;

        public override Lazy<INavigationMember> GetNextPage => new Lazy<INavigationMember>(() => _nextPage);
        public IFileBrowserControlViewModel FolderBrowserControl { get; }

        /// <summary>
        /// Computed from the browser on every read; the change callback below makes the page
        /// re-evaluate it when the path changes.
        /// </summary>
        public override bool IsValid => FolderBrowserControl.IsValid;

        public RamOptionsViewModel(IProgressDisplayViewModelFactory progressDisplayViewModelFactory, IFileBrowserControlViewModelFactory fileBrowserControlViewModelFactory, INavigationPanelViewModelFactory panelFactory)
            : base (panelFactory, TriageStep.RamOrNotRamPage, PropertiesTerms.RamAcquisitionOptions)
        {
            var progressDisplayViewModel = progressDisplayViewModelFactory.CreateViewModel();
            progressDisplayViewModel.TypeOfProgressView = TypeOfProgressView.RAMCaptureProgress;
            _nextPage = progressDisplayViewModel;


            FolderBrowserControl = fileBrowserControlViewModelFactory.CreateFolderBrowserViewModel(string.Empty,
                () => PropertiesTerms.SelectFolder, null, false, true, true);
            FolderBrowserControl.ValidationType = FileBrowserType.StorageMediaSelector;
            FolderBrowserControl.SelectedPath = FileBrowseHelper.DeviceWithMaxFreeSpace();
            FolderBrowserControl.SetOnSelectedPathChanged(InvalidateIsValidState);
        }

        public override void OnNext()
        {
            // Must come before base.OnNext so the progress page already sees the chosen folder
            // when it loads.
            GetTransferredResult.ExportTargetFolderPath = FolderBrowserControl.SelectedPath;
            base.OnNext();
        }

        public void FocusFolderSelector() => FolderBrowserControl.Focus();
    }
}
