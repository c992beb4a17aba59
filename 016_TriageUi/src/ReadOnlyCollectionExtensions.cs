using System.Collections.Generic;

public static class ReadOnlyCollectionExtensions
{
	public static bool IsNullOrEmpty<T>(this IReadOnlyCollection<T> source) => source == null || source.Count == 0;
}
