namespace EvidenceCenter.Base
{
    /// <summary>
    /// Whether a conversation container was read from a profile or straight from a data source.
    /// </summary>
    public enum ConversationOrigin
    {
        Profile,
        DataSource
    }
}
