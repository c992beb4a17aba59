namespace EvidenceCenter.Base
{
    /// <summary>
    /// Where a configured wireless connection came from; a wireless device's key abstraction
    /// subtype holds it as an int.
    /// </summary>
    public enum ConnectionSource
    {
        Account,
        Bluetooth,
        Wireless
    }
}
