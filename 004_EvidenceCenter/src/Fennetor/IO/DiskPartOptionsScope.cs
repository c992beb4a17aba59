namespace Fennetor.IO
{
    public enum DiskPartOptionsScope
    {
        /// <summary>The whole disk: the scope of a part that names no partition.</summary>
        Disk,
        SpecificPartition
    }
}
