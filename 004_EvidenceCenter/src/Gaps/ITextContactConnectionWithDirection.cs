using System;
using EvidenceCenter.Base;

/// <summary>
/// A directed connection that carries text (a chat message): the text, its direction, and the time it
/// was sent and acknowledged.
/// </summary>
public interface ITextContactConnectionWithDirection : IContactConnectionWithDirection
{
    string Text { get; }

    IsSentType Direction { get; }

    DateTime SendTime { get; }

    DateTime SendAckTime { get; }
}
