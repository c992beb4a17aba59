/// <summary>
/// Row header created from a document page; it keeps no state.
/// </summary>
internal class RowHeader
{
    public RowHeader(DocumentPage page)
    {
    }
}
