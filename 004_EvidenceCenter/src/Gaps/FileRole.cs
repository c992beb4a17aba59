namespace EvidenceCenter.Base
{
    /// <summary>
    /// Delivery status of a message or call, stored as an int in the DeliveryStatus column. No
    /// caller names a value; the statistics count each stored number as it is.
    /// </summary>
    public enum FileRole
    {
    }
}
