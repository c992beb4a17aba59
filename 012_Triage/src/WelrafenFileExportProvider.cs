/*
 * Wraps a fixed collection of files and a time period as an export data provider. The provider
 * exposes one exportable entity, a file list with path, hash, size and timestamp columns, and
 * reports itself as always running in process. RunWizardAndStartExport builds fixed export options
 * from the stored folder and target file. It then passes itself to ExportUtilities.ExportFiles,
 * together with the device context, cancellable task, status accumulator and logger given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using ElsaTia;
using Fennetor.Ui.Localization.Helpers;
using Fennetor.UiElements.Helpers;
using EvidenceCenter.Base;
using EvidenceCenter.Base.UI.Options.Reports;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.PersistentOptions.Export;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.ViewDataProvider.Interfaces.Export;
using Triage.DataExport;

internal sealed partial class WelrafenFileExportProvider : IExportDataProvider
{
    private sealed partial class FileListColumns : ItemListBase<WelrafenFile>, IExportProvider
    {
        private readonly DateTime periodStart;

        private readonly DateTime periodEnd;

        /// <summary>
        /// Columns are produced lazily in a fixed sequence: path first, then every hash column from
        /// the catalog, then size, then all timestamp columns.
        /// </summary>
        protected override IEnumerable<ItemListColumnInfoBase> GetColumnInfos()
        {
            yield return new ItemListColumnInfo<TriageFile>(new Guid("6F12B724-EC2A-4CE7-813F-C5178B2F5E1A"), "Properties_Terms_Path", true, 100, null, (TriageFile x) => x.FilePath);
            foreach (ItemListColumnInfo<TriageFile> column in ColumnCatalog.GetHashColumns<TriageFile>(null, false))
            {
                yield return column;
            }
            // Size uses the "N0" format with the number format of the culture chosen by the app's
            // language setting, so 1234567 becomes "1,234,567" under an English culture: grouped,
            // with no decimals.
            yield return new ItemListColumnInfo<TriageFile>(new Guid("387813A6-9209-4C7B-98DC-CC7505772F12"), EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.FileSize, true, 100, null, (TriageFile x) => x.Size.ToString("N0", LocalizationHelper.GetCurrentCultureFromLanguageName(Base.Ui.WPF.Helpers.App.Settings.Language).NumberFormat));
            foreach (ItemListColumnInfo<TriageFile> column in FileTimeColumns.GetTimestampsColumns<TriageFile>())
            {
                yield return column;
            }
        }

        public override string HeaderText
        {
            get
            {
                return EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.Files;
            }
        }

        /// <summary>
        /// Each call creates a new TriageReportProvider bounded by this list's period start and
        /// end.
        /// </summary>
        public ObjectGroup GetSource()
        {
            return new TriageReportProvider(periodStart, periodEnd);
        }

        public bool IsReady()
        {
            return false;
        }
    }

    private readonly string exportFolder;

    private readonly string targetFile;

    private readonly IReadOnlyCollection<WelrafenFile> files;

    private readonly DateTime periodStart;

    private readonly DateTime periodEnd;

    private readonly string displayName;

    private readonly DevicePropertyContext devicePropertyContext;

    private readonly ICancellableTask exportContext;

    private readonly TaskStatusAccumulator statusAccumulator;

    private readonly TaskLogger logger;

    /// <summary>
    /// Returns null instead of item keys; the item count comes from DataCount.
    /// </summary>
    public IEnumerable<IKeyAbstraction> ItemsToExport => null;

    /// <summary>
    /// Counts the stored file collection, and IsEmpty relies on this count being zero.
    /// </summary>
    public int DataCount => files.Count;

    public bool ShouldReportAllItems()
    {
        return true;
    }

    /// <summary>
    /// The setter discards its value, so ShouldReportAllItems stays true whatever callers assign.
    /// </summary>
    public bool ReportAllItems
    {
        set
        {
        }
    }

    public bool IsReportGenerated()
    {
        return false;
    }

    /// <summary>
    /// Assignments are ignored and the getter always returns true.
    /// </summary>
    public bool RunExportInProcess
    {
        get
        {
            return true;
        }
        set
        {
        }
    }

    public bool AreItemsHeterogeneous => false;

    public bool IsSplitByProfileEnabled => false;

    public bool IsAddReportToDatabaseRequired => false;

    public string DisplayName => displayName;

    public bool IsEmpty => DataCount == 0;

    /// <summary>
    /// Every enumeration yields exactly one new FileListColumns built from the same files and
    /// period. DistinctEntities returns this same sequence.
    /// </summary>
    public IEnumerable<IExportableEntity> GetExportableEntities
    {
        get
        {
            yield return new FileListColumns(files, periodStart, periodEnd);
        }
    }

    public IEnumerable<IExportableEntity> DistinctEntities => GetExportableEntities;

    public bool FolderStructureEnabled => false;

    public WelrafenFileExportProvider(string exportFolder, string targetFile, IReadOnlyCollection<WelrafenFile> files, string displayName, DateTime periodStart, DateTime periodEnd, DevicePropertyContext devicePropertyContext, ICancellableTask exportContext, TaskStatusAccumulator statusAccumulator, TaskLogger logger)
    {
        this.exportFolder = exportFolder;
        this.targetFile = targetFile;
        this.files = files;
        this.periodStart = periodStart;
        this.periodEnd = periodEnd;
        this.displayName = displayName;
        this.devicePropertyContext = devicePropertyContext;
        this.exportContext = exportContext;
        this.statusAccumulator = statusAccumulator;
        this.logger = logger;
    }

    /// <summary>
    /// Serialization is not supported, and every call throws NotSupportedException.
    /// </summary>
    public string Serialize()
    {
        throw new NotSupportedException();
    }

    public void RunWizardAndStartExport()
    {
        // The target format is the enum's default value, with sorting kept original. The finish
        // page requests folder structure, writes to the stored target file and stamps the product
        // name with build.
        ExportOptions exportOptions = new ExportOptions(new TargetFormatOptions(default(TargetFormatEnum))
        {
            Sorting = TargetSortingEnum.Original
        }, new TimePeriodOptions(true), new FinishPageOptions(exportFolder)
        {
            IsExportFolderStructureRequired = true,
            TargetFile = targetFile,
            ReportGeneratedBy = EvidenceCenterGui.Instance.BrandManager.ProductFullNameWithBuild
        });
        exportOptions.IsGalleriesExportingForPicturesEnabled = false;
        // The list factory ignores the requested format and always builds a FileExportList. Both
        // it and the helper method group create a fresh DevicePropertiesHelper on each call.
        ExportUtilities.ExportFiles(this, exportOptions, devicePropertyContext, exportContext, statusAccumulator, logger, (TargetFormatEnum format) => new FileExportList(CreateDevicePropertiesHelper()), CreateDevicePropertiesHelper, null);
    }

    private static IDevicePropertiesHelper CreateDevicePropertiesHelper()
    {
        return new DevicePropertiesHelper();
    }
}
