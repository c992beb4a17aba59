namespace Fennetor.IO.ORM.Storage
{
    /// <summary>
    /// One row of a disk's overview counts: an artifact type id and how many artifacts of it.
    /// </summary>
    public class OverviewCountItem
    {
        public int Id { get; set; }

        public int Count { get; set; }
    }
}
