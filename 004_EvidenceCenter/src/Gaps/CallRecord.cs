using EvidenceCenter.Base;

/// <summary>
/// A communication record tied to a contact and a conversation thread. ContainerId is the key the
/// records are grouped under: the thread, or the contact when the record has no thread.
/// </summary>
public interface CallRecord
{
    int ContactId { get; set; }

    /// <summary>The contact the record was built with, before its id is stored as ContactId.</summary>
    IContact NotPersistentContact { get; }

    int ConversationThreadId { get; }

    int ContainerId { get; }
}
