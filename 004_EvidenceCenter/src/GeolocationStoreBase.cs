/*
 * Store variant using the base sink, whose hooks add no records.
 */
#nullable disable
internal abstract class GeolocationStoreBase<TItem> : GeolocationStore<TItem, GeolocationSink<TItem>> where TItem : IOrderedItem
{
}
