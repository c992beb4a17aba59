/// <summary>
/// Marker type that identifies items to observers.
/// </summary>
public sealed class ItemToken
{
}
