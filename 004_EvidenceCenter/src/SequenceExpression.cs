/// <summary>
/// Binary node whose Sequence kind makes BinaryExpression2.Clone rebuild a SequenceExpression.
/// </summary>
public class SequenceExpression : BinaryExpression2
{
    public SequenceExpression(object left, object right) : base(left, right)
    {
    }

    override protected ExpressionKind GetKind()
    {
        return ExpressionKind.Sequence;
    }
}
