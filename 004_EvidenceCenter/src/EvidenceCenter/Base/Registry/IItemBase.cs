using System;

namespace EvidenceCenter.Base.Registry
{
    /// <summary>A registry item: its key path, where it lies in the hive, and its column values.</summary>
    public interface IItemBase : IKeyAbstraction
    {
        string KeyPath { get; }

        long Offset { get; }

        long Length { get; }

        ArtifactKind ArtifactType { get; }

        string GetString(RegistryColumnId columnId);

        DateTime GetDateTime(RegistryColumnId columnId);

        bool? GetBool(RegistryColumnId columnId);

        DateTime LastWriteTime { get; }

        string DataItem5 { get; }

        IRegistryKey RegistryArtifact { get; }
    }
}
