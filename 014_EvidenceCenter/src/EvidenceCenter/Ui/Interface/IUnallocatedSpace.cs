namespace EvidenceCenter.Ui.Interface
{
    /// <summary>
    /// The unallocated space of a partition, which a native viewer can open.
    /// </summary>
    public interface IUnallocatedSpace
    {
    }
}
