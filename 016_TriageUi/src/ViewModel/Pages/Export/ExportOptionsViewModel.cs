/*
 * Shows the export options page, where the user picks the folder the export is written to, and
 * sets up the export progress page that comes after it. The constructor builds the progress page
 * once and configures a folder browser. Each change of the selected path re-checks validity and
 * compares the size of the checked artifacts with the target directory. On activation an empty
 * path is filled from the transferred result or the user's home path. OnNext writes the chosen
 * folder back to the transferred result before base navigation runs.
 */
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.Launcher.ViewModel.FileBrowsingControls;
using EvidenceCenter.Launcher.ViewModel.Factories;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.ViewDataProvider.Interfaces;
using System;
using Triage.Ui.Controller;
using Triage.Base.Ui.Model;
using Triage.Ui.ViewModel.Navigation;
using EvidenceCenter.Ui.WPF;

namespace Triage.Ui.ViewModel.Pages.Export
{
    public sealed class ExportOptionsViewModel : TriageNavigationMemberViewModelBase, IExportOptionsViewModel
    {
        /// <summary>
        /// Progress page built once in the constructor; GetNextPage wraps this same instance each
        /// time it is read.
        /// </summary>
        private readonly INavigationMember _nextPage;

        private readonly IApplicationViewFactory _applicationViewFactory;

        public ExportOptionsViewModel(IProgressDisplayViewModelFactory progressDisplayViewModelFactory,
            IFileBrowserControlViewModelFactory fileBrowserControlViewModelFactory,
            INavigationPanelViewModelFactory panelFactory,
            IApplicationViewFactory applicationViewFactory)
            : base(panelFactory, TriageStep.Options, Locale.PropertiesTerms.ExportOptions)
        {
            _applicationViewFactory = applicationViewFactory;
            // The progress view model is switched to its export mode here, so the next page shows
            // export progress rather than another kind of progress.
            var progressDisplayViewModel = progressDisplayViewModelFactory.CreateViewModel();
            progressDisplayViewModel.TypeOfProgressView = TypeOfProgressView.ExportProgress;
            _nextPage = progressDisplayViewModel;
            CustomNextButtonCaption = "Export";
            var folderPath = string.Empty;

            // Starts with an empty path so that OnActivate can tell the user has not picked a
            // folder yet and supply a default.
            FolderBrowserControl = fileBrowserControlViewModelFactory.CreateFolderBrowserViewModel(folderPath, () => Locale.PropertiesTerms.SelectFolder);
            FolderBrowserControl.ValidationType = FileBrowserType.AbsolutePath;

            // Every change of the selected path runs the free-space check below.
            FolderBrowserControl.SetOnSelectedPathChanged(OnWhetherToStopIfFreeSpaceIsOver);
        }

        public override Lazy<INavigationMember> GetNextPage => new Lazy<INavigationMember>(() => _nextPage);

        public IFileBrowserControlViewModel FolderBrowserControl { get; }

        public override bool IsValid => FolderBrowserControl.IsValid;

        protected override void OnActivate()
        {
            base.OnActivate();

            // Only an empty selection is replaced, so a folder picked earlier survives leaving and
            // re-entering the page.
            if (string.IsNullOrEmpty(FolderBrowserControl.SelectedPath))
            {
                var path = GetTransferredResult.ExportTargetFolderPath;
                FolderBrowserControl.SelectedPath = string.IsNullOrEmpty(path) ? OsReportInformation.GetUserSpecificHomePath() : path;
            }

            IsValid = true;
        }

        public override void OnNext()
        {
            // Stored before base.OnNext so the following page can read the target folder from the
            // shared transferred result.
            GetTransferredResult.ExportTargetFolderPath = FolderBrowserControl.SelectedPath;
            base.OnNext();
        }

        public void FocusFolderSelector()
        {
            FolderBrowserControl.Focus();
        }

        /// <summary>
        /// Re-evaluates page validity, then warns when the checked artifacts do not fit in the
        /// selected directory; the warning does not block navigation.
        /// </summary>
        private void OnWhetherToStopIfFreeSpaceIsOver()
        {
            InvalidateIsValidState();
            if (!CheckDiskSpaceHelper.DoExportArtifactsFitInSelectedDirectory((ulong)GetTransferredResult.CheckedArtifactsSizeInBytes, FolderBrowserControl.SelectedPath))
            {
                // The size is shown in megabytes by integer division, for example 3,145,728 bytes
                // / 1048576 = 3.
                _ = _applicationViewFactory.MessageBoxShow(
                    string.Format(
                        Locale.PropertiesTerms.NotEnoughDiskSpaceForExportAtStart,
                        (ulong)GetTransferredResult.CheckedArtifactsSizeInBytes / 1048576ul),
                    Locale.PropertiesTerms.NotEnoughDiskSpaceTitle);
            }
        }
    }
}
