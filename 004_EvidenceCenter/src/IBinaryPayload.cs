/// <summary>
/// Exposes an item's content as a byte array.
/// </summary>
public interface IBinaryPayload
{
	byte[] Data { get; }
}
