namespace Fennetor.IO
{
    public enum AllocatedSpace
    {
        None,
        AllData,
        FreeSpaceOnly
    }
}
