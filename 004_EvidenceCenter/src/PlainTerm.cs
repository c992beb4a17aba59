/// <summary>
/// Named term that Clone rebuilds as a PlainTerm around a cloned operand.
/// </summary>
public class PlainTerm : NamedTerm
{
    public PlainTerm(string name, object operand) : base(name, operand, null)
    {
    }

    override protected TermKind GetTermKind()
    {
        return TermKind.Plain;
    }
}
