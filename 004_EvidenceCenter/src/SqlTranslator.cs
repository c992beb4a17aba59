/*
 * Translates a ValueNode expression tree into a string built by the injected SqlExpressionBuilder,
 * handing each node to the first TryVisit method whose type check matches. Or, And and Not nodes
 * recurse through Translate on their children. Comparison nodes resolve their operand either as a
 * literal value with its label or by visiting it recursively. Each TryVisit method returns false
 * only when the node is not its kind, or, for the In visitor, when its operand is not a Literal; a
 * false return lets VisitNode fall through to the next check.
 */
using System.Collections.Generic;

public sealed class SqlTranslator
{
    private readonly SqlExpressionBuilder _builder;

    public SqlTranslator(SqlExpressionBuilder builder)
    {
        _builder = builder;
    }

    /// <summary>
    /// Returns null when the visit result is not a string, for example a Literal holding an int or
    /// a list, or a node that no handler matched.
    /// </summary>
    public string Translate(ValueNode node)
    {
        var res = VisitNode(node) as string;
        return res;
    }

    /// <summary>
    /// Returns the raw object rather than a string, which TryResolveOperand relies on to hand
    /// non-string values to builder calls.
    /// </summary>
    private object VisitNode(ValueNode node)
    {
        if (node == null)
        {
            return null;
        }

        object result;
        // Checks run in this order and stop at the first match, so a node that fits more than one
        // cast goes to the earlier handler.
        if (TryVisitOr(node, out result)
            || TryVisitAnd(node, out result)
            || TryVisitIn(node, out result)
            || TryVisitColumnReference(node, out result)
            || TryVisitLiteralValue(node, out result)
            || TryVisitEqual(node, out result)
            || TryVisitLess(node, out result)
            || TryVisitLessOrEqual(node, out result)
            || TryVisitGreater(node, out result)
            || TryVisitGreaterOrEqual(node, out result)
            || TryVisitIsNotNull(node, out result)
            || TryVisitIsNull(node, out result)
            || TryVisitNot(node, out result))
        {
            return result;
        }

        // A node type that matches no handler translates to null instead of throwing.
        return null;
    }

    private bool TryVisitOr(ValueNode node, out object result)
    {
        var choice = node as ChoiceExpression;
        if (choice == null)
        {
            result = null;
            return false;
        }

        // Both children go through Translate, so each side reaches the builder as a string or as
        // null.
        result = _builder.Or(Translate(choice.GetLeft()), Translate(choice.GetRight()));
        return true;
    }

    private bool TryVisitAnd(ValueNode node, out object result)
    {
        var sequence = node as SequenceExpression;
        if (sequence == null)
        {
            result = null;
            return false;
        }

        result = _builder.And(Translate(sequence.GetLeft()), Translate(sequence.GetRight()));
        return true;
    }

    private bool TryVisitIn(ValueNode node, out object result)
    {
        var named = node as NamedColumnValue;
        if (named == null)
        {
            result = null;
            return false;
        }

        // A non-Literal operand returns false here, so dispatch moves on to the later checks.
        var literal = named.GetOperand() as Literal;
        if (literal == null)
        {
            result = null;
            return false;
        }

        var value = literal.GetValue();
        // An int sequence is tested first, then a string sequence; a plain string goes to In
        // rather than InList.
        if (value is IEnumerable<int> intValues)
        {
            result = _builder.InList(named.GetName(), intValues);
        }
        else if (value is IEnumerable<string> stringValues)
        {
            result = _builder.InList(named.GetName(), stringValues);
        }
        else if (value is string text)
        {
            result = _builder.In(named.GetName(), text);
        }
        else
        {
            // An unsupported literal type still returns true, which ends dispatch with a null
            // result.
            result = null;
        }

        return true;
    }

