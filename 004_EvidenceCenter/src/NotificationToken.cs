/// <summary>
/// Marker type used only for its identity.
/// </summary>
public sealed class NotificationToken
{
}
