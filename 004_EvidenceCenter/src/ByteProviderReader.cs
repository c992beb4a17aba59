/*
 * Reads an IByteProvider to its end in 2 MiB chunks and publishes each chunk, then an end marker,
 * to data-read subscribers. It also reports position and throughput to progress handlers. Both
 * handler lists are changed with lock-free compare-and-swap loops. IsReady runs the whole read
 * synchronously, and a private ReadContext carries the buffer, count and offset into the callbacks
 * that raise events.
 */
using System;
using Fennetor.Core.Logging;
using Fennetor.IO;

public class ByteProviderReader : IItemSource, IItemObserver, IDisposable
{
  private ItemToken progressChanged;
  /// <summary>
  /// 2097152 bytes, which is 2 MiB.
  /// </summary>
  public const int ChunkSize = 2097152;
  private IByteProvider byteProvider;
  private ICancelableTask processControl;
  private IBasicLogger logger;
  private EventHandler<DataChunkEventArgs> dataRead;

  public void OnAdded(ItemToken handler)
  {
    // Retries the combine until no other thread has replaced the field between reading it and
    // swapping in the new list.
    ItemToken expected;
    ItemToken current = progressChanged;
    do
    {
      expected = current;
      ItemToken combined = (ItemToken) Delegate.Combine(expected, handler);
      current = System.Threading.Interlocked.CompareExchange<ItemToken>(ref this.progressChanged, combined, expected);
    }
    while (current != expected);
  }

  public void OnRemoved(ItemToken handler)
  {
    ItemToken expected;
    ItemToken current = progressChanged;
    do
    {
      expected = current;
      ItemToken removed = (ItemToken) Delegate.Remove(expected, handler);
      current = System.Threading.Interlocked.CompareExchange<ItemToken>(ref this.progressChanged, removed, expected);
    }
    while (current != expected);
  }

  protected IByteProvider GetByteProvider() => byteProvider;

  private void SetByteProvider(IByteProvider value) => this.byteProvider = value;

  protected ICancelableTask GetProcessControl() => processControl;

  private void SetProcessControl(ICancelableTask value) => this.processControl = value;

  protected IBasicLogger GetLogger() => logger;

  private void SetLogger(IBasicLogger value) => this.logger = value;

  public long GetDataLength() => GetByteProvider().Length;

  public void SubscribeItemChanged(EventHandler<DataChunkEventArgs> handler)
  {
    EventHandler<DataChunkEventArgs> expected;
    EventHandler<DataChunkEventArgs> current = dataRead;
    do
    {
      expected = current;
      EventHandler<DataChunkEventArgs> combined = (EventHandler<DataChunkEventArgs>) Delegate.Combine(expected, handler);
      current = System.Threading.Interlocked.CompareExchange<EventHandler<DataChunkEventArgs>>(ref this.dataRead, combined, expected);
    }
    while (current != expected);
  }

  public void UnsubscribeItemChanged(EventHandler<DataChunkEventArgs> handler)
  {
    EventHandler<DataChunkEventArgs> expected;
    EventHandler<DataChunkEventArgs> current = dataRead;
    do
    {
      expected = current;
      EventHandler<DataChunkEventArgs> removed = (EventHandler<DataChunkEventArgs>) Delegate.Remove(expected, handler);
      current = System.Threading.Interlocked.CompareExchange<EventHandler<DataChunkEventArgs>>(ref this.dataRead, removed, expected);
    }
    while (current != expected);
  }

  protected void RaiseProgress(long position, double speed) => progressChanged?.Invoke(position, speed);

  protected void RaiseDataRead(long position, byte[] buffer, int count, bool isLast) => dataRead?.Invoke((object) this, new DataChunkEventArgs(buffer, count, position, isLast));

  public ByteProviderReader(IByteProvider byteProvider, ICancelableTask processControl, IBasicLogger logger)
  {
    SetByteProvider(byteProvider);
    SetProcessControl(processControl);
    SetLogger(logger);
  }

  public virtual bool IsReady()
  {
    ReadContext context = new ReadContext();
    context.Owner = this;
    if (GetByteProvider() == null)
    {
      GetLogger().LogMessage("Cannot open data source or data source is empty");
      return false;
    }
    long position = 0L;
    context.BytesRead = 0L;
    context.Buffer = new byte[ChunkSize];
    DateTime now1 = DateTime.Now;
    int read;
    // Full chunks reuse the same array, so a subscriber that keeps a buffer sees it overwritten by
    // the next read; a short read swaps in an exactly sized copy below.
    while ((context.Count = read = GetByteProvider().Read(context.Buffer, context.Buffer.Length)) > 0)
    {
      // If a task is set, ProcessCancel is called on it once per chunk, before the chunk is
      // counted or published.
      ICancelableTask task = GetProcessControl();
      if (task != null)
        task.ProcessCancel();
      position += context.Count;
      if (context.Count < ChunkSize)
      {
        byte[] numArray = new byte[context.Count];
        Array.Copy(context.Buffer, numArray, context.Count);
        context.Buffer = numArray;
      }
      // The delegate is built once and reused, because ReportProgress reads the context's fields
      // at each call.
      if (context.ProgressAction == null)
        context.ProgressAction = new Action(context.ReportProgress);
      // Published before BytesRead is advanced, so the event's position is the offset where this
      // chunk starts: 0 for the first chunk, 2097152 for the second.
      SafeInvoker.RunFilteredWithLogger(GetLogger(), context.ProgressAction, null, null, false);
      context.BytesRead = position;
      DateTime now2 = DateTime.Now;
      TimeSpan timeSpan = now2 - now1;
      double totalMilliseconds = timeSpan.TotalMilliseconds;
      now1 = DateTime.Now;
      // Speed is in MiB per second over the time since the previous chunk; for example, 2097152
      // bytes in 500 ms gives 2097152*1000/(500*1048576) = 4.0.
      RaiseProgress(context.BytesRead, context.Count * 1000 / (totalMilliseconds * 1024.0 * 1024.0));
    }
    // After the last read, the end marker carries count 0, isLast true, the total byte count as
    // its position and the last buffer.
    SafeInvoker.RunFilteredWithLogger(GetLogger(), new Action(context.EmitEndOfStream), null, null, false);
    return true;
  }

  /// <summary>
  /// Drops all subscribers and the provider without disposing the provider.
  /// </summary>
  public void Dispose()
  {
    progressChanged = null;
    dataRead = null;
    SetByteProvider(null);
  }

  private sealed class ReadContext
  {
    public ByteProviderReader Owner;
    public long BytesRead;
    public byte[] Buffer;
    public int Count;
    public Action ProgressAction;

    internal void ReportProgress() => Owner.RaiseDataRead(BytesRead, Buffer, Count, false);

    internal void EmitEndOfStream() => Owner.RaiseDataRead(BytesRead, Buffer, 0, true);
  }
}
