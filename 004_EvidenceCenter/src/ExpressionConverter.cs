/*
 * Turns a LINQ expression tree into a query string. Translate walks the tree recursively: Or and
 * And nodes go to the Disjoin and Conjoin members of the QueryFactory, comparison nodes go to
 * other factory members, and leaf nodes become Literal values. ToQueryString then hands the
 * resulting ValueNode to Compile. The Or and And helpers build the trees that Translate reads by
 * folding an array of expressions from left to right. Every factory member is reached through
 * Session, which is fetched again from AppServices on each access.
 */
using System;
using System.Linq.Expressions;

internal static class ExpressionConverter
{

    static IDatabaseSession Session { get { return AppServices.GetEvidenceFilter(); } }

    static QueryFactory DataComponents { get { return Session.SqlExpressionEx; } }

    public static string ToQueryString(Expression item)
    {
        // Translate yields null for any node type or shape it does not handle, and that null goes
        // to Compile as is.
        ValueNode filterExpression = Translate(item);
        return DataComponents.Compile(filterExpression);
    }

    public static ValueNode Translate(Expression expr)
    {
        // Or and And here are the non-short-circuit node types, which are the ones the Or and And
        // helpers below produce.
        switch (expr.NodeType)
        {
            case ExpressionType.Or:
                return Recursive(expr, DataComponents.Disjoin);

            case ExpressionType.And:
                return Recursive(expr, DataComponents.Conjoin);

            case ExpressionType.Equal:
                // Each comparison maps to a different factory member that takes the parameter name
                // and the constant value, so x == 5 becomes Bind("x", 5).
                return GetParameters(expr, DataComponents.Bind);

            case ExpressionType.GreaterThan:
                return GetParameters(expr, DataComponents.Table);

            case ExpressionType.GreaterThanOrEqual:
                return GetParameters(expr, DataComponents.Expression);

            case ExpressionType.LessThan:
                return GetParameters(expr, DataComponents.Constant);

            case ExpressionType.LessThanOrEqual:
                return GetParameters(expr, DataComponents.Property);

            case ExpressionType.Parameter:
                // A bare parameter becomes a literal that holds its name.
                return new Literal(((ParameterExpression)expr).Name, null);

            case ExpressionType.Constant:
                return new Literal(((ConstantExpression)expr).Value, null);
            case ExpressionType.Not:
                var operand = Translate(((UnaryExpression)expr).Operand);
                return DataComponents.Wrap(operand);
        }
        // Node types not listed above, such as OrElse or member access, yield null.
        return null;
    }

    public static Expression Or(params Expression[] expressions)
    {
        return Combine(Expression.Or, expressions);
    }

    public static Expression And(params Expression[] expressions)
    {
        return Combine(Expression.And, expressions);
    }

    /// <summary>
    /// This is a left fold: [a, b, c] gives action(action(a, b), c), a single element is returned
    /// unchanged, and an empty array returns null.
    /// </summary>
    private static Expression Combine(
                Func<Expression, Expression, Expression> action,
                params Expression[] expressions)
    {
        Expression mainExpression = null;
        int counter = 1;
        while (true)
        {
            if (expressions.Length == 0) return null;
            if (mainExpression == null) mainExpression = expressions[0];
            if (counter < expressions.Length)
            {
                var right = expressions[counter];
                mainExpression = action(mainExpression, right);
                counter++;
                continue;
            }

            break;
        }

        return mainExpression;
    }

    private static ValueNode Recursive(Expression expression,
                                       Func<ValueNode, ValueNode, ValueNode> action)
    {
        var binaryExpression = expression as BinaryExpression;
        if (binaryExpression == null) return null;

        // The left side is translated before the right, and a null child is passed to action
        // without a check.
        var left = Translate(binaryExpression.Left);
        var right = Translate(binaryExpression.Right);

        return action(left, right);
    }

    private static ValueNode GetParameters(Expression item,
        Func<string, object, ValueNode> action)
    {
        ParameterExpression paramExpression;
        ConstantExpression constExpression;
        BinaryExpression binaryExpression = item as BinaryExpression;

        if (binaryExpression == null) return null;
        object value;
        string name;

        // Only a parameter on the left with a constant on the right is accepted, so 5 == x returns
        // null.
        paramExpression = binaryExpression.Left as ParameterExpression;
        if (paramExpression == null) return null;
        constExpression = binaryExpression.Right as ConstantExpression;
        if (constExpression == null) return null;
        value = constExpression.Value;
        name = paramExpression.Name;


        return action(name, value);
    }
}
