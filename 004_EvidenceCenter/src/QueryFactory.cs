/*
 * Builds predicate trees out of ValueNode objects and turns a finished tree into SQL text. Callers
 * create terms with the factory methods, join them with Conjoin or Disjoin, and pass the root to
 * Compile, which hands it to the translator built from the session's SqlExpression. A null node
 * means "no condition": InList and Compare can return one, and the joining methods drop it.
 */
using System.Collections.Generic;

/// <summary>
/// Utility class providing the means of building SQL predicates
/// </summary>
public class QueryFactory
{
	/// <summary>
	/// Built once in the constructor and reused by every Compile call on this instance.
	/// </summary>
	private readonly SqlTranslator _builder;
	
	public QueryFactory (IDatabaseSession executionContext)
	{
		this._builder = new SqlTranslator (executionContext.SqlExpression);
	}
	
	public TextTerm Bind (string columnName, object columnValue)
	{
		return new TextTerm (columnName, columnValue);
	}

	public ValueNode Wrap (ValueNode predicate)
	{
		return new UnaryOperation (predicate);
	}
	
	public ValueNode InList (string columnName, IEnumerable<int> values)
	{
		// A null list gives no node instead of an empty one, so the column simply drops out once
		// joined.
		if (values == null)
			return null;
		
		return new NamedColumnValue (columnName, values);
	}
	
	public ValueNode Compare (string columnName, object columnValue)
	{
		// A null value gives no node; Conjoin(Compare("a", null), x) then returns x unchanged.
		if (columnValue == null)
			return null;
		
		return new NamedColumnValue (columnName, columnValue);
	}
	
	public ValueNode Identifier (string columnName)
	{
		return new BracketedTerm (columnName);
	}

	public ValueNode Expression (string columnName, object columnValue)
	{
		return Aliased (columnName, columnValue, null);
	}

	public ValueNode Aliased (string columnName, object columnValue, string tableName)
	{
		return new QualifiedTerm (columnName, columnValue, tableName);
	}

	public ValueNode Table (string columnName, object columnValue)
	{
		return new PlainTerm (columnName, columnValue);
	}

	public ValueNode Property (string columnName, object columnValue)
	{
		return new ParenthesizedTerm (columnName, columnValue);
	}

	public ValueNode Raw (string condition)
	{
		return new MemberTerm (condition);
	}

	public ValueNode Constant (string columnName, object columnValue)
	{
		return Named (columnName, columnValue, null);
	}

	public ValueNode Named (string columnName, object columnValue, string tableName)
	{
		return new ExistsTerm (columnName, columnValue, tableName);
	}

	public ValueNode Relation (string columnName, string arrayColumn, LoadMode mode)
	{
		return new ExtendedTerm (columnName, arrayColumn, mode);
	}

	public ValueNode Conjoin (ValueNode left, ValueNode right)
	{
		// When either side is null the other is returned as is, so two nulls give null and
		// optional terms can be chained without checks.
		if (left == null)
			return right;
		
		if (right == null)
			return left;

		return new SequenceExpression (left, right);
	}

	public ValueNode Disjoin (ValueNode left, ValueNode right)
	{
		if (left == null)
			return right;
		
		if (right == null)
			return left;

		return new ChoiceExpression (left, right);
	}

	public string Compile (ValueNode predicate)
	{
		return _builder.Translate (predicate);
	}
}
