/// <summary>
/// Named term plus a LoadMode; its GetOperand hides the base method and returns the LoadMode, so
/// only NamedTerm-typed calls reach the operand.
/// </summary>
public class ExtendedTerm : NamedTerm
{
    private LoadMode _extension;

    public ExtendedTerm(string name, object operand, LoadMode extension) : base(name, operand, null)
    {
        SetExtension(extension);
    }

    public new LoadMode GetOperand()
    {
        return _extension;
    }

    public void SetExtension(LoadMode value)
    {
        _extension = value;
    }

    override protected TermKind GetTermKind()
    {
        return TermKind.Extended;
    }
}
