/// <summary>
/// Named term that Clone rebuilds as a TextTerm around a cloned operand.
/// </summary>
public class TextTerm : NamedTerm
{
    public TextTerm(string name, object operand) : base(name, operand, null)
    {
    }

    override protected TermKind GetTermKind()
    {
        return TermKind.Text;
    }
}
