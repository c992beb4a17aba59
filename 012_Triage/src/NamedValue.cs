/// <summary>
/// Holds one name, set by the constructor and changeable later without checks.
/// </summary>
internal class NamedValue
{
    private string _name;

    public NamedValue(string name)
    {
        SetName(name);
    }

    public string GetName()
    {
        return _name;
    }

    public void SetName(string name)
    {
        _name = name;
    }
}
