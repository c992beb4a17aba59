/// <summary>
/// Named term whose Parenthesized kind makes Clone rebuild it with a cloned operand.
/// </summary>
public class ParenthesizedTerm : NamedTerm
{
    public ParenthesizedTerm(string name, object operand) : base(name, operand, null)
    {
    }

    override protected TermKind GetTermKind()
    {
        return TermKind.Parenthesized;
    }
}
