namespace EvidenceCenter.Base
{
    /// <summary>A WMI event subscription found in the registry; the writer counts it per disk and profile.</summary>
    public interface IWmiEventSubscriptionItem : IProfileItemKeyAbstraction
    {
    }
}
