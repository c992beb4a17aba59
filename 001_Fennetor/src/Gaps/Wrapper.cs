using System.Collections.Generic;

/// <summary>
/// A join key that is never null itself: two wrappers are equal when their values are, null
/// included, so rows whose keys are both null still join.
/// </summary>
internal struct Wrapper<T>
{
    private readonly T value;

    public Wrapper(T value)
    {
        this.value = value;
    }

    public override bool Equals(object obj)
    {
        return obj is Wrapper<T> other && EqualityComparer<T>.Default.Equals(value, other.value);
    }

    public override int GetHashCode()
    {
        return value == null ? 0 : EqualityComparer<T>.Default.GetHashCode(value);
    }
}
