/// <summary>
/// Binary node whose Choice kind makes BinaryExpression2.Clone rebuild a ChoiceExpression.
/// </summary>
public class ChoiceExpression : BinaryExpression2
{
    public ChoiceExpression(object left, object right) : base(left, right)
    {
    }

    override protected ExpressionKind GetKind()
    {
        return ExpressionKind.Choice;
    }
}
