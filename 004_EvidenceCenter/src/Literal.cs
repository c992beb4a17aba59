/// <summary>
/// Leaf node holding a value and an optional label, both fixed at construction; Clone makes a new
/// Literal sharing the same value object and label.
/// </summary>
public class Literal : ValueNode
{
    private readonly object _value;
    private readonly string _label;

    public Literal(object value, string label = null)
    {
        _value = value;
        _label = label;
    }

    public object GetValue()
    {
        return _value;
    }

    public string GetLabel()
    {
        return _label;
    }

    public override ValueNode Clone()
    {
        return new Literal(GetValue(), GetLabel());
    }
}
