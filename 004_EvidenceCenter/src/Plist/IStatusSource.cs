/// <summary>
/// Where a property-list node was read from: its offset in the source and its length in bytes.
/// </summary>
public interface IStatusSource
{
    long GetOffset();

    long GetLength();
}