    private bool TryVisitColumnReference(ValueNode node, out object result)
    {
        var term = node as ExtendedTerm;
        if (term == null)
        {
            result = null;
            return false;
        }

        // The explicit cast throws InvalidCastException if the ExtendedTerm is not also a
        // NamedTerm; the builder receives both the translated operand and the raw operand node.
        result = _builder.FormatColumnReference(term.GetName(), Translate(((NamedTerm)term).GetOperand()), term.GetOperand());
        return true;
    }

    private static bool TryVisitLiteralValue(ValueNode node, out object result)
    {
        var literal = node as Literal;
        if (literal == null)
        {
            result = null;
            return false;
        }

        // The value is returned uncast, so Translate turns a non-string literal into null.
        result = literal.GetValue();
        return true;
    }

    private static bool TryGetLiteral(ValueNode node, out object value, out string label)
    {
        var literal = node as Literal;
        if (literal == null)
        {
            value = null;
            label = null;
            return false;
        }

        value = literal.GetValue();
        label = literal.GetLabel();
        return true;
    }

    /// <summary>
    /// Always returns true: a literal yields its value and label, and any other operand is visited
    /// recursively with a null label, so the value itself may be null.
    /// </summary>
    private bool TryResolveOperand(ValueNode node, out object value, out string label)
    {
        if (TryGetLiteral(node, out value, out label))
        {
            return true;
        }

        value = VisitNode(node);
        label = null;
        return true;
    }

    private bool TryVisitEqual(ValueNode node, out object result)
    {
        var term = node as TextTerm;
        // Because TryResolveOperand never fails, this and the other comparison visitors return
        // false only when the node type does not match.
        if (term == null || !TryResolveOperand(term.GetOperand(), out var value, out var label))
        {
            result = null;
            return false;
        }

        result = _builder.Equal(term.GetName(), value, label);
        return true;
    }

    private bool TryVisitGreaterOrEqual(ValueNode node, out object result)
    {
        var term = node as QualifiedTerm;
        if (term == null || !TryResolveOperand(term.GetOperand(), out var value, out var label))
        {
            result = null;
            return false;
        }

        result = _builder.GreaterThanOrEqual(term.GetName(), value, label);
        return true;
    }

    private bool TryVisitGreater(ValueNode node, out object result)
    {
        var term = node as PlainTerm;
        if (term == null || !TryResolveOperand(term.GetOperand(), out var value, out var label))
        {
            result = null;
            return false;
        }

        result = _builder.GreaterThan(term.GetName(), value, label);
        return true;
    }

    private bool TryVisitLessOrEqual(ValueNode node, out object result)
    {
        var term = node as ParenthesizedTerm;
        if (term == null || !TryResolveOperand(term.GetOperand(), out var value, out var label))
        {
            result = null;
            return false;
        }

        result = _builder.LessThanOrEqual(term.GetName(), value, label);
        return true;
    }

    private bool TryVisitLess(ValueNode node, out object result)
    {
        var term = node as ExistsTerm;
        if (term == null || !TryResolveOperand(term.GetOperand(), out var value, out var label))
        {
            result = null;
            return false;
        }

        result = _builder.LessThan(term.GetName(), value, label);
        return true;
    }

    private bool TryVisitIsNotNull(ValueNode node, out object result)
    {
        var term = node as BracketedTerm;
        if (term == null)
        {
            result = null;
            return false;
        }

        // Only the term's name reaches the builder here.
        result = _builder.IsNotNull(term.GetName());
        return true;
    }

    private bool TryVisitIsNull(ValueNode node, out object result)
    {
        var term = node as MemberTerm;
        if (term == null)
        {
            result = null;
            return false;
        }

        result = _builder.IsNull(term.GetName());
        return true;
    }

    private bool TryVisitNot(ValueNode node, out object result)
    {
        var not = node as UnaryOperation;
        if (not == null)
        {
            result = null;
            return false;
        }

        // The operand goes through Translate, so a non-string child result becomes null before Not
        // receives it.
        result = _builder.Not(Translate(not.GetOperand()));
        return true;
    }
}
