/// <summary>
/// Record for one symbol: ordinal, scope and type name are fixed at construction, while alias,
/// payload and AcquisitionMode context can be changed later through setters. ToString renders type,
/// scope and alias; for example type "int", scope "local" and an unset alias give "int (local) = ",
/// because string.Format writes null as empty.
/// </summary>
public sealed class SymbolEntry
{
    private readonly int _ordinal;
    private readonly string _typeName;
    private readonly string _scope;
    private string _alias;
    private object _payload;
    private AcquisitionMode _context;

    public SymbolEntry(int ordinal, string scope, string typeName, AcquisitionMode context)
    {
        _ordinal = ordinal;
        _typeName = typeName;
        _scope = scope;
        SetContext(context);
    }

    public int GetOrdinal()
    {
        return _ordinal;
    }

    public string GetTypeName()
    {
        return _typeName;
    }

    public string GetScope()
    {
        return _scope;
    }

    public string GetAlias()
    {
        return _alias;
    }

    public void SetAlias(string value)
    {
        _alias = value;
    }

    public object GetPayload()
    {
        return _payload;
    }

    public void SetPayload(object value)
    {
        _payload = value;
    }

    public AcquisitionMode GetContext()
    {
        return _context;
    }

    public void SetContext(AcquisitionMode value)
    {
        _context = value;
    }

    public override string ToString()
    {
        return string.Format("{0} ({1}) = {2}", GetTypeName(), GetScope(), GetAlias());
    }
}
