/// <summary>
/// Key of one record set in the record cache.
/// </summary>
public sealed class CacheKey
{
}
