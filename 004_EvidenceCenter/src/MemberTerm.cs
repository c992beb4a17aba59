/// <summary>
/// Name-only term, rebuilt by NamedTerm.Clone from its name alone.
/// </summary>
public class MemberTerm : NamedTerm
{
    public MemberTerm(string name) : base(name, null, null)
    {
    }

    override protected TermKind GetTermKind()
    {
        return TermKind.Member;
    }
}
