namespace EvidenceCenter.Base.RAM
{
    /// <summary>Memory-image analysis entry: a file object found in memory (Volatility filescan); stored per disk and profile.</summary>
    public interface IVolatilityFileScanEntry : IOrderedItem
    {
    }
}
