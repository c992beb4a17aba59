using System;

/// <summary>
/// Observer that also raises ItemChanged; check IsReady before reading items.
/// </summary>
public interface IItemSource : IItemObserver, IDisposable
{
	bool IsReady();
	event EventHandler<DataChunkEventArgs> ItemChanged;
}
