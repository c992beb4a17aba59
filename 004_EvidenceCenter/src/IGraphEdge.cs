/*
 * Mutable edge between a source and destination node, with weight, link id, optional back edge and
 * owning graph.
 */
using System.Collections.Generic;

public interface IGraphEdge : IKeyAbstraction
{
	IList<int> EdgeId { get; }
	IGraphNode SourceVertex { get; set; }
	IGraphNode DestVertex { get; set; }
	int Weigth { get; set; }
	int LinkId { get; set; }
	IGraphEdge BackEdge { get; set; }
	bool IsBackEdge { get; set; }
	IGraph Graph { get; set; }
}
