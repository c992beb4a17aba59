/// <summary>
/// Adds and removes handlers that are called with byte ranges.
/// </summary>
public interface IChangeNotifier
{
	void Attach(NotificationToken token);
	void Detach(NotificationToken token);
}
