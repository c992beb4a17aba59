/// <summary>
/// A record that covers a range of bytes.
/// </summary>
public interface IRangeRecord
{
}
