/*
 * Hands conversation threads to the base class BuildGroups, viewed as a sequence of conversation
 * containers.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Inserts <see cref="IConversationThread"/>
/// </summary>
public sealed class ConversationThreadExporter : ConversationRecordBase
{
    public void BuildGroups(IEnumerable<IConversationThread> items) => base.BuildGroups((IEnumerable<IConversationContainer>)items);
}
