/// <summary>
/// One cached record read from a record set.
/// </summary>
public sealed class CacheBlob
{
}
