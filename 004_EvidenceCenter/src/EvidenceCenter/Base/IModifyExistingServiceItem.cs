/*
 * Profile item carrying a flag that tells whether it is whitelisted.
 */
namespace EvidenceCenter.Base;

public interface IModifyExistingServiceItem : IProfileItemKeyAbstraction
{
    bool IsWhitelisted { get; }
}
