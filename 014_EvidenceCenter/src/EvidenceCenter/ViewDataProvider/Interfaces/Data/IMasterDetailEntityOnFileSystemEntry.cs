/*
 * Master-detail entity on a file system entry that can supply a recursive master-detail entity.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IMasterDetailEntityOnFileSystemEntry : IMasterDetailEntity
    {
        IMasterDetailEntity GetRecursiveMasterDetailEntity();
    }
}
