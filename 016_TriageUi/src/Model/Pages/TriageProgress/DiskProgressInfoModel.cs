/*
 * Wraps a list of disk descriptions as a triage progress element with a fixed name. TotalCount
 * reads the list's current Count and raises no change notification when the list changes.
 */
using System.Collections.Generic;
using Base.Ui.UiModels.TriageProgress;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using Triage.Base.Ui.Model;
using Triage.Ui.Model;

namespace Triage.Ui.Model.Pages.TriageProgress;

internal class DiskProgressInfoModel : NotifyPropertyChangedBase, ITriageProgressInfoElement
{
    public InfoElementType Type => InfoElementType.DiskInfo;

    public List<DiskDescriptionDataModel> DiskInfos { get; }
    public int TotalCount => DiskInfos.Count;
    public string DisplayName => "Disks info";
    public bool IsSelected { get; set; }


    public DiskProgressInfoModel(List<DiskDescriptionDataModel> diskInfos)
    {
        DiskInfos = diskInfos;
    }
}
