/*
 * Turns a list of condition nodes into one SQL filter and passes it, with an optional keyword
 * clause, to a caller-supplied callback. CollectTables drops null queries, joins the rest with
 * Conjoin, and gathers any large int sets or string sets that ToCondition and NamedQuery.Create
 * turned into named "FtsSearch" tables. If such tables exist, Query inserts their rows inside a
 * transaction and then calls the callback on that transaction's connection. The filter's
 * subselects read those rows there. A NullNode anywhere in the list means nothing can match, so
 * the callback is skipped and defaultValue is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

using Fennetor.Core.Logging;

public static partial class DbQuery
{
	/// <summary>
	/// Evaluated on every access; ToCondition and SelectQuery rely on it because they receive no
	/// session parameter.
	/// </summary>
	static IDatabaseSession Session => AppServices.GetNetworkFilter();

	public static T ExecuteWithConnection<T>( IEnumerable<ValueNode> queries, IDatabaseSession session, Func<string, IDbConnection, T> onSearchFileFound, T defaultValue, string keyword = null )
		=> SafeInvoker.Get<T>( () => Query( queries, session, onSearchFileFound, defaultValue, keyword ), defaultValue, null, null );

	public static T ExecuteWithLogger<T>( IBasicLogger logger, IEnumerable<ValueNode> queries, IDatabaseSession session, Func<string, IDbConnection, T> onSearchFileFound, T defaultValue, string keyword = null )
		=> SafeInvoker.GetWithLogger<T>( logger, () => Query( queries, session, onSearchFileFound, defaultValue, keyword ), defaultValue, null, null );

	public static void Execute( IEnumerable<ValueNode> queries, IDatabaseSession session, Action<string, IDbConnection> onSearchFileFound, string keyword = null )
	{
		// The wrapper returns true and the default is false, but the result is discarded, so
		// callers cannot tell whether the callback ran.
		ExecuteWithConnection( queries, session, ( s, c ) => { onSearchFileFound( s, c ); return true; }, false, keyword );
	}

	static T Query<T>( IEnumerable<ValueNode> queries, IDatabaseSession session, Func<string, IDbConnection, T> onSearchFileFound, T defaultValue, string keyword = null )
	{
		var condition = queries.CollectTables( session, out var tablesToQuery, out var textsToQuery );

		// An empty value set was found, so the callback is never invoked.
		if ( ReferenceEquals( condition, NullNode.Instance ) )
			return defaultValue;

		var filter = session.SqlExpressionEx.Compile( condition );
		var commandText = string.IsNullOrEmpty( keyword ) ? filter : session.SqlExpression.And( keyword, filter );

		var hasTables = tablesToQuery != null;
		var hasTexts = textsToQuery != null;

		// With no named tables the callback receives a null connection and must query through its
		// own means.
		if ( !hasTables && !hasTexts )
			return onSearchFileFound( commandText, null );

		// Rows are inserted on the same transaction before the callback runs, so the subselects
		// built by SelectQuery can see them through transaction.Connection.
		return session.QueryWithTransaction<T>( transaction =>
		{
			if ( hasTables )
				foreach ( var table in tablesToQuery )
					session.ModelHelper.InsertBatch<int>( transaction, table.Key, "Id", table.Value );

			if ( hasTexts )
				foreach ( var table in textsToQuery )
					session.ModelHelper.InsertBatch<string>( transaction, table.Key, NamedQuery.TextSelection.TextColumn, table.Value );

			return onSearchFileFound( commandText, transaction.Connection );
		} );
	}

	/// <summary>
	/// Both out dictionaries stay null when no IntSelection or TextSelection leaf is found, which
	/// Query uses to skip the transaction.
	/// </summary>
	static ValueNode CollectTables( this IEnumerable<ValueNode> queries, IDatabaseSession session,
									out IDictionary<string, IReadOnlyCollection<int>> tablesToQuery,
									out IDictionary<string, IReadOnlyCollection<string>> textsToQuery )
	{
		tablesToQuery = null;
		textsToQuery = null;

		Dictionary<string, IReadOnlyCollection<int>> tables = null;
		Dictionary<string, IReadOnlyCollection<string>> texts = null;

		void Collect( ValueNode value )
		{
			switch ( value )
			{
				case NamedQuery.IntSelection intValue:
					( tables ??= new Dictionary<string, IReadOnlyCollection<int>>() ).Add( ( (NamedQuery) intValue ).GetOperand(), intValue.GetOperand() );
					break;
				case NamedQuery.TextSelection stringValue:
					( texts ??= new Dictionary<string, IReadOnlyCollection<string>>() ).Add( ( (NamedQuery) stringValue ).GetOperand(), stringValue.GetOperand() );
					break;
			}
		}

		ValueNode cond = null;
		foreach ( var query in queries.Where( o => o != null ) )
		{
			if ( ReferenceEquals( query, NullNode.Instance ) )
				return NullNode.Instance;

			var operand = ( query as UnaryOperation )?.GetOperand();
			// A unary wrapper around NullNode is dropped instead of short-circuiting the whole
			// query.
			if ( ReferenceEquals( operand, NullNode.Instance ) )
				continue;

			query.Visit( Collect );
			// cond stays null when every query was null or dropped.
			cond = cond != null ? session.SqlExpressionEx.Conjoin( cond, query ) : query;
		}

		tablesToQuery = tables;
		textsToQuery = texts;
		return cond;
	}

	/// <summary>
	/// Depth-first walk that hands only leaves to onValue, recursing through unary operands and
	/// both sides of binary nodes.
	/// </summary>
	static void Visit( this ValueNode value, Action<ValueNode> onValue )
	{
		if ( value == null )
			return;

		if ( value is UnaryOperation unary )
		{
			unary.GetOperand().Visit( onValue );
			return;
		}

		if ( value is BinaryExpression2 binary )
		{
			binary.GetLeft().Visit( onValue );
			binary.GetRight().Visit( onValue );
			return;
		}

		onValue( value );
	}

	public static ValueNode ToCondition( this IReadOnlyCollection<int> values, string column = "Id" ) => ToCondition<int>( values, column );

	public static ValueNode ToCondition( this IReadOnlyCollection<bool> values, string column = "Id" ) => ToCondition<bool>( values, column );

	public static ValueNode ToCondition( this IReadOnlyCollection<string> values, string column ) => ToCondition<string>( values, column );

	/// <summary>
	/// A null set adds no constraint, because CollectTables filters nulls out. An empty set yields
	/// NullNode, which matches nothing, and one value becomes a plain comparison. For example, { 7
	/// } compiles to Compare("Id", 7), while twelve ids go to NamedQuery.Create.
	/// </summary>
	static ValueNode ToCondition<T>( this IReadOnlyCollection<T> values, string column )
	{
		if ( values == null )
			return null;

		if ( values.Count == 0 )
			return NullNode.Instance;

		if ( values.Count == 1 )
			return Session.SqlExpressionEx.Compare( column, values.First() );

		return NamedQuery.Create( column, values );
	}

	class NullNode : ValueNode
	{
		static readonly NullNode instance = new NullNode();

		public static NullNode Instance => instance;

		NullNode()
		{
		}

		/// <summary>
		/// Returning this keeps the ReferenceEquals checks against Instance valid on cloned trees.
		/// </summary>
		public override ValueNode Clone() => this;
	}

	partial class NamedQuery : NamedColumnValue
	{
		static int Counter = -1;

		readonly string Table;

		/// <summary>
		/// Counter starts at -1, so the first name is FtsSearch0; Interlocked keeps names distinct
		/// across threads.
		/// </summary>
		static string TableName() { return string.Format( "FtsSearch{0}", Interlocked.Increment( ref Counter ) ); }

		public string GetOperand() => Table;

		NamedQuery( string table, string column, object searchTerms ) : base( column, searchTerms )
		{
			Table = table;
		}

		static string SelectQuery( string table, string column )
		{
			var columns = new[] { column };
			// Builds a select of the single column from the named table, sorted by that column;
			// this is the value the outer column is matched against.
			return Session.QueryFormatter.BuildPagedSelect( table, 0, new SortKey( column ), -1, columns, new ColumnNameSet( columns ) );
		}

		public static NamedColumnValue Create( string column, object searchTerms )
		{
			switch ( searchTerms )
			{
				// With eleven ints the values go to a named table; with ten or fewer they stay
				// inline. Any string collection always becomes a named table, and other types such
				// as bool stay inline.
				case IReadOnlyCollection<int> intTerms when intTerms.Count > 10: return new IntSelection( TableName(), column, intTerms );
				case IReadOnlyCollection<int> smallIntTerms: return new NamedColumnValue( column, smallIntTerms );
				case IReadOnlyCollection<string> stringTerms: return new TextSelection( TableName(), column, stringTerms );
				default: return new NamedColumnValue( column, searchTerms );
			}
		}

		public partial class IntSelection : NamedQuery
		{
			readonly IReadOnlyCollection<int> IntTerms;

			public const string IdColumn = "Id";

			public IntSelection( string table, string column, IReadOnlyCollection<int> intTerms ) : base( table, column, SelectQuery( table, IdColumn ) )
			{
				IntTerms = intTerms;
			}

			public new IReadOnlyCollection<int> GetOperand() => IntTerms;
		}

		public partial class TextSelection : NamedQuery
		{
			readonly IReadOnlyCollection<string> StringTerms;

			public const string TextColumn = "Text";

			public TextSelection( string table, string column, IReadOnlyCollection<string> stringTerms ) : base( table, column, SelectQuery( table, TextColumn ) )
			{
				StringTerms = stringTerms;
			}

			public new IReadOnlyCollection<string> GetOperand() => StringTerms;
		}
	}
}
