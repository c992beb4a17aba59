/*
 * Lists pictures in which skin was detected, one picture-icon row per profile, for triage
 * progress. Rows are appended in arrival order with no sorting or de-duplication, so the same
 * profile added twice appears and counts twice.
 */
using System.Collections.ObjectModel;
using Base.Ui.UiModels.TriageProgress;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using EvidenceCenter.Ui.WPF.Extensions;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using Fennetor.Core.DataModel;
using Fennetor.Core.DataModel.Profile;
using Triage.Base.Ui.Model;

namespace Triage.Ui.Model.Pages.TriageProgress;

public class SkinDetectedResultGroupModel : NotifyPropertyChangedBase, ITriageProgressInfoElement
{
    public InfoElementType Type => InfoElementType.UnallocatedSpace;
    public string DisplayName => "Pictures with skin detected";
    private readonly string _pictureIconName;

    public ObservableCollection<IArtifactTypeModel> Artifacts { get; }

    private int _totalCount;
    public int TotalCount
    {
        get => _totalCount;
        private set => SetAndNotify(ref _totalCount, value);
    }

    public bool IsSelected { get; set; }
    private readonly object _artifactsSync = new();

    public SkinDetectedResultGroupModel()
    {
        Artifacts = CollectionSynchronizationHelper.CreateEmpty<IArtifactTypeModel>(_artifactsSync);
        // The picture icon name is looked up once and reused for every row.
        _pictureIconName = IcoHelper.GetIconName(HistoryType.Picture);
    }

    public void AddOrUpdate(IProfile profile)
    {
        // Adding and counting share the lock object that was given to the collection helper for
        // Artifacts.
        lock (_artifactsSync)
        {
            var item = new ArtifactTypeModel(profile.DataTypeInfoId, profile.Path, _pictureIconName);

            Artifacts.Add(item);
            TotalCount++;
        }
    }
}
