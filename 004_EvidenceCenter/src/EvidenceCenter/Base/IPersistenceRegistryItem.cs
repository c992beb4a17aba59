/*
 * Registry persistence item linked to a software entry through a settable SoftwareId.
 */
namespace EvidenceCenter.Base;

public interface IPersistenceRegistryItem : IProfileItemKeyAbstraction
{
    int SoftwareId { get; set; }
}
