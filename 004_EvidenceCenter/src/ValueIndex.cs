/// <summary>
/// An item paired with its position in the sequence it came from.
/// </summary>
internal sealed class ValueIndex<TValue, TIndex>
{
    public readonly TValue value;

    public readonly TIndex index;

    public ValueIndex(TValue value, TIndex index)
    {
        this.value = value;
        this.index = index;
    }
}
