/// <summary>
/// Notified with a progress handler whenever one is added or removed.
/// </summary>
public interface IItemObserver
{
	void OnAdded(ItemToken token);
	void OnRemoved(ItemToken token);
}
