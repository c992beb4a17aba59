/*
 * Gives an analyzer version and whether a profile is a folder.
 */
using EvidenceCenter.Base;

namespace Fennetor.Core
{
    public interface IProfileTypeInfo
    {
        AnalyzerVersion Version { get; }

        bool ProfileIsFolder();
    }
}
