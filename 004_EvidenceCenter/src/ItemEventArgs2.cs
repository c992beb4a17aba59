/// <summary>
/// Event data that carries a single IRecordSet2 item, fixed at construction.
/// </summary>
public class ItemEventArgs2 : System.EventArgs
{
    private readonly IRecordSet2 _item;

    public IRecordSet2 Item
    {
        get { return _item; }
    }

    public ItemEventArgs2(IRecordSet2 item)
    {
        _item = item;
    }
}
