using EvidenceCenter.Base;

/// <summary>A directed connection that carries text: a chat message or a text message.</summary>
public interface ITextContactConnectionWithDirection : IContactConnectionWithDirection
{
    string Text { get; }
}
