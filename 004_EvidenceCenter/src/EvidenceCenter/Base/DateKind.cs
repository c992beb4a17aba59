namespace EvidenceCenter.Base;

/// <summary>
/// Kind of a keychain or general password entry (for OSX artifacts the item class: generic,
/// internet or network password).
/// </summary>
public enum DateKind
{
    General,
    Internet,
    Network
}
