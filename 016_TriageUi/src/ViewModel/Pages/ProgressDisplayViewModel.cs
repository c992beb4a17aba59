/*
 * Runs the final wizard page, which either captures RAM, exports the selected profiles, or only
 * reports that no profiles were found. The choice depends on TypeOfProgressView, which the creator
 * must set before the view first loads. OnFirstTimeViewLoaded runs the work inside a notifying
 * operation and feeds progress into TaskReporterViewModel. It then sets the result text, the focus
 * flags and the visibility flags. The injected CallbackCancellationTokenSource runs the capture
 * and export bodies. Stop, the low-disk-space prompt and the application-closing message cancel
 * it. The target folder combines the transferred export path with a machine-and-date subfolder
 * name, created on first use and cleared by StartOver.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows;
using Base.Ui.WPF.Helpers;
using Fennetor.Core.Logging;
using Fennetor.IO;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using EvidenceCenter.Base;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using EvidenceCenter.ViewDataProvider.Helpers;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.WPF.Localization.Locale;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using Microsoft.Xaml.Behaviors.Core;

using Triage.Base.Ui.Results;
using Triage.Base.Ui.Model;
using Triage.Ui.Controller;
using Triage.Ui.ViewModel.Events;
using Triage.Ui.ViewModel.Navigation;
using Triage.Ui.ViewModel.Pages.TriageProgress;

using EvidenceCenter.Ui.Helpers;

using TaskStatus = EvidenceCenter.Base.TaskStatus;
using ProcessStartHelper = EvidenceCenter.Ui.WPF.ProcessStartHelper;


namespace Triage.Ui.ViewModel.Pages
{
    public sealed class ProgressDisplayViewModel : TriageNavigationMemberViewModelBase, IProgressDisplayViewModel, IRecipient<ApplicationClosingEvent>
    {
        /// <summary>
        /// Null until RAM capture starts or StartOver runs, so after an export the page has no next
        /// page unless the user starts over.
        /// </summary>
        private INavigationMember _nextPage;
        private readonly ISelectSourceViewModelFactory _selectSourceViewModelFactory;
        private readonly IHomeViewModelFactory _homeViewModelFactory;
        private readonly IDataExporterFactory _dataExporterFactory;
        private readonly IRamCapturerFactory _ramCapturerFactory;

        /// <summary>
        /// Each read of these command properties builds a new command instance.
        /// </summary>
        public ICommand OpenFolderCommand => new ActionCommand(() => this.OpenFolder());
        public ICommand ShowLogCommand => new ActionCommand(ShowLogFile);
        public ICommand StopCommand => new AsyncRelayCommand(this.Stop);
        public ICommand StartOverCommand => new ActionCommand(StartOver);
        public ICommand ExitCommand => new ActionCommand(Exit);

        private string _progressResultInfo;
        private bool _isOpenFolderVisible;
        private readonly IUiApplicationController _applicationController;
        private readonly IApplicationViewFactory _applicationViewFactory;
        private readonly CallbackCancellationTokenSource _cts;
        private bool _isShowLogVisible;
        private bool _isShowLogFocused;
        private bool _isOpenFolderFocused;
        private bool _isStopOrExitFocused;

        /// <summary>
        /// A new Lazy is built on each read, so its Value reflects whatever _nextPage holds when it
        /// is first evaluated, not when the page was created.
        /// </summary>
        public override Lazy<INavigationMember> GetNextPage => new Lazy<INavigationMember>(() => _nextPage);
        public override bool CanGoBack => false;

        public ITaskReporterViewModel TaskReporterViewModel { get; }
        /// <summary>
        /// Write-only from outside. RamOptionsViewModel sets it to RAMCaptureProgress. It is read
        /// only during the first view load, so later changes have no effect on the work run.
        /// </summary>
        public TypeOfProgressView TypeOfProgressView { private get; set; }

        public string ProgressResultInfo
        {
            get => _progressResultInfo;
            set => SetAndNotify(ref _progressResultInfo, value);
        }

        public bool IsShowLogVisible
        {
            get => _isShowLogVisible;
            set => SetAndNotify(ref _isShowLogVisible, value);
        }

        public bool IsOpenFolderVisible
        {
            get => _isOpenFolderVisible;
            set => SetAndNotify(ref _isOpenFolderVisible, value);
        }

        public bool IsShowLogFocused
        {
            get => _isShowLogFocused;
            set => SetAndNotify(ref _isShowLogFocused, value);
        }

        public bool IsOpenFolderFocused
        {
            get => _isOpenFolderFocused;
            set => SetAndNotify(ref _isOpenFolderFocused, value);
        }

        public bool IsStopOrExitFocused
        {
            get => _isStopOrExitFocused;
            set => SetAndNotify(ref _isStopOrExitFocused, value);
        }

        public ProgressDisplayViewModel(ISelectSourceViewModelFactory selectSourceViewModelFactory,
                                        IHomeViewModelFactory homeViewModelFactory,
                                        IDataExporterFactory dataExporterFactory,
                                        ITaskReporterViewModelFactory taskReporterViewModelFactory,
                                        IUiApplicationController applicationController,
                                        CallbackCancellationTokenSource cts,
                                        IRamCapturerFactory ramCapturerFactory,
                                        IApplicationViewFactory applicationViewFactory,
                                        INavigationPanelViewModelFactory panelFactory)
            : base (panelFactory, TriageStep.ProgressDisplayPage, PropertiesTerms.ProgressDisplay)
        {

            // Determinate progress is forced off, so the reporter shows the percentages pushed by
            // the capture and export callbacks.
            TaskReporterViewModel = taskReporterViewModelFactory.CreateViewModel(null);
            TaskReporterViewModel.IsIndeterminate = false;
            TaskReporterViewModel.ForcedIndeterminate = false;
            _selectSourceViewModelFactory = selectSourceViewModelFactory;
            _homeViewModelFactory = homeViewModelFactory;
            _dataExporterFactory = dataExporterFactory;
            _applicationController = applicationController;
            _cts = cts;
            _ramCapturerFactory = ramCapturerFactory;
            _applicationViewFactory = applicationViewFactory;
            // Registration lets Receive cancel running work when the application closes.
            MessengerHelper.Register<ApplicationClosingEvent>(this);
        }

        /// <summary>
        /// Runs once per page. It hides navigation buttons while work runs and puts focus on
        /// Stop/Exit, and each branch then adjusts the flags. Being async void, the caller does not
        /// await it.
        /// </summary>
        protected override async void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();
            IsPageWithoutNavigationButtons = true;
            IsOpenFolderVisible = true;
            IsShowLogVisible = false;
            IsStopOrExitFocused = true;

            // Nothing is run here: the page becomes valid at once so the user can only start over
            // or exit, and the open-folder button is hidden.
            if (TypeOfProgressView == TypeOfProgressView.ExportProgressWithoutProfiles)
            {
                ProgressResultInfo = "No profiles were found. Would you like to start over or exit?";
                IsOpenFolderVisible = false;
                IsValid = true;
                return;
            }

            if (TypeOfProgressView == TypeOfProgressView.RAMCaptureProgress)
            {
                // After a RAM capture the wizard continues to source selection, and the navigation
                // panel keeps the RAM step highlighted.
                _nextPage = _selectSourceViewModelFactory.CreateViewModel();
                NavigationPanel.SelectedTriageStep = TriageStep.RamOrNotRamPage;
            }

            // Only the text for the status notification; the actual branch is chosen again inside
            // the operation.
            var progressStatus = TypeOfProgressView == TypeOfProgressView.RAMCaptureProgress ? "Capturing RAM" : "Exporting";
            var isSuccessful = false;
            // The operation writes isSuccessful through the closure, and it is read after the
            // await completes.
            await AsyncNotificationHelper.ExecuteWithNotificationStatusAsync(TaskReporterViewModel, new OperationNotifier(() =>
            {
                if (TypeOfProgressView == TypeOfProgressView.RAMCaptureProgress)
                {
                    isSuccessful = CaptureRam(out var ramFilePath);
                    if (isSuccessful)
                    {
                        ProgressResultInfo = "RAM was captured successfully. Image was saved to " + ramFilePath;
                        IsOpenFolderFocused = true;
                    }
                    else
                    {
                        ProgressResultInfo = "Failed to capture RAM.";
                        IsShowLogVisible = true;
                        IsShowLogFocused = true;
                    }

                    // Only the RAM branch restores navigation buttons, so Next can go on to source
                    // selection; after export they stay hidden.
                    IsPageWithoutNavigationButtons = false;
                }
                else if (TypeOfProgressView == TypeOfProgressView.ExportProgress)
                {
                    isSuccessful = Export(out var transferredResultExportTargetPath);

                    if (isSuccessful)
                    {
                        ProgressResultInfo = "Export completed successfully to " + transferredResultExportTargetPath;
                        IsOpenFolderFocused = true;
                    }
                    else
                    {
                        ProgressResultInfo = "Errors occurred during exporting.";
                        IsShowLogVisible = true;
                        IsShowLogFocused = true;
                    }
                }

                // Set for success and failure alike, so the user can always leave the page once
                // the work ends.
                IsValid = true;
            }, progressStatus, true));

            // On failure the result text and log button are already shown, so nothing more is
            // done.
            if (isSuccessful == false)
            {
                return;
            }

            if (TypeOfProgressView == TypeOfProgressView.ExportProgress)
            {
                // Shown only after a successful export, never after a RAM capture.
                await _applicationViewFactory.EnhancedWindowManager.ShowAdvertisementDialog(PropertiesTerms.TriageAdvertisementDialogTitle, PropertiesTerms.TriageAdvertisementDialogMessage, DialogWindowButtonsType.Ok, EvidenceCenterGui.Instance.BrandManager.EvidenceCenterXUrl);
            }
        }

        /// <summary>
        /// If the body never assigns status, for example because something throws before CaptureRam
        /// returns, the result stays Failed and the path stays empty. Success here means
        /// TaskStatus.Completed.
        /// </summary>
        private bool CaptureRam(out string ramFilePath)
        {
            var status = TaskStatus.Failed;
            var ramFilePathLocal = string.Empty;

            _cts.Try(cancelable =>
            {
                var ramCapturer = _ramCapturerFactory.Create();
                ramCapturer.OnProgressChanged((operationName, percent) =>
                {
                    // Progress callbacks are routed through MainWindowHelper.Invoke before
                    // updating the reporter.
                    MainWindowHelper.Invoke(() => TaskReporterViewModel.UpdateProgress(operationName, percent));
                });
                // The target folder is created before capture begins, and the produced file path
                // is copied out through a local because the lambda cannot assign an out parameter.
                status = ramCapturer.CaptureRam(GetExistentTargetFolder(), out ramFilePathLocal, cancelable);

            }, NlogProvider.Instance.Logger);

            ramFilePath = ramFilePathLocal;
            return status == TaskStatus.Completed;
        }

        /// <summary>
        /// Any answer other than Yes, including Cancel or No, leaves the work running.
        /// ConfigureAwait(false) means the lines after the prompt may run off the calling context.
        /// </summary>
        private async Task Stop()
        {
            if (await _applicationViewFactory.MessageBoxShow(_applicationController.MessageBoxParentWindowViewModel, 
                "Are you sure to stop RAM capturing? The results will then not be saved.", 
                "Are you sure to stop RAM capturing?", MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question).ConfigureAwait(false) != DialogResult.Yes)
            {
                return;
            }

            // Valid is set before forcing navigation so ForceNext can move on to _nextPage while
            // the cancelled capture winds down.
            IsValid = true;
            _cts.Cancel();
            ForceNext();
        }

        private void StartOver()
        {
            // Clearing the subfolder name makes GetTargetFolder build a fresh one for the next run
            // instead of reusing this run's folder.
            _nextPage = _homeViewModelFactory.CreateViewModel();
            GetTransferredResult.ExportTargetMachineSpecificSubFolderName = null;
            ForceNext();
        }

        private static void ShowLogFile()
        {
            ProcessStartHelper.OpenFile(NlogProvider.Instance.Logger.LogFile);
        }

        private void OpenFolder() => ProcessStartHelper.OpenFolder(GetTargetFolder());

        /// <summary>
        /// The subfolder name is written back into the transferred result, so OpenFolder and later
        /// calls reuse the same folder even if the date changes. The name has the form
        /// MachineName_yy-MM-dd.
        /// </summary>
        private string GetTargetFolder()
        {
            var triageOptions = GetTransferredResult;

            if (string.IsNullOrEmpty(triageOptions.ExportTargetMachineSpecificSubFolderName))
            {
                triageOptions.ExportTargetMachineSpecificSubFolderName = $"{Environment.MachineName}_{DateTime.Now:yy-MM-dd}";
            }

            return Path.Combine(triageOptions.ExportTargetFolderPath, triageOptions.ExportTargetMachineSpecificSubFolderName);
        }

        /// <summary>
        /// Ensures the folder exists and uses the returned path as the capture or export
        /// destination.
        /// </summary>
        private string GetExistentTargetFolder() => Directory.EnsureExistence(GetTargetFolder());

        /// <summary>
        /// Returns false with an empty path when no export folder is set, the selection is null, or
        /// every selected profile is null. Otherwise success requires TaskStatus.Successful.
        /// </summary>
        private bool Export(out string exportTargetPath)
        {
            exportTargetPath = string.Empty;
            var triageOptions = GetTransferredResult;

            if (string.IsNullOrEmpty(triageOptions.ExportTargetFolderPath) || triageOptions.SelectedForExport == null)
            {
                return false;
            }

            var validatedProfiles = ValidateItemForNull(triageOptions.SelectedForExport);

            if (validatedProfiles.IsNullOrEmpty())
            {
                return false;
            }

            var status = TaskStatus.Failed;
            var exportTargetPathLocal = string.Empty;
            _cts.Try(cancelable =>
            {
                var dataExporter = _dataExporterFactory.Create();
                dataExporter.SubscribeProgress(OnProgressPercentChanged);
                // Registers the low-disk-space prompt on the exporter's completed notification.
                dataExporter.SubscribeCompleted(this.OnFreeSpaceIsOver);

                // The inline assignment records the destination before RunExport runs, so the path
                // is reported even if the export fails.
                status = dataExporter.RunExport(exportTargetPathLocal=GetExistentTargetFolder(),
                    validatedProfiles, triageOptions.ProfileSearchResult.ParsedRam, triageOptions.ProfileSearchResult.ErrorsDuringParsing, cancelable, NlogProvider.Instance.Logger);
            }, NlogProvider.Instance.Logger);

            exportTargetPath = exportTargetPathLocal;
            return status == TaskStatus.Successful;
        }

        /// <summary>
        /// Copies the non-null entries in order. For example, [a, null, b] gives [a, b], and an
        /// all-null input gives an empty list, which makes Export return false.
        /// </summary>
        private static IReadOnlyCollection<IProfile> ValidateItemForNull(IEnumerable<IProfile> selectedProfiles)
        {
            var validProfiles = new List<IProfile>();
            foreach (var selectedProfile in selectedProfiles)
            {
                if (selectedProfile != null)
                {
                    validProfiles.Add(selectedProfile);
                }
            }

            return validProfiles;
        }

        /// <summary>
        /// The operation name is ignored, and the text is built from the percent only. For example,
        /// 40 gives "Exporting data... (40%)".
        /// </summary>
        private void OnProgressPercentChanged(string operationName, int percent)
        {
            TaskReporterViewModel.UpdateProgress(string.Format("Exporting data... ({0}%)", percent), percent);
        }

        /// <summary>
        /// Unsubscribes first, so this exporter triggers at most one prompt. Only a Yes answer
        /// cancels the export; otherwise it keeps running.
        /// </summary>
        private async void OnFreeSpaceIsOver(IExportSource dataExporter)
        {
            dataExporter.UnsubscribeCompleted(OnFreeSpaceIsOver);
            if (await _applicationViewFactory.MessageBoxShow(string.Format(PropertiesTerms.NotEnoughDiskSpaceForExportDuringProcessing, 2UL),
                PropertiesTerms.NotEnoughDiskSpaceTitle, MessageBoxButtons.YesNo).ConfigureAwait(false) == DialogResult.Yes)
            {
                _cts.Cancel();
            }
        }

        private void Exit()
        {
            _applicationController.Exit();
        }

        /// <summary>
        /// The stopping notice and the two-second wait happen only when Cancel reports true.
        /// Otherwise the message is ignored.
        /// </summary>
        public async void Receive(ApplicationClosingEvent message)
        {
            if (_cts.Cancel())
            {
                await AsyncNotificationHelper.ExecuteWithNotificationStatusAsync(null,
                    new OperationNotifier(() =>
                    {
                        System.Threading.Thread.Sleep(2 * 1000);
                    }, PropertiesTerms.StoppingRunningTasks, true));
            }
        }
    }
}
