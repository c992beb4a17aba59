namespace EvidenceCenter.Base;

/// <summary>
/// Voicemail of a call log; its time and parties are read through the contact connection
/// interfaces of the record that carries it.
/// </summary>
public interface IVoiceMailEntry : IProfileItemKeyAbstraction, IContactConnectionWithDirection
{
}
