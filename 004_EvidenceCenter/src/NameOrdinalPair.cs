/// <summary>
/// Pairs a name with an integer ordinal, and both fields are fixed at construction.
/// </summary>
public struct NameOrdinalPair
{
    public readonly string Name;
    public readonly int Ordinal;

    public NameOrdinalPair(string name, int ordinal)
    {
        Name = name;
        Ordinal = ordinal;
    }
}
