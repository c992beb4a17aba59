/// <summary>
/// One type paired with the type it stands for: OriginalType is the canonical one, MdeType the one
/// found in the data.
/// </summary>
public sealed class TypeMapping<TOriginal, TMde>
{
    public TypeMapping(TOriginal originalType, TMde mdeType)
    {
        OriginalType = originalType;
        MdeType = mdeType;
    }

    public TOriginal OriginalType { get; }

    public TMde MdeType { get; }
}
