/*
 * Wraps one dashboard disk with the bindable state its view needs: visibility, expansion,
 * selection, readiness, friendly path, analysis options, artifact statistics and the running
 * interactive task, each raising change notification through SetAndNotify. The time zone is the
 * one piece that is written back: setting it updates the linked case disk, saves the zone id to
 * the database on a background task, refreshes the case info cache and then raises
 * TimeZoneChanged. ToOptions turns the disk's guid, path and artifact count into a data source
 * options object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Fennetor.Core.Logging;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.Interface.Dashboard;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data.Dashboard
{
    public class DiskInfo : NotifyPropertyChangedBase
    {
        public EventHandler OnDiskReattached;

        public ICommand OnArtifactClickCommand { get; set; }

        public ICommand DeleteCommand { get; set; }

        public ICommand OnDiskClickCommand { get; set; }

        public ICommand ExpandCommand { get; set; }

        public ICommand UpdateOptionsCommand { get; set; }




        public IDiskAnalysisOptionsData AnalysisOptions {
            get => _analysisOptions;
            set => SetAndNotify(ref _analysisOptions, value);
        }



        public EvidenceCenter.Database.Interface.Models.IDiskInternal CaseDisk { get; set; }



        public EvidenceCenter.Ui.Interface.Dashboard.IDashboardDisk Disk { get; }



        /// <summary>
        /// Read on every access, so the current database of DatabasesCollection is used at the time
        /// of the call.
        /// </summary>
        private static Database.Interface.IDatabase DbInstance => Database.DatabasesCollection.Instance;

        private static Database.Interface.IDatabaseModels ModelHelper => DbInstance.ModelHelper;

        public TimeZoneInfo TimeZone
        {
            // A null stored zone reads as the local machine zone, so bindings always get a value.
            get => _timeZone ?? TimeZoneInfo.Local;
            set
            {
                // The field and the notification are updated before any check, so the view changes
                // even when there is no case disk to save to.
                _timeZone = value;
                OnPropertyChanged(nameof(TimeZone));
                // Without a linked case disk there is nothing to persist.
                if (CaseDisk == null)
                {
                    return;
                }
                // Either zone may be null here.
                if (object.Equals(CaseDisk.TimeZone, value))
                {
                    // An unchanged zone skips the database write and the TimeZoneChanged event.
                    return;
                }
                CaseDisk.TimeZone = value;
                // A null zone is set on CaseDisk but is not written to the database, and
                // TimeZoneChanged is not raised.
                if (value != null)
                {
                    UpdateAndNotify(CaseDisk);
                }
            }
        }

        public EventHandler TimeZoneChanged;

        /// <summary>
        /// Async void lets the property setter start the save without waiting; any error is handed
        /// to SafeLoggedHandlerAsync together with the GUI logger.
        /// </summary>
        private async void UpdateAndNotify(EvidenceCenter.Database.Interface.Models.IDiskInternal disk)
        {
            await ExceptionHelper.SafeLoggedHandlerAsync(EvidenceCenterGui.Instance.Logger, () => UpdateAndNotifyAsync(disk)).ConfigureAwait(false);
        }

        private System.Threading.Tasks.Task UpdateAndNotifyAsync(EvidenceCenter.Database.Interface.Models.IDiskInternal disk)
        {
            // The work runs through Task.Factory.StartNew, so TimeZoneChanged handlers may run on
            // a thread other than the one that set the property.
            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // Only the TimeZoneId column is written, with its value taken from TimeZoneInfoId;
                // the cache refresh and the event come after it so listeners see the saved zone.
                ModelHelper.Update(disk, new[] { nameof(disk.TimeZoneId) },
                                         new object[] { disk.TimeZoneInfoId }
                                  );
                EvidenceCenterGui.Instance.CaseInfoCache?.UpdateFromDb();

                TimeZoneChanged?.Invoke(this, EventArgs.Empty);
            });
        }

        public void ExpandClick()
        {
            // Toggling goes through the IsExpanded setter, so the view is notified.
            IsExpanded = !IsExpanded;
        }

        /// <summary>
        /// Reloads page.
        /// </summary>
        public void RefreshProperties()
        {
            // An empty property name signals that every property changed, so all bindings on this
            // object are read again.
            OnPropertyChanged(string.Empty);
        }

        public ArtifactStatisticOfDisk ArtifactStatisticOfDisk {
            get => _artifactStatisticOfDisk;
            set => SetAndNotify(ref _artifactStatisticOfDisk, value);
        }

        public DiskInfo(IDashboardDisk disk, ArtifactStatisticOfDisk artifactStatisticOfDisk)
        {
            Disk = disk;
            // The zone goes straight into the field, so building the object neither touches the
            // database nor raises TimeZoneChanged.
            _timeZone = disk.TimeZone;
            ArtifactStatisticOfDisk = artifactStatisticOfDisk;
        }

        /// <summary>
        /// Disks start out visible.
        /// </summary>
        private bool _isVisible = true;
        public bool IsVisible
        {
            get => _isVisible;
            set => SetAndNotify(ref _isVisible, value);
        }

        private IDiskAnalysisOptionsData _analysisOptions;
        private TimeZoneInfo _timeZone;

        private ArtifactStatisticOfDisk _artifactStatisticOfDisk;
        private bool _isExpanded;
        private bool _isSelected;
        private InteractiveTaskInfo _interactiveTaskInfo;
        private string _diskFriendlyPath;
        /// <summary>
        /// Disks start out ready; code that finds a disk unreachable must set this to false.
        /// </summary>
        private bool _isDiskReady = true;

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetAndNotify(ref _isExpanded, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetAndNotify(ref _isSelected, value);
        }

        public InteractiveTaskInfo InteractiveTaskInfo
        {
            get => _interactiveTaskInfo;
            set => SetAndNotify(ref _interactiveTaskInfo, value);
        }

        public string DiskFriendlyPath
        {
            get => _diskFriendlyPath;
            set => SetAndNotify(ref _diskFriendlyPath, value);
        }

        /// <summary>
        /// Flag showing whether disk is reachable from GUI side. For example it could be a Cloud disk
        /// without proper authorization. If false, all operations with disk would be blocked on the GUI level.
        /// </summary>
        public bool IsDiskReady
        {
            get => _isDiskReady;
            set => SetAndNotify(ref _isDiskReady, value);
        }

        public EvidenceCenter.Options.DataSourceInfoOptions ToOptions()
        {
            var options = new EvidenceCenter.Options.DataSourceInfoOptions();
            options.Guid = Disk.Guid;
            options.Path = Disk.Path;
            // ArtifactStatisticOfDisk must be set here, or reading its count throws.
            options.ArtifactCount = ArtifactStatisticOfDisk.ArtifactCount;
            return options;
        }
    }
}
