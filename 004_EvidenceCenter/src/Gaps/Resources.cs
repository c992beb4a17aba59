namespace EvidenceCenter.Properties
{
    /// <summary>
    /// Resource-string accessor of the evidence records. The resource texts do not ship with the
    /// code, so the accessor reads as empty (nothing is decoded or made up here).
    /// </summary>
    internal static class Resources
    {
        internal static string StatString => string.Empty;
    }
}
