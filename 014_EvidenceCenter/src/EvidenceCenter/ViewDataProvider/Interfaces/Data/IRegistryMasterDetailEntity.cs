/*
 * Registry master-detail entity that resolves a record key string to its IKeyAbstraction.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IRegistryMasterDetailEntity : IMasterDetailEntity
    {
        IKeyAbstraction GetKeyAbstractionByKey(string recordKey);
    }
}
