/// <summary>
/// Mutable container of three values; the constructor sets each public field, and callers may
/// overwrite them.
/// </summary>
public class Triple<TFirst, TSecond, TThird>
{
    public TFirst First;
    public TSecond Second;
    public TThird Third;

    public Triple(TFirst first, TSecond second, TThird third)
    {
        First = first;
        Second = second;
        Third = third;
    }
}
