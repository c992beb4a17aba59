/*
 * Base for terms made of a name and one operand node. The constructor wraps the raw operand, with
 * an optional label, through ValueNode.Wrap, and that operand is never replaced afterwards, while
 * Configure can change the name. Each subclass reports a TermKind, which Clone maps back to a
 * concrete type built around a clone of the operand.
 */
using System;

public abstract class NamedTerm : ValueNode
{
    private string _name;
    private readonly ValueNode _operand;

    protected NamedTerm(string name, object operand, string label = null)
    {
        SetName(name);
        _operand = ValueNode.Wrap(operand, label);
    }

    protected enum TermKind
    {
        Plain = 0,
        Qualified = 1,
        Parenthesized = 2,
        Exists = 3,
        Text = 4,
        Unary = 5,
        Extended = 6,
        Member = 7,
        Bracketed = 8,
        Quantified = 9,
    }

    public string GetName()
    {
        return _name;
    }

    private void SetName(string value)
    {
        _name = value;
    }

    public ValueNode GetOperand()
    {
        return _operand;
    }

    public override void Configure(string name, string value)
    {
        // Matching ignores case under invariant rules, so a name "Id" matches a Configure call for
        // "ID"; a null name makes Equals throw. The operand is configured whether or not the name
        // matched.
        if (GetName().Equals(name, StringComparison.InvariantCultureIgnoreCase))
        {
            SetName(value);
        }
        GetOperand().Configure(name, value);
    }

    public override ValueNode Clone()
    {
        // The operand is cloned first for every kind, even those rebuilt without it.
        ValueNode operand = GetOperand().Clone();
        switch (GetTermKind())
        {
            case TermKind.Plain:
                return new PlainTerm(GetName(), operand);
            case TermKind.Qualified:
                return new QualifiedTerm(GetName(), operand, null);
            case TermKind.Parenthesized:
                return new ParenthesizedTerm(GetName(), operand);
            case TermKind.Exists:
                return new ExistsTerm(GetName(), operand, null);
            case TermKind.Text:
                return new TextTerm(GetName(), operand);
            case TermKind.Unary:
                return new UnaryOperation(operand);
            case TermKind.Extended:
                // The cast reaches ExtendedTerm's hiding GetOperand, which supplies the LoadMode.
                ExtendedTerm extended = this as ExtendedTerm;
                if (extended == null)
                {
                    return null;
                }
                return new ExtendedTerm(GetName(), operand, extended.GetOperand());
            case TermKind.Member:
                return new MemberTerm(GetName());
            case TermKind.Bracketed:
                return new BracketedTerm(GetName());
            case TermKind.Quantified:
                return new NamedColumnValue(GetName(), operand);
            default:
                return null;
        }
    }

    protected abstract TermKind GetTermKind();
}
