namespace Fennetor.IO.Model.Common
{
    public partial class CommonDiskModel : Interfaces.IDiskModel
    {
    }
}
