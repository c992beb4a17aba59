/*
 * Builds contact grouping records by passing the given contacts to the shared conversation
 * grouping logic in the base class.
 */
using EvidenceCenter;
using EvidenceCenter.Base;
using System;
using System.Collections.Generic;

public sealed class ContactRecordSet : ConversationRecordBase
{
    [NonSerialized]
    internal String transientLabel;

    public void BuildGroups(IEnumerable<IContact> contacts)
    {
        base.BuildGroups((IEnumerable<IConversationContainer>)contacts);
    }
}
