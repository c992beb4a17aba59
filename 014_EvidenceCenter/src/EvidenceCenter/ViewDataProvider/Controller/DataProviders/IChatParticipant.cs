namespace EvidenceCenter.ViewDataProvider.Controller.DataProviders
{
    /// <summary>
    /// A person taking part in a chat, as the chat view shows them: name, avatar or initials.
    /// </summary>
    public interface IChatParticipant
    {
        string Name { get; }

        /// <summary>
        /// Null when there is no avatar; Initials stand in for it then.
        /// </summary>
        byte[] AvatarBytes { get; }

        string Initials { get; }

        /// <summary>
        /// Tells participants apart when their names are the same.
        /// </summary>
        string UniqueParticipantId { get; }
    }
}
