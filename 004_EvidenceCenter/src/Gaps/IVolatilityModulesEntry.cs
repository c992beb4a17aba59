namespace EvidenceCenter.Base.RAM
{
    /// <summary>A module listed by the memory analysis; the writer counts it per disk and profile.</summary>
    public interface IVolatilityModulesEntry : IOrderedItem
    {
    }
}
