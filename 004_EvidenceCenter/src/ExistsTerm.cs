/// <summary>
/// Named term with a labelled operand; cloning rebuilds it with a null label.
/// </summary>
public class ExistsTerm : NamedTerm
{
    public ExistsTerm(string name, object operand, string label) : base(name, operand, label)
    {
    }

    override protected TermKind GetTermKind()
    {
        return TermKind.Exists;
    }
}
