/*
 * Lists the machine's logical disks as selectable disk models with name, raw size, formatted size
 * and localized device type, each marked as not physical.
 */
using System.Collections.Generic;
using System.Linq;
using static Fennetor.IO.Interfaces.IoModels;
using Fennetor.UiElements.Helpers;
using Triage.Ui.Model;

namespace Triage.Ui.Helpers;

internal static class DiskViewMapper
{
    internal static IEnumerable<DiskDescriptionDataModel> MapLogicalDisks()
    {
        // Select is deferred, so the mapping reruns each time the result is enumerated.
        return DiskModel.EnumerateLogicalDisks().Select(disk => new DiskDescriptionDataModel(EvidenceCenter.ViewDataProvider.AddDataSourceWizard.SelectionPageDataType.LogicalDisk)
               {
                   Description = disk.DiskName,
                   Measure = disk.DiskSize,
                   FormattedMeasure = EvidenceCenter.Launcher.Helpers.DiskHelper.FormatSizeValue(disk.DiskSize),
                   Subtype = DiskTypeHelper.GetLocalizedDeviceTypeString(disk.DeviceType),
                   Physical = false
               });
    }
}
