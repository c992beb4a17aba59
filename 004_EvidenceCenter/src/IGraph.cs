/*
 * Graph of nodes and edges with optional layout direction, statistics, index access, neighbor and
 * connection queries, node degree, filtering into a new graph, and contact lookup by id.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;

public interface IGraph
{
	LayoutDirection? Layout { get; }
	IEnumerable<IGraphNode> Nodes { get; }
	IEnumerable<IGraphEdge> Edges { get; }
	int NodeCount { get; }
	ContactIndex Statistics { get; }
	IGraphNode this[int index] { get; }
	IEnumerable<IGraphNode> GetNeighbors(IGraphNode node, bool includeBackEdges);
	bool AreConnected(IGraphNode source, IGraphNode destination);
	int GetDegree(IGraphNode node);
	IGraph Filter(IMatchCriteria criteria);
	IEnumerable<IContact> GetContacts(IEnumerable<int> ids);
}
