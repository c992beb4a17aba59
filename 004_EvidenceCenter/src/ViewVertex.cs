/*
 * Stores a layout snapshot of graph nodes in the ViewVertex table, with one row per node holding
 * its id, its X and Y position and its centrality. Instances are built from an IGraphNode, written
 * as paired column and value lists, and read back in the same column order. Static helpers clear
 * every row with a positive id, bulk-insert vertices and rewrite the position of one vertex, and
 * each helper's write takes a transaction from the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using IDbTransaction = System.Data.IDbTransaction;
using IDataReader = System.Data.IDataReader;

public class ViewVertex : EntityBase<ViewVertex>
{
	#region Constants

	public const string VertexTableName = "ViewVertex";

	#endregion

	private int vertexId;
	private double x;
	private double y;
	private double centrality;

	private static IDatabaseSession Session
	{
		get { return AppServices.GetNetworkFilter(); }
	}

	public int GetVertexId()
	{
		return vertexId;
	}

	public void SetVertexId(int value)
	{
		vertexId = value;
	}

	public double GetX()
	{
		return x;
	}

	public void SetX(double value)
	{
		x = value;
	}

	public double GetY()
	{
		return y;
	}

	public void SetY(double value)
	{
		y = value;
	}

	public double GetCentrality()
	{
		return centrality;
	}

	public void SetCentrality(double value)
	{
		centrality = value;
	}

	public override string TableName { get { return VertexTableName; } }
	public override DbGroup DbGroup => DbGroup.Aggregate;

	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		// Must stay in the same order as GetSpecificValuesToStore, because names and values are
		// paired by position.
		return new[]
			{ "VertexId", "X", "Y", "Centrality" };
	}
	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		return new object[]
				{ GetVertexId(), GetX(), GetY(), GetCentrality() };
	}

	[Obsolete(message: "Used only by ORM")]
	public ViewVertex() { }

	public ViewVertex(IGraphNode node)
	{
		SetVertexId(node.Id);
		SetX(node.X);
		SetY(node.Y);
		SetCentrality(node.Centrality);
	}

	protected override ViewVertex InitializeSpecificByReader(DbEngine dbEngine,
		IDataReader reader, object additionalArg)
	{
		SetVertexId(DataReaderExtensions2.GetInt(reader, "VertexId"));
		SetX(DataReaderExtensions2.GetDouble(reader, "X"));
		SetY(DataReaderExtensions2.GetDouble(reader, "Y"));
		SetCentrality(DataReaderExtensions2.GetDouble(reader, "Centrality"));
		return this;
	}

	#region Public methods

	public static void DeleteVertices(IDbTransaction transaction)
	{
		// Matches rows whose base id column is above zero, written as NOT (Id <= 0); rows with Id
		// 0 or -3 stay, and a row with Id 5 is deleted.
		string condition = ResourceLookup.Not(ResourceLookup.LessThanOrEqual(IdColumnName, 0));
		Session.ModelHelper.DeleteWhere(transaction, VertexTableName, condition);
	}

	public static void SaveVertices(IEnumerable<ViewVertex> entities, IDbTransaction transaction)
	{
		// Rows are inserted as given, and nothing here removes earlier rows for the same VertexId,
		// so replacing a layout needs DeleteVertices first.
		Session.ModelHelper.InsertEnumerableInTransaction(transaction, entities);
	}

	public static void UpdateVertex(IGraphNode node, IDbTransaction transaction)
	{
		// Takes the first stored row whose VertexId matches; only X and Y are rewritten, so the
		// row's centrality keeps its stored value.
		ViewVertex one = Session.ModelHelper.FindFirst<ViewVertex>(
			ResourceLookup.Equal("VertexId", node.Id), null);
		Session.ModelHelper.InsertFieldValues(transaction, one,
			new[] { "X", "Y" }, new object[] { node.X, node.Y });
	}
	#endregion

}
