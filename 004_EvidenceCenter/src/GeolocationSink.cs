/*
 * Per-item and per-batch hooks for a store, which do nothing by default.
 */
#nullable disable
using System.Collections.Generic;

internal class GeolocationSink<TItem>
{
  public virtual void Accept(TItem item)
  {
  }

  public virtual void OnBatchAdded(
    ICollection<MetadataRecord> records,
    int diskId,
    int keyId)
  {
  }
}
