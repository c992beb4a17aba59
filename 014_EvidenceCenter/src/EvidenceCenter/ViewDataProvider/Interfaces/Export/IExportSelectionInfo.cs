/*
 * Items chosen for export as key abstractions, with their count.
 */
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Export
{
    public interface IExportSelectionInfo
    {
        int Count { get; }
        IEnumerable<IKeyAbstraction> ItemsToExport { get; }
    }
}
