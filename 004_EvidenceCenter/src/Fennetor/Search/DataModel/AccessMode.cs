namespace Fennetor.Search.DataModel
{
    public enum AccessMode
    {
        None,
        Read,
        ReadWrite,
        Write
    }
}
