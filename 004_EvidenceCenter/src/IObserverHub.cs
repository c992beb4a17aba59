/// <summary>
/// Attaches and detaches item observers, and accepts change notifiers through Notify.
/// </summary>
public interface IObserverHub
{
	void Attach(IItemObserver observer);
	void Notify(IChangeNotifier notifier);
	void Detach(IItemObserver observer);
}
