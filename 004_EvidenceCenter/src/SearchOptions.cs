/// <summary>
/// Filter options that are fixed at construction and returned unchanged, apart from two constants:
/// IsRecursive is always true and IsReadOnly is always false, whatever is passed in. Extensions
/// arrive as a read-only collection and are exposed only as an enumerable. Ids is kept as the
/// caller's List reference, so any later changes the caller makes to that list show through here.
/// </summary>
public class SearchOptions : IFilterOptions
{
    private readonly bool _isEnabled;
    private readonly System.Collections.Generic.IEnumerable<string> _extensions;
    private readonly bool _includeHidden;
    private readonly bool _includeDeleted;
    private readonly System.Collections.Generic.List<long> _ids;

    public bool IsEnabled
    {
        get { return _isEnabled; }
    }

    public System.Collections.Generic.IEnumerable<string> Extensions
    {
        get { return _extensions; }
    }

    public bool IncludeHidden
    {
        get { return _includeHidden; }
    }

    public bool IncludeDeleted
    {
        get { return _includeDeleted; }
    }

    public System.Collections.Generic.List<long> Ids
    {
        get { return _ids; }
    }

    public bool IsRecursive
    {
        get { return true; }
    }

    public bool IsReadOnly
    {
        get { return false; }
    }

    public SearchOptions(bool isEnabled, System.Collections.Generic.IReadOnlyCollection<string> extensions,
        bool includeHidden, bool includeDeleted, System.Collections.Generic.List<long> ids)
    {
        _isEnabled = isEnabled;
        _extensions = extensions;
        _includeHidden = includeHidden;
        _includeDeleted = includeDeleted;
        _ids = ids;
    }
}
