using System;

/// <summary>
/// Observer whose data-read handlers are added with SubscribeItemChanged; check IsReady before reading items.
/// </summary>
public interface IItemSource : IItemObserver, IDisposable
{
	bool IsReady();
	void SubscribeItemChanged(EventHandler<DataChunkEventArgs> handler);
	void UnsubscribeItemChanged(EventHandler<DataChunkEventArgs> handler);
}
