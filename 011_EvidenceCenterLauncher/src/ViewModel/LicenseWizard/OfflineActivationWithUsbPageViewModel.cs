/*
 * Drives a wizard page where the user picks a logical disk and then either writes an activation
 * request file onto it or reads the server's response file back from it. While the page is active,
 * a timer callback refreshes the disk list on the UI dispatcher and keeps the previous selection
 * when that disk is still present. The two option flags, the ready flag and SelectedDrive together
 * decide IsNextEnabled and push the Next button state. GetNextPageType then either activates from
 * a response file, found automatically or picked in a dialog, or generates the request file on the
 * selected disk.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public class OfflineActivationWithUsbPageViewModel : LicenseWizardPage, IOfflineActivationWithUsbPageViewModel
    {
        /// <summary>
        /// Created in OnActivate and disposed in OnDeactivate, so it is null while the page is
        /// inactive.
        /// </summary>
        private ManualThreadTimer listUpdateTimer;
        private LogicalDiskInfo _selectedDrive;
        private bool _isAlreadyHaveSelected;
        private bool _isPrepareUsbSelected;
        private bool _isOfflineActivationWithUsbReady;
        private ObservableCollection<LogicalDiskInfo> _drives = new ObservableCollection<LogicalDiskInfo>();
        private Window _parentWindow;

        public bool IsPrepareUsbSelected
        {
            get => _isPrepareUsbSelected;
            // This setter can only enable Next, never disable it, and only when a drive is already
            // chosen. The button is updated before the new value is stored and announced.
            set
            {
                if (value && SelectedDrive != null)
                {
                    NextButtonStateChanged(true);
                }

                SetAndNotify(ref _isPrepareUsbSelected, value);
            }
        }

        public bool IsAlreadyHaveSelected
        {
            get => _isAlreadyHaveSelected;
            set
            {
                if (value && SelectedDrive != null)
                {
                    NextButtonStateChanged(true);
                }

                SetAndNotify(ref _isAlreadyHaveSelected, value);
            }
        }

        public bool IsOfflineActivationWithUsbReady
        {
            get => _isOfflineActivationWithUsbReady;
            set
            {
                SetAndNotify(ref _isOfflineActivationWithUsbReady, value);
            }
        }

        public ObservableCollection<LogicalDiskInfo> Drives
        {
            get => _drives;
            set => SetAndNotify(ref _drives, value);
        }

        public LogicalDiskInfo SelectedDrive
        {
            get => _selectedDrive;
            // A null drive always disables Next. A non-null drive enables it only if one of the
            // three flags is set, which keeps this in step with IsNextEnabled.
            set
            {
                if (value == null)
                {
                    NextButtonStateChanged(false);
                }

                if (value != null)
                {
                    if (IsAlreadyHaveSelected || IsPrepareUsbSelected || IsOfflineActivationWithUsbReady)
                    {
                        NextButtonStateChanged(true);
                    }
                }

                SetAndNotify(ref _selectedDrive, value);
            }
        }

        /// <summary>
        /// Only a change in the number of disks triggers a rebuild; equal counts return at once.
        /// For example, if E: was selected and is removed, the count drops from 3 to 2, the list is
        /// rebuilt, and FirstOrDefault finds no match, so SelectedDrive becomes null and Next is
        /// disabled.
        /// </summary>
        private void UpdateList()
        {
            var allDrives = DiskHelper.EnumerateLogicalDisks().ToList();
            if (allDrives.Count == Drives.Count)
            {
                return;
            }

            var selected = SelectedDrive;
            // The selection is captured before the collection is replaced, so it can be matched by
            // Equals against the fresh disk objects.
            Drives = new ObservableCollection<LogicalDiskInfo>();
            foreach (var drive in allDrives)
            {
                Drives.Add(drive);
            }

            SelectedDrive = Drives.FirstOrDefault(item => item.Equals(selected));
        }

        /// <inheritdoc />
        public SpActivationManager SpActivationManager { get; set; }

        /// <inheritdoc />
        public bool IsNextEnabled => SelectedDrive != null && (IsAlreadyHaveSelected || IsOfflineActivationWithUsbReady || IsPrepareUsbSelected);

        /// <inheritdoc />
        public LicensePageType PageType => IsOfflineActivationWithUsbReady ? LicensePageType.OfflineActivationWithReadyUsbPage : LicensePageType.OfflineActivationWithUsbPage;

        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();
            // Kept as the owner window for the file dialog in GetNextPageType.
            _parentWindow = Window.GetWindow(View);
        }

        protected override void OnActivate()
        {
            listUpdateTimer = new ManualThreadTimer("Drive list updating", o =>
            {
                // The timer callback is marshalled to the UI thread because Drives and
                // SelectedDrive are bound properties.
                Application.Current.Dispatcher.Invoke(UpdateList);
            }, null, 1000);
            base.OnActivate();
        }

        /// <inheritdoc />
        protected override void OnDeactivate()
        {
            listUpdateTimer.Dispose();
            listUpdateTimer = null;
            base.OnDeactivate();
        }

        /// <inheritdoc />
        public LicensePageType GetNextPageType()
        {
            // The automatic search of the drives for a response file runs first. The dialog,
            // rooted at the selected disk, is shown on the UI thread only when that search finds
            // nothing.
            if (IsAlreadyHaveSelected || IsOfflineActivationWithUsbReady)
            {
                if (SpActivationManager.CheckDrivesForFromServerFile())
                {
                    return LicensePageType.SuccessfullyActivatedLicensePage;
                }

                var path = Application.Current.Dispatcher.Invoke(() => FileDialogHelper.ShowFileDialog(Locale.PropertiesTerms.FromserverActivationFileExtensionHint, false, SelectedDrive.DiskName, Locale.PropertiesTerms.SelectFromserverFile, _parentWindow));
                // An empty or nonexistent path records a SelectFromServerFile error and keeps the
                // wizard on this page.
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    var result = SpActivationManager.ActivateByFromServerFile(path, out var errorDescription);
                    if (result == ActivationErrorType.Success)
                    {
                        return LicensePageType.SuccessfullyActivatedLicensePage;
                    }

                    CurrentActivationError = new Error(result, errorDescription);
                    return PageType;
                }

                CurrentActivationError = new Error(ActivationErrorType.SelectFromServerFile);
                return PageType;
            }

            if (IsPrepareUsbSelected)
            {
                // On success the generated file is selected in Explorer and the wizard moves to
                // the page that waits for the disk with the response file.
                var result = SpActivationManager.GenerateToServerFile(SelectedDrive.DiskName, out var errorDescription);
                if (result == ActivationErrorType.Success)
                {
                    ProcessStartHelper.SelectFileInExplorer(SpActivationManager.GeneratedToServerFilePath);
                    return LicensePageType.WaitForDiskWithFromServerFilePage;
                }

                CurrentActivationError = new Error(result, errorDescription);
                return PageType;
            }

            // Reached when no option is chosen: Next is disabled and the page stays.
            NextButtonStateChanged(false);
            return PageType;
        }
    }
}
