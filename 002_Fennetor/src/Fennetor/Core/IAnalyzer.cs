/*
 * Describes an analyzer by its display name, version and profile search heuristic.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base;

namespace Fennetor.Core
{
    public interface IAnalyzer
    {
        string DisplayName { get; }
        AnalyzerVersion Version { get; }
        ProfileSearchHeuristic ProfileSearchHeuristic { get; }
    }
}
