/// <summary>
/// Name-only term; NamedTerm.Clone rebuilds it from its name alone.
/// </summary>
public class BracketedTerm : NamedTerm
{
    public BracketedTerm(string name) : base(name, null, null)
    {
    }

    override protected TermKind GetTermKind()
    {
        return TermKind.Bracketed;
    }
}
