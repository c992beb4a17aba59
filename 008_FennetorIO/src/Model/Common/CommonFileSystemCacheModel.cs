namespace Fennetor.IO.Model.Common
{
    public partial class CommonFileSystemCacheModel : Interfaces.IFileSystemCacheModel
    {
    }
}
