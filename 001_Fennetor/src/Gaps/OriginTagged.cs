using EvidenceCenter.Base.ArtifactPathes;

/// <summary>
/// A value read from a file together with the origin of that file; <see cref="Create"/> gives the
/// empty one (no value, no origin) for a file that was not found or not read.
/// </summary>
public sealed class OriginTagged<T>
{
    public OriginTagged(T value, ArtifactOrigin origin)
    {
        Value = value;
        Origin = origin;
    }

    public T Value { get; }

    public ArtifactOrigin Origin { get; }

    public static OriginTagged<T> Create()
    {
        return new OriginTagged<T>(default(T), null);
    }
}
