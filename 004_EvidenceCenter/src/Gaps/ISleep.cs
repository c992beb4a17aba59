namespace EvidenceCenter.Base
{
    /// <summary>A sleep record of a fitness band; the writer counts it per disk and profile.</summary>
    public interface ISleep : IProfileItemKeyAbstraction
    {
    }
}
