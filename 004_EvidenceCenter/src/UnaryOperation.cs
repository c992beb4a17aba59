/// <summary>
/// Passes its one operand to NamedTerm along with an empty string and null, and reports
/// TermKind.Unary.
/// </summary>
public class UnaryOperation : NamedTerm
{
    public UnaryOperation(ValueNode operand)
        : base(string.Empty, operand, null)
    {
    }

    protected override TermKind GetTermKind()
    {
        return TermKind.Unary;
    }
}
