/// <summary>
/// Mutable pair of counts, a current Count beside a Total.
/// </summary>
public interface ICounterPair
{
	int Count { get; set; }
	int Total { get; set; }
}
