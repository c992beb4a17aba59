/*
 * Gives an artifact record a path entry and stores that path in the database. SaveAll passes each
 * artifact to SaveItem. SaveItem gets the path from the artifact's catalog through
 * WriteArtifactPath, which also attaches a new ArtifactEntry to the artifact. SaveItem then
 * inserts the path as the ArtifactPath field inside the caller's transaction. Each entry keeps a
 * label and builds its EvidenceSource on first use, and its root view, sizes and serial are read
 * from that source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Fennetor.Core.DataModel;
using Fennetor.IO;
using EvidenceCenter.Base;

public sealed class ArtifactEntry : IVolumeInfo
{
    private string label;
    private EvidenceSource metadata;
    [NonSerialized]
    internal string cachedPath;

    public string Label
    {
        get => label;
        private set => label = value;
    }

    public EvidenceSource Metadata
    {
        // Built on first read and kept in the field, so later reads share one EvidenceSource. The
        // volume lookup is passed as null.
        get => metadata ?? (metadata = EvidenceSource.Create((IVolumeInfo)this, (Func<int, IVolume>)null));
    }

    public ISourceCatalog Root() => Metadata.ToView();

    public long TotalSize => Metadata.GetStartPosition();

    public long FreeSize => Metadata.GetEndPosition();

    public string Serial => Metadata.BuildFullPath();

    internal ArtifactEntry(string Label)
    {
        this.Label = Label;
    }

    private static string WriteArtifactPath<S>(S Artifact) where S : class, IArtifactRecord2, IDbRecord
    {
        // A null artifact, or one with no catalog path, gives an empty path and nothing is
        // attached.
        ISourceCatalog owner = Artifact?.NotStoredArtifactPath;
        if (owner == null)
        {
            return string.Empty;
        }
        string artifactPath = owner.Summary();
        Artifact.ArtifactPath = new ArtifactEntry(artifactPath);
        return artifactPath;
    }

    /// <summary>
    /// Uses the same transaction for every write and does not commit it. The paths SaveItem returns
    /// are discarded.
    /// </summary>
    public static void SaveAll<S>(IDatabaseSession db, IDbTransaction t, IEnumerable<S> Artifacts) where S : class, IArtifactRecord2, IDbRecord
    {
        using (IEnumerator<S> iterator = Artifacts.GetEnumerator())
        {
            while (iterator.MoveNext())
            {
                S artifact = iterator.Current;
                SaveItem(db, t, artifact);
            }
        }
    }

    public static string SaveItem<S>(IDatabaseSession db, IDbTransaction t, S Artifact) where S : class, IArtifactRecord2, IDbRecord
    {
        string artifactPath = WriteArtifactPath(Artifact);
        // An empty Summary also lands here. In that case an entry with an empty label is already
        // attached, but nothing is inserted.
        if (string.IsNullOrEmpty(artifactPath))
        {
            return string.Empty;
        }
        db.ModelHelper.InsertFieldValues(t, (IDbRecord)Artifact, new string[1] { "ArtifactPath" }, new object[1] { artifactPath });
        return artifactPath;
    }
}
