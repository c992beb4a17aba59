/// <summary>
/// Mutable holder for two values of possibly different types.
/// </summary>
public class Pair<T0, T1>
{
	public T0 First;

	public T1 Second;

	public Pair(T0 first, T1 second)
	{
		First = first;
		Second = second;
	}

	public Pair()
	{
	}
}
