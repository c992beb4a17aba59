/// <summary>
/// Reads a cached record by key and index, optionally refreshing it.
/// </summary>
public interface IRecordReader
{
	CacheBlob ReadRecord(CacheKey key, int index, bool refresh = false);
	bool HasRecord(CacheKey key, int index);
}
