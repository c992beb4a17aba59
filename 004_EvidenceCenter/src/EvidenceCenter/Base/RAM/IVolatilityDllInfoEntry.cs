namespace EvidenceCenter.Base.RAM
{
    /// <summary>Memory-image analysis entry: a DLL loaded by a process (Volatility dlllist); stored per disk and profile.</summary>
    public interface IVolatilityDllInfoEntry : IOrderedItem
    {
    }
}
