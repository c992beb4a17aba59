/// <summary>
/// Memberless marker that AddPlaceholder stores to fill a child slot.
/// </summary>
internal class EmptyElement
{
}
