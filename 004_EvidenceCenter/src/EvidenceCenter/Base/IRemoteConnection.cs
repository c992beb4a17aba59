namespace EvidenceCenter.Base;

/// <summary>
/// A remote connection (remote desktop, VPN, share) found on the source, with the kind of source it
/// was read from; counted per disk and profile.
/// </summary>
public interface IRemoteConnection : IOrderedItem
{
    ResultKind RemoteConnectionSourceType { get; }
}
