/// <summary>
/// Named term with a labelled operand; Clone rebuilds it passing a null label.
/// </summary>
public class QualifiedTerm : NamedTerm
{
    public QualifiedTerm(string name, object operand, string label) : base(name, operand, label)
    {
    }

    override protected TermKind GetTermKind()
    {
        return TermKind.Qualified;
    }
}
