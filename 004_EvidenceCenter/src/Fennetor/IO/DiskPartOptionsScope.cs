namespace Fennetor.IO
{
    public enum DiskPartOptionsScope
    {
        SpecificPartition
    }
}
