/// <summary>
/// Navigation entry with an action, anchor and title, all null until set; as an entry list it can
/// also hold child entries.
/// </summary>
internal class NavigationEntry : EntryList
{
    private object _action;
    private string _anchor;
    private string _title;

    public NavigationEntry(EntryList parent)
    {
    }

    public object Action
    {
        get { return _action; }
        set { _action = value; }
    }

    public string Anchor
    {
        get { return _anchor; }
        set { _anchor = value; }
    }

    public string Title
    {
        get { return _title; }
        set { _title = value; }
    }
}
