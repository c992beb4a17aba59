/*
 * Collects the artifacts found for one history type into a display list for triage progress. Each
 * profile gets its name and icon from its registered searcher if there is one; otherwise they come
 * from its archive, hash store or history type. AddOrUpdate appends each item under the shared
 * lock, then hands a name-sorted set to UpdateCollection on Artifacts. TotalCount counts every
 * item appended.
 */
using System.Collections.Generic;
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

internal class ArtifactGroupTypeModel : NotifyPropertyChangedBase, IArtifactGroupTypeModel
{
    public InfoElementType Type => InfoElementType.UnallocatedSpace;
    public string DisplayName { get; }

    public HistoryType HistoryType { get; }
    public ObservableCollection<IArtifactTypeModel> Artifacts { get; }
    /// <summary>
    /// Ordered by DisplayName only, so two items with equal names compare as equal and the set
    /// keeps just the first.
    /// </summary>
    private readonly SortedSet<IArtifactTypeModel> _sortedArtifacts;
    private readonly object _artifactsSync = new();

    private readonly IProfilesProvider _profileSearchersManager;

    internal ArtifactGroupTypeModel(IProfilesProvider profileSearchersManager, HistoryType historyType, string displayName)
    {
        _profileSearchersManager = profileSearchersManager;
        _sortedArtifacts = new SortedSet<IArtifactTypeModel>(new ArtifactTypeModelComparer());
        HistoryType = historyType;
        DisplayName = displayName;
        // The same lock object guards the set, the list and the count in AddOrUpdate.
        Artifacts = CollectionSynchronizationHelper.CreateEmpty<IArtifactTypeModel>(_artifactsSync);
    }

    private int _totalCount;
    public int TotalCount
    {
        get => _totalCount;

        private set => SetAndNotify(ref _totalCount, value);
    }

    public bool IsSelected { get; set; }

    public void AddOrUpdate(IEnumerable<IProfile> profiles)
    {
        foreach (var p in profiles)
        {
            var dataTypeInfoId = p.DataTypeInfoId;

            var searcherInfo = _profileSearchersManager.GetSearcherInfo(dataTypeInfoId);

            IArtifactTypeModel item;
            if (searcherInfo == null)
            {
                if (p.KeyAbstractionType == KeyAbstractionType.ArchiveFile)
                    item = new ArtifactTypeModel(dataTypeInfoId, p.Path, IcoHelper.ArchiveIco);
                else switch (p.ProfileType)
                {
                    case ProfileType.HashStore:
                        item = new ArtifactTypeModel(dataTypeInfoId, p.Path, IcoHelper.HashIco);
                        break;
                    default:
                    {
                        // A profile with no searcher that is neither an archive nor a hash store
                        // is skipped unless it is predefined, and is then neither listed nor
                        // counted.
                        if (!p.IsPredefined)
                            continue;

                        item = new ArtifactTypeModel(dataTypeInfoId, p.Path, IcoHelper.GetIconName(p.HistoryType));
                        break;
                    }
                }
            }
            else
            {
                // For example, a searcher named Mail and the path C:\data give the name "[Mail]
                // C:\data".
                item = new ArtifactTypeModel(dataTypeInfoId, $"[{searcherInfo.Name}] {p.Path}", searcherInfo.IconName);
            }

            lock (_artifactsSync)
            {
                _sortedArtifacts.Add(item);
                Artifacts.Add(item);
                TotalCount++;
            }
        }

        lock (_artifactsSync)
        {
            // Runs once after the loop, not once per profile.
            Artifacts.UpdateCollection(_sortedArtifacts);
        }
    }

    private class ArtifactTypeModelComparer : IComparer<IArtifactTypeModel>
    {
        public int Compare(IArtifactTypeModel x, IArtifactTypeModel y)
        {
            // Uses culture-sensitive string comparison; a null name sorts before any other.
            return string.Compare(x.DisplayName, y.DisplayName);
        }
    }
}
