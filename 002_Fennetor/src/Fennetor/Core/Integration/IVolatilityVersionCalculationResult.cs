/*
 * Volatility version outcome: major, minor, revision, a version-3 flag, or an error message.
 */
namespace Fennetor.Core.Integration
{
    public interface IVolatilityVersionCalculationResult
    {
        bool IsVersion3 { get; }
        
        int Major { get; }
        int Minor { get; }
        int Revision { get; }
        string ErrorMessage { get; }
        bool IsError { get; }
    }
}
