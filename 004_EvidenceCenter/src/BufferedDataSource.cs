/*
 * Holds the latest chunk that an item source publishes and serves random-access byte reads from
 * it. The constructor subscribes OnDataRead to the source. Each non-empty, non-final chunk
 * replaces the buffer, and Dispose unsubscribes and drops both references.
 */
using System;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

public class BufferedDataSource : IDataStream, IDisposable
{
  private readonly IBasicLogger logger;
  private readonly TaskStatusAccumulator accumulator;
  private IItemSource source;
  private byte[] data = new byte[0];

  public IBasicLogger Logger => logger;

  public TaskStatusAccumulator Progress => accumulator;

  public BufferedDataSource(IItemSource dataSource, IBasicLogger logger, TaskStatusAccumulator accumulator)
  {
    if (dataSource == null)
      throw new ArgumentNullException(nameof (dataSource));
    source = dataSource;
    source.SubscribeItemChanged(new EventHandler<DataChunkEventArgs>(OnDataRead));
    this.logger = logger;
    this.accumulator = accumulator;
  }

  private void OnDataRead(object sender, DataChunkEventArgs args)
  {
    // The final event has Count 0 and is only logged, so the last real chunk stays readable.
    if (args.Count > 0 && !args.IsLast)
    {
      data = args.Buffer;
    }
    else
    {
      Logger.Trace("End of stream reached");
    }
  }

  public byte ReadByte(long offset)
  {
    return offset < 0L ? (byte) 0 : (offset < (long) data.Length ? data[offset] : (byte) 0);
  }

  public byte[] ReadBytes(long offset, long count)
  {
    if (count < 0L)
      return null;
    // Example: with 10 buffered bytes, offset 8 and count 5 give 5 bytes; the first 2 are copied
    // and the last 3 stay zero.
    byte[] result = new byte[count];
    if (offset < 0L || offset >= (long) data.Length)
      return result;
    Buffer.BlockCopy(data, (int) offset, result, 0, (int) Math.Min(count, data.Length - offset));
    return result;
  }

  public void Write(SegmentTransfer transfer) => transfer.TryComplete();

  public void Dispose()
  {
    source.UnsubscribeItemChanged(new EventHandler<DataChunkEventArgs>(OnDataRead));
    source = null;
    data = null;
  }
}
