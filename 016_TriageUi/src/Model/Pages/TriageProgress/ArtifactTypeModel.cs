/*
 * Holds one artifact row: id, display name and icon name fixed at construction, and a Count whose
 * changes notify bindings.
 */
using Base.Ui.UiModels.TriageProgress;

using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace Triage.Ui.Model.Pages.TriageProgress;

internal class ArtifactTypeModel : NotifyPropertyChangedBase, IArtifactTypeModel
{
    public int Id { get; }
    public string IconName { get; }
    public string DisplayName { get; }

    private int _count;

    public int Count
    {
        get => _count;
        set => SetAndNotify(ref _count, value);
    }

    public ArtifactTypeModel(int id, string displayName, string iconName)
    {
        Id = id;
        DisplayName = displayName;
        IconName = iconName;
    }
}
