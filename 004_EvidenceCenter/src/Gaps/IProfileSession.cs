using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;

/// <summary>
/// Receiver of a case analysis run: ProfileWorkQueue fans every profile, key, file and registry
/// item out to each session, then flushes, commits and disposes them.
/// </summary>
public interface IProfileSession : IDisposable
{
    void Apply(IProfile profile);

    void SetRange(int diskId, int profileId, KeyAbstractionType itemType);

    void AddKey(IProfileItemKeyAbstraction item);

    void AddItems(IDbFile file, IEnumerable<IArtifactMeta> regions);

    void Register(IItemBase item);

    void Flush();

    void Commit();
}
