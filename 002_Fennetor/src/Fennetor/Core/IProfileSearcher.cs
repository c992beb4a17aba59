/*
 * Profile type info extended with a display name and search heuristic.
 */
using EvidenceCenter.Base.Analyzers;

namespace Fennetor.Core
{
    public interface IProfileSearcher : IProfileTypeInfo
    {
        string DisplayName { get; }

        ProfileSearchHeuristic ProfileSearchHeuristic { get; }
    }
}
