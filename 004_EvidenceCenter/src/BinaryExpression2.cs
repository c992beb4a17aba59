/// <summary>
/// Holds a left and right child node and copies or rewrites them as a pair. The constructor passes
/// each argument through ValueNode.Wrap with no label. Configure forwards the same name and value
/// to both children, left first. Clone clones both children, then uses the subclass's GetKind to
/// build a SequenceExpression or ChoiceExpression around the copies; any other kind yields null.
/// </summary>
public abstract class BinaryExpression2 : ValueNode
{
    private ValueNode _left;
    private ValueNode _right;

    protected BinaryExpression2(
        object requiredLeft,
        object requiredRight
    ) {
        SetLeft(ValueNode.Wrap(requiredLeft, null));
        SetRight(ValueNode.Wrap(requiredRight, null));
    }

    protected enum ExpressionKind
    {
        Sequence = 0,
        Choice = 1,
    }

    public ValueNode GetLeft()
    {
        return _left;
    }

    private void SetLeft(ValueNode value)
    {
        _left = value;
    }

    public ValueNode GetRight()
    {
        return _right;
    }

    private void SetRight(ValueNode value)
    {
        _right = value;
    }

    public override ValueNode Clone()
    {
        ValueNode left = GetLeft().Clone();
        ValueNode right = GetRight().Clone();
        switch (GetKind())
        {
            case ExpressionKind.Sequence:
                return new SequenceExpression(left, right);
            case ExpressionKind.Choice:
                return new ChoiceExpression(left, right);
            default:
                return null;
        }
    }

    public override void Configure(string name, string value)
    {
        GetLeft().Configure(name, value);
        GetRight().Configure(name, value);
    }

    protected abstract ExpressionKind GetKind();
}
