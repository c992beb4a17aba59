/*
 * Conversation container that redeclares NativeId and DisplayName with setters and takes member
 * ids and objects through UpdateMembers.
 */
using System.Collections.Generic;

namespace EvidenceCenter.Base;

public interface IConversationThread : IConversationContainer
{
    new string NativeId { get; set; }

    new string DisplayName { get; set; }

    IVolume Disk { get; }

    void UpdateMembers(IEnumerable<string> memberIds, IEnumerable<object> members);
}
