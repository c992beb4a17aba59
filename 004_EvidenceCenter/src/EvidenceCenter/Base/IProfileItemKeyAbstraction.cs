/*
 * Root contract for profile items, joining ordering, record, rebuild and key roles.
 */
namespace EvidenceCenter.Base;

public interface IProfileItemKeyAbstraction : IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
{
    IProfile Profile { get; }
}
