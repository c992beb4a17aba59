using System.Collections.Generic;
using EvidenceCenter.Base;
using Fennetor.Core.DataModel.Profile;
using Triage.Base.Ui.Model;

namespace Base.Ui.UiModels.TriageProgress
{
    /// <summary>
    /// The search progress's group of found artifacts of one history type.
    /// </summary>
    public interface IArtifactGroupTypeModel : ITriageProgressInfoElement
    {
        HistoryType HistoryType { get; }

        void AddOrUpdate(IEnumerable<IProfile> profiles);
    }
}
