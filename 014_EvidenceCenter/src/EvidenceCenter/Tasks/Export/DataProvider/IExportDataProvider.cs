using System;
using System.Collections.Generic;

namespace EvidenceCenter.Tasks.Export.DataProvider
{
    /// <summary>
    /// Supplies the items, entities and settings for one export run, from the wizard through to the
    /// written report.
    /// </summary>
    public interface IExportDataProvider
    {
        /// <summary>
        /// Items that are exported.
        /// </summary>
        IEnumerable<IKeyAbstraction> ItemsToExport { get; }

        /// <summary>
        /// Number of items covered by the export.
        /// </summary>
        Int32 DataCount { get; }
        /// <summary>
        /// Write-only. It switches the export between the selected items and all items.
        /// </summary>
        Boolean ReportAllItems { set; }

        Boolean RunExportInProcess { get; set; }
        /// <summary>
        /// True when the exported items are not all of one kind.
        /// </summary>
        Boolean AreItemsHeterogeneous { get; }
        Boolean IsSplitByProfileEnabled { get; }
        Boolean IsAddReportToDatabaseRequired { get; }

        String DisplayName { get; }
        Boolean IsEmpty { get; }

        /// <summary>
        /// May yield repeated entities. Use DistinctEntities where each entity should count once.
        /// </summary>
        IEnumerable<IExportableEntity> GetExportableEntities { get; }

        IEnumerable<IExportableEntity> DistinctEntities { get; }

        /// <summary>
        /// Indicates if export should preserve files' folder structure
        /// </summary>
        Boolean FolderStructureEnabled { get; } 

        /// <summary>
        /// returns a string that persists the IExportDataProvider instance.
        /// </summary> 
        String Serialize();

        /// <summary>
        /// Shows the export wizard and then starts the export with the choices made there.
        /// </summary>
        void RunWizardAndStartExport();
    }
}
