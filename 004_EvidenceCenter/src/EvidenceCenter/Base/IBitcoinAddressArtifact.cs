using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Bitcoin wallet address record. Most fields are nullable because a wallet store may lack keys or
/// timestamps; each time is kept both as local and UTC.
/// </summary>
public interface IBitcoinAddressArtifact : IProfileItemKeyAbstraction
{
    /// <summary> Кошелек. 
    /// Биткоин адрес.</summary>
    string Address { get; }

    /// <summary> Публичный ключ. </summary>
    string PublicKey { get; }

    /// <summary> Приватный ключ. </summary>
    string PrivateKey { get; }

    /// <summary> Crypted Key</summary>
    string CryptedKey { get; }

    /// <summary> Creation Time Local (Биткоин).</summary>
    DateTime? CreationTime { get; }

    /// <summary> Время создания в UTC. </summary>
    DateTime? CreationTimeUtc { get; }

    /// <summary> Time Last Seen (Биткоин).</summary>
    DateTime? TimeLastSeen { get; }

    /// <summary> Время последнего обнаружения в UTC. </summary>
    DateTime? TimeLastSeenUtc { get; }

    /// <summary>
    /// Nullable, so a record with no number is told apart from zero.
    /// </summary>
    long? Number { get; }
}
