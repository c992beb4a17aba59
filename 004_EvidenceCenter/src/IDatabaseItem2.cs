/// <summary>
/// A stored record that points at another item of the case: the kind and id of the item it refers
/// to, and that item itself.
/// </summary>
public interface IDatabaseItem2
{
    KeyAbstractionType ItemType { get; }
    int ItemId { get; set; }
    IKeyAbstraction KeyAbstraction { get; }
}
