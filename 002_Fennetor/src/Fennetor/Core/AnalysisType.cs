/*
 * Names four analysis kinds, numbered from zero in declaration order.
 */
namespace Fennetor.Core
{
    public enum AnalysisType {
        Analysis, Carving, Mounted, TargetingOrMalware
    }
}
